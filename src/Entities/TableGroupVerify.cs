/*
 * Verify rules tied to one table group, identified by its Guid.
 */
using System;

namespace IxvoLio.Abp.LowCode.Entities
{
    public class TableGroupVerify:BaseVerify
    {
        public Guid TableGroupId { get; set; }
    }
}
