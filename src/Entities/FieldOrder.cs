/*
 * One sort term for a filter: a field, given by optional id or by name, with its order type.
 */
using System;
using IxvoLio.Abp.LowCode.Enums;

namespace IxvoLio.Abp.LowCode.Entities
{
    public class FieldOrder
    {
        public Guid? FieldId { get; set; }
        public string Name { get; set; }
        public OrderType Order { get; set; }
    }
}
