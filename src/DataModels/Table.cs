/*
 * Aggregate root for a user-defined table: its code and name, the package it belongs to, an
 * optional group and an optional parent table, and its fields and validation records.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Entities.Auditing;
using IxvoLio.Abp.LowCode.Apps;

namespace IxvoLio.Abp.LowCode.DataModels
{
    public class Table : FullAuditedAggregateRoot<Guid>
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public int Flag { get; set; }
        public int SortIndex { get; set; }
        public string Remark { get; set; }
        public Guid? GroupId { get; set; }
        public bool Published { get; set; }
        /// <summary>
        /// Not nullable, so every table must belong to a package.
        /// </summary>
        public Guid PackageId { get; set; }
        /// <summary>
        /// Nullable, so a table need not have a parent table.
        /// </summary>
        public Guid? ParentId { get; set; }
        public IEnumerable<TableVerify> Verifies { get; set; }
        public Package Package { get; set; }
        /// <summary>
        /// No initializer, so it stays null until set or loaded.
        /// </summary>
        public List<Field> Fields { get; set; }
        public TableGroup Group { get; set; }
    }
}
