/*
 * Audited aggregate root that pairs a provider name and key with the list of ApplyTableGroups it
 * owns.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Entities.Auditing;

namespace IxvoLio.Abp.LowCode.Entities
{
    public class Apply : FullAuditedAggregateRoot<Guid>
    {
        public string ProviderKey { get; set; }

        public string ProviderName { get; set; }
        public List<ApplyTableGroup> ApplyTableGroups { get; set; }
    }
}
