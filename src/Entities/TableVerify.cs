/*
 * Verify rules tied to one table, identified by its Guid.
 */
using System;

namespace IxvoLio.Abp.LowCode.Entities
{
    public class TableVerify : BaseVerify
    {
        public Guid TableId { get; set; }
    }
}
