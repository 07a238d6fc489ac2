using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Entities.Auditing;
using IxvoLio.Abp.LowCode.Enums;
using JetBrains.Annotations;

namespace IxvoLio.Abp.LowCode.Entities
{
    /// <summary>
    /// 数据组
    /// </summary>
    public class Group : FullAuditedAggregateRoot<Guid>
    {
        /// <summary>
        /// 编号
        /// </summary>
        [NotNull]
        public string Code { get; set; }

        /// <summary>
        /// 类别 
        /// </summary>
        public int Category { get; set; }

        /// <summary>
        /// 分组类型 
        /// </summary>
        public GroupType GroupType { get; set; }

        /// <summary>
        /// 名称  
        /// </summary>
        [NotNull]
        public string Name { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public int Flag { get; set; }

        /// <summary>
        /// 排序 
        /// </summary>
        public int SortIndex { get; set; }

        /// <summary>
        /// 提示
        /// </summary>
        public string Tips { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 数据规则
        /// </summary>
        public List<DataRule> DataRules { get; set; } = new List<DataRule>();

        /// <summary>
        /// 父Id
        /// </summary>
        public Guid? ParentId { get; set; }
    }
}
