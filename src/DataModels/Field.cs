/*
 * Describes one column of a user-defined table: which table and optional field group it belongs
 * to, its code and name, its storage type and sizing, its default value and format, whether it is
 * a primary or identity key, and its validation records. FieldType is what
 * FieldTypeToSqlDbTypeResolver turns into a SQL Server type.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Entities.Auditing;

namespace IxvoLio.Abp.LowCode.DataModels
{
    public class Field : FullAuditedEntity<Guid>
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public int Flag { get; set; }
        public int SortIndex { get; set; }
        public string Remark { get; set; }
        public Guid? GroupId { get; set; }
        public bool Published { get; set; }
        /// <summary>
        /// Not nullable, so every field must belong to a table.
        /// </summary>
        public Guid TableId { get; set; }
        public int? Size { get; set; }
        public int? Precision { get; set; }
        /// <summary>
        /// Stored as a byte, so it can only hold values from 0 to 255.
        /// </summary>
        public byte? Scale { get; set; }
        public string DefaultValue { get; set; }
        public FieldType FieldType { get; set; }
        public string Format { get; set; }
        public bool IsPrimary { get; set; }
        public bool IsIdentity { get; set; }
        public string ProviderKey { get; set; }
        public string ProviderName { get; set; }
        /// <summary>
        /// No initializer, so it stays null until set or loaded.
        /// </summary>
        public IEnumerable<FieldVerify> Verifies { get; set; }
        public FieldGroup Group { get; set; }
    }
}
