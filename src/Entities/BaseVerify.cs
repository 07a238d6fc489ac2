/*
 * Guid-keyed entity holding a list of verify rules, which starts empty; subclasses add the owner's
 * id.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Entities;

namespace IxvoLio.Abp.LowCode.Entities
{
    public class BaseVerify:Entity<Guid>
    {
        public List<VerifyRule> Rules { get; set; } = new List<VerifyRule>();
    }
}
