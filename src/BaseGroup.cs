/*
 * Defines the shared shape of the group records that packages, tables and fields are filed under:
 * a name, a flag, a sort position, an optional parent group and a remark, with full ABP auditing.
 */
using System;
using Volo.Abp.Domain.Entities.Auditing;

namespace IxvoLio.Abp.LowCode
{
    public class BaseGroup : FullAuditedAggregateRoot<Guid>
    {
        public string Name { get; set; }
        public int Flag { get; set; }
        public int SortIndex { get; set; }
        /// <summary>
        /// Nullable, so a group need not have a parent group.
        /// </summary>
        public Guid? ParentId { get; set; }
        public string Remark { get; set; }
    }
}
