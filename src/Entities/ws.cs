using System.Collections.Generic;

namespace IxvoLio.Abp.LowCode.Entities;

/// <summary>
/// Adds nothing to BaseGroup; it only marks field groups apart from table groups.
/// </summary>
public class FieldGroup : BaseGroup
{
}

/// <summary>
/// A table group also carries its data validation rules in Verifies.
/// </summary>
public class TableGroup : BaseGroup
{
    /// <summary>
    /// 数据校验
    /// </summary>
    public IEnumerable<TableGroupVerify> Verifies { get; set; }
}
