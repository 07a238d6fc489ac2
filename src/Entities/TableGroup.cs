/*
 * Extends BaseGroup with a settable TableGroupVerify sequence, which stays null until assigned.
 */
using System.Collections.Generic;

namespace IxvoLio.Abp.LowCode.Entities;

public class TableGroup : BaseGroup
{
    /// <summary>
    /// 数据校验
    /// </summary>
    public IEnumerable<TableGroupVerify> Verifies { get; set; }
}
