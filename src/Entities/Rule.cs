/*
 * Audited entity, not an aggregate root, that links a RuleType to a table by TableId.
 */
using System;
using Volo.Abp.Domain.Entities.Auditing;
using IxvoLio.Abp.LowCode.Enums;

namespace IxvoLio.Abp.LowCode.Entities
{
    public class Rule : FullAuditedEntity<Guid>
    {
        public Guid TableId { get; set; }

        public RuleType RuleType { get; set; }
    }
}
