/*
 * Verify rules tied to one field, identified by its Guid.
 */
using System;

namespace IxvoLio.Abp.LowCode.Entities
{
    public class FieldVerify:BaseVerify
    {
        public Guid FieldId { get; set; }
    }
}
