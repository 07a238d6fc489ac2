/*
 * Validation rules attached to one field, linked to it by FieldId.
 */
using System;

namespace IxvoLio.Abp.LowCode.DataModels
{
    public class FieldVerify : BaseVerify
    {
        public Guid FieldId { get; set; }
    }
}
