/*
 * Defines a shared list of predefined system Field entries: the row key, a parent link, owner and
 * owner department, sort order, status flag, change record, data-source adapter and source key,
 * followed by the creation, modification and soft-delete columns.
 */
using System.Collections.Generic;
using IxvoLio.Abp.Extenssions;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.Enums;

namespace IxvoLio.Abp.LowCode
{
    /// <summary>
    /// Holds only static data, so nothing here needs an instance.
    /// </summary>
    public class LowCodeConsts
    {
        /// <summary>
        /// There are sixteen entries, all flagged IsSystem; only ID is the primary key and only
        /// OWNER is indexed. The last seven match the creation, modification and soft-delete
        /// properties of ABP full-audited entities. Because the list is static, every caller sees
        /// the same Field objects, so editing one changes it everywhere; readonly only stops the
        /// list reference from being replaced.
        /// </summary>
        public static readonly List<Field> ExtendFields = new List<Field>
        {
            new Field
            {
                // Codes are written in upper case, and ToUpper keeps them so, which matches the
                // upper-cased comparisons in TableManager. Size 36 fits a Guid in its hyphenated
                // text form, which is 32 hex digits plus 4 hyphens, while the two adapter columns
                // allow 50. Int, date-time and bool columns leave Size unset. FieldType is stored
                // as a plain int on Field.
                Code = "ID".ToUpper(),
                Name = "主键",
                FieldType = FieldType.SingleText.ToInt(),
                Size = 36,
                IsPrimary = true,
                IsSystem = true
            },
            new Field
            {
                Code = "PARENTID".ToUpper(),
                Name = "主表Id",
                FieldType = FieldType.SingleText.ToInt(),
                Size = 36,
                IsSystem = true
            },
            new Field
            {
                Code = "OWNER".ToUpper(),
                Name = "拥有者",
                FieldType = FieldType.SingleText.ToInt(),
                Size = 36,
                IsSystem = true,
                IsIndex = true
            },
            new Field
            {
                Code = "OWNEROUID".ToUpper(),
                Name = "拥有者部门Id",
                FieldType = FieldType.SingleText.ToInt(),
                Size = 36,
                IsSystem = true
            },
            new Field
            {
                Code = "SORTINDEX".ToUpper(),
                Name = "排序",
                FieldType = FieldType.Int.ToInt(),
                IsSystem = true
            },
            new Field
            {
                Code = "FLAG".ToUpper(),
                Name = "数据状态",
                FieldType = FieldType.Int.ToInt(),
                IsSystem = true
            },
            new Field
            {
                Code = "MODIFIERFKID".ToUpper(),
                Name = "修改记录",
                FieldType = FieldType.SingleText.ToInt(),
                Size = 36,
                IsSystem = true
            },
            new Field
            {
                Code = "ADAPTER".ToUpper(),
                Name = "数据来源适配器",
                FieldType = FieldType.SingleText.ToInt(),
                Size = 50,
                IsSystem = true
            },
            new Field
            {
                Code = "ADAPTERFKID".ToUpper(),
                Name = "数据来源唯一标识",
                FieldType = FieldType.SingleText.ToInt(),
                Size = 50,
                IsSystem = true
            },
            #region IFullAudited

            new Field
            {
                Code = "CREATORID".ToUpper(),
                Name = "创建人",
                FieldType = FieldType.SingleText.ToInt(),
                Size = 36,
                IsSystem = true
            },
            new Field
            {
                Code = "CREATIONTIME".ToUpper(),
                Name = "创建日期",
                FieldType = FieldType.Datetime.ToInt(),
                IsSystem = true
            },
            new Field
            {
                Code = "LASTMODIFIERID".ToUpper(),
                Name = "最后修改人",
                FieldType = FieldType.SingleText.ToInt(),
                Size = 36,
                IsSystem = true
            },
            new Field
            {
                Code = "LASTMODIFICATIONTIME".ToUpper(),
                Name = "最后修改日期",
                FieldType = FieldType.Datetime.ToInt(),
                IsSystem = true
            },
            new Field
            {
                Code = "ISDELETED".ToUpper(),
                Name = "已删除",
                FieldType = FieldType.Bool.ToInt(),
                IsSystem = true
            },
            new Field
            {
                Code = "DELETERID".ToUpper(),
                Name = "删除人",
                FieldType = FieldType.SingleText.ToInt(),
                Size = 36,
                IsSystem = true
            },
            new Field
            {
                Code = "DELETIONTIME".ToUpper(),
                Name = "删除日期",
                FieldType = FieldType.Datetime.ToInt(),
                IsSystem = true
            }

            #endregion
        };
    }
}
