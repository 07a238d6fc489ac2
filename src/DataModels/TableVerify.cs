/*
 * Validation rules attached to one table, linked by TableId.
 */
using System;

namespace IxvoLio.Abp.LowCode.DataModels
{
    public class TableVerify : BaseVerify
    {
        public Guid TableId { get; set; }
    }
}
