/*
 * Audited aggregate root tying a table by TableId to its VerifyRules, its parent ApplyTableGroup
 * through ApplyTableGroupId, and its ApplyFieldGroup children.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Entities.Auditing;

namespace IxvoLio.Abp.LowCode.Entities
{
    public class ApplyTable : FullAuditedAggregateRoot<Guid>
    {
        public Guid TableId { get; set; }
        public List<VerifyRule> Rules { get; set; }
        public Guid ApplyTableGroupId { get; set; }
        public List<ApplyFieldGroup> ApplyFieldGroups { get; set; }
    }
}
