/*
 * Base entity for the validation records of fields, tables and table groups; each subclass adds
 * only the id of what it validates.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Entities;

namespace IxvoLio.Abp.LowCode.DataModels
{
    public class BaseVerify : Entity<Guid>
    {
        /// <summary>
        /// Starts as an empty list, so a new instance can be iterated without a null check.
        /// </summary>
        public List<VerifyRule> Rules { get; set; } = new List<VerifyRule>();
    }
}
