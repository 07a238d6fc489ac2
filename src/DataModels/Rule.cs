/*
 * Links a rule of some RuleType to the table it belongs to.
 */
using System;
using Volo.Abp.Domain.Entities.Auditing;

namespace IxvoLio.Abp.LowCode.DataModels
{
    public class Rule : FullAuditedEntity<Guid>
    {
        public Guid TableId { get; set; }
        public RuleType RuleType { get; set; }
    }
}
