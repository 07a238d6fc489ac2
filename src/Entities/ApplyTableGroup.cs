/*
 * A BaseGroup under an Apply, referenced by ApplyId, that carries VerifyRule entries and its
 * ApplyTable children.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Entities.Auditing;

namespace IxvoLio.Abp.LowCode.Entities
{
    public class ApplyTableGroup : BaseGroup
    {
        public List<VerifyRule> Rules { get; set; }
        public Guid ApplyId { get; set; }

        public List<ApplyTable> ApplyTables { get; set; }
    }
}
