/*
 * One condition inside a filter group: a field given by optional id or name, an operation, an
 * untyped value and an IsConst flag.
 */
using System;
using IxvoLio.Abp.LowCode.Enums;

namespace IxvoLio.Abp.LowCode.Entities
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
