/*
 * Audited aggregate root linking a field by FieldId to its VerifyRule list and to its parent
 * ApplyFieldGroup through ApplyFieldGroupId.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Entities.Auditing;

namespace IxvoLio.Abp.LowCode.Entities
{
    public class ApplyField : FullAuditedAggregateRoot<Guid>
    {
        public Guid FieldId { get; set; }
        public List<VerifyRule> Rules { get; set; }
        public Guid ApplyFieldGroupId { get; set; }
    }
}
