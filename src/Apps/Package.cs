/*
 * Aggregate root for an application package: name, flag, sort position, remark, namespace,
 * published state and an optional group.
 */
using System;
using Volo.Abp.Domain.Entities.Auditing;

namespace IxvoLio.Abp.LowCode.Apps
{
    public class Package : FullAuditedAggregateRoot<Guid>
    {
        public string Name { get; set; }
        public int Flag { get; set; }
        public int SortIndex { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// Nullable, so a package need not be in a group.
        /// </summary>
        public Guid? GroupId { get; set; }
        public string NameSpace { get; set; }
        public bool Published { get; set; }
        public PackageGroup Group { get; set; }
    }
}
