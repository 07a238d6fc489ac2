/*
 * One sort term for a query, naming the field by id or by name together with its direction.
 */
using System;

namespace IxvoLio.Abp.LowCode.DataModels
{
    public class FieldOrder
    {
        public Guid? FieldId { get; set; }
        public string Name { get; set; }
        public OrderType Order { get; set; }
    }
}
