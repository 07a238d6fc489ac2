/*
 * Saved query definition: a nested condition tree, the selected field names and a list of sort
 * terms, with an optional FkId.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Entities;
using IxvoLio.Abp.LowCode.Enums;

namespace IxvoLio.Abp.LowCode.Entities
{
    public class Filter:Entity<Guid>
    {
        public Guid? FkId { get; set; }
        public FilterGroup Query { get; set; }
        public string[] Fields { get; set; }
        public List<FieldOrder> Orders { get; set; } = new List<FieldOrder>();
    }
}
