using System;
using System.Collections.Generic;
using IxvoLio.Abp.Extenssions;
using Volo.Abp.Domain.Entities.Auditing;
using JetBrains.Annotations;

namespace IxvoLio.Abp.LowCode.Entities
{
    /// <summary>
    /// 程序制作-字段
    /// </summary>
    public class Field : FullAuditedAggregateRoot<Guid>
    {
        /// <summary>
        /// 字段编号
        /// </summary>
        [NotNull]
        public string Code { get; set; }

        /// <summary>
        /// 虚拟字段
        /// </summary>
        public bool Virtually { get; set; }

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
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 发布
        /// </summary>
        public bool Published { get; set; }

        /// <summary>
        /// 长度 
        /// </summary>
        public int? Size { get; set; }

        /// <summary>
        /// 精度/小数位
        /// </summary>
        public byte? Scale { get; set; }

        /// <summary>
        /// 默认值
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// 控件类型
        /// </summary>
        public int FieldType { get; set; }

        /// <summary>
        /// 格式化
        /// </summary>
        public string Format { get; set; }

        /// <summary>
        /// 系统字段
        /// </summary>
        public bool IsSystem { get; set; }

        /// <summary>
        /// 是否唯一
        /// </summary>
        public bool IsUnique { get; set; }

        /// <summary>
        /// 是否索引
        /// </summary>
        public bool IsIndex { get; set; }

        /// <summary>
        /// 是否主键
        /// </summary>
        public bool IsPrimary { get; set; }

        /// <summary>
        /// 是否自增
        /// </summary>
        public bool IsIdentity { get; set; }

        /// <summary>
        /// 数据提供器Key
        /// </summary>
        public string ProviderKey { get; set; }

        /// <summary>
        /// 数据提供器Name
        /// </summary>
        public string ProviderName { get; set; }

        /// <summary>
        /// 组Id
        /// </summary>
        public Guid? GroupId { get; set; }

        /// <summary>
        /// 数据规则
        /// </summary>
        public List<DataRule> DataRules { get; set; } = new List<DataRule>();

        /// <summary>
        /// 表Id
        /// </summary>
        public Guid TableId { get; set; }

        /// <summary>
        /// 选项值 数字表达式
        /// </summary>
        public string Options { get; set; }
    }
}
