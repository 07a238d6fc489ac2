/*
 * A BaseGroup under an ApplyTable, referenced by ApplyTableId, that holds its own VerifyRule list
 * and its ApplyField children.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Entities.Auditing;

namespace IxvoLio.Abp.LowCode.Entities
{
    public class ApplyFieldGroup : BaseGroup
    {
        public List<VerifyRule> Rules { get; set; }

        public Guid ApplyTableId { get; set; }
        public List<ApplyField> ApplyFields { get; set; }
    }
}
