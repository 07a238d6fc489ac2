/*
 * Bundles a query: a tree of conditions, a list of sort terms, and the names of the fields to
 * return.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Entities;

namespace IxvoLio.Abp.LowCode.DataModels
{
    public class Filter : Entity<Guid>
    {
        public Guid? FkId { get; set; }
        public FilterGroup Query { get; set; }
        /// <summary>
        /// Starts empty, while Fields has no initializer and stays null until set.
        /// </summary>
        public List<FieldOrder> Orders { get; set; } = new List<FieldOrder>();
        public string[] Fields { get; set; }
    }
}
