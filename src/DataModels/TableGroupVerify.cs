/*
 * Validation rules attached to one table group, linked by TableGroupId.
 */
using System;

namespace IxvoLio.Abp.LowCode.DataModels
{
    public class TableGroupVerify : BaseVerify
    {
        public Guid TableGroupId { get; set; }
    }
}
