using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Entities.Auditing;
using JetBrains.Annotations;

namespace IxvoLio.Abp.LowCode.Entities
{
    /// <summary>
    /// 程序包
    /// </summary>
    public class Package : FullAuditedAggregateRoot<Guid>
    {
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
        /// 命名空间
        /// </summary>
        public string NameSpace { get; set; }

        /// <summary>
        /// 发布 
        /// </summary>
        public bool Published { get; set; }

        /// <summary>
        /// 模块Id
        /// </summary>
        public Guid? GroupId { get; set; }

        /// <summary>
        /// 表
        /// </summary>
        public List<Table> Tables { get; set; }
    }
}
