using System;
using IxvoLio.Abp.LowCode.Enums;
using Volo.Abp.Domain.Entities.Auditing;

namespace IxvoLio.Abp.LowCode.Entities
{
    /// <summary>
    /// 设计
    /// </summary>
    public class Design : FullAuditedEntity<Guid>
    {
        /// <summary>
        /// 设计类型 
        /// </summary>
        public DesignType DesignType { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 表Id
        /// </summary>
        public Guid TableId { get; set; }

        /// <summary>
        /// 版本
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// 是否最新
        /// </summary>
        public bool IsLatest { get; set; }

        /// <summary>
        /// 名称  
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 内容 JSON
        /// </summary>
        public string JsonData { get; set; }

        /// <summary>
        /// 内容 HTML
        /// </summary>
        public string HtmlData { get; set; }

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
    }
}
