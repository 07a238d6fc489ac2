/*
 * Shared audited aggregate root for the group entities, holding a name, an integer flag, a sort
 * index, tips, an optional remark and an optional ParentId.
 */
using System;
using Volo.Abp.Domain.Entities.Auditing;

namespace IxvoLio.Abp.LowCode.Entities
{
    public class BaseGroup : FullAuditedAggregateRoot<Guid>
    {
        public string Name { get; set; }

        public int Flag { get; set; }

        public int SortIndex { get; set; }

        public string Tips { get; set; }

        public string? Remark { get; set; }

        public Guid? ParentId { get; set; }
    }
}
