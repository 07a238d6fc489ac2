using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Entities.Auditing;
using IxvoLio.Abp.LowCode.Enums;
using JetBrains.Annotations;

namespace IxvoLio.Abp.LowCode.Entities
{
    /// <summary>
    /// A table definition; its data is stored in a generated physical table.
    /// </summary>
    public class Table : FullAuditedAggregateRoot<Guid>
    {
        /// <summary>
        /// 编号
        /// </summary>
        [NotNull]
        public string Code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [NotNull]
        public string Name { get; set; }

        /// <summary>
        /// 类别
        /// </summary>
        public int Category { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public int Flag { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int SortIndex { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 发布 
        /// </summary>
        public bool Published { get; set; }

        /// <summary>
        /// 单表
        /// </summary>
        public bool Single { get; set; }

        /// <summary>
        /// 是否系统表
        /// </summary>
        public bool IsSystem { get; set; }

        /// <summary>
        /// 数据提供器Key
        /// </summary>
        public string ProviderKey { get; set; }

        /// <summary>
        /// 数据提供器Name
        /// </summary>
        public string ProviderName { get; set; }

        /// <summary>
        /// 数据规则
        /// </summary>
        public List<DataRule> DataRules { get; set; } = new List<DataRule>();


        /// <summary>
        /// 组Id
        /// </summary>
        public Guid? GroupId { get; set; }

        /// <summary>
        /// 包 Id
        /// </summary>
        public Guid PackageId { get; set; }

        /// <summary>
        /// 字段
        /// </summary>
        public List<Field> Fields { get; set; }
    }
}
