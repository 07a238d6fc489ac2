/*
 * One condition in a query: a field named by id or name, an operation, and a value flagged as a
 * constant or not.
 */
using System;

namespace IxvoLio.Abp.LowCode.DataModels
{
    public class FilterField
    {
        public Guid? FieldId { get; set; }
        public string Name { get; set; }
        public Operation Operation { get; set; }
        public bool IsConst { get; set; }
        public object Value { get; set; }
    }
}
