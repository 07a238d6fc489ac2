using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.Enums;
using IxvoLio.Abp.Extenssions;
using Volo.Abp.Domain.Repositories;
using IxvoLio.Abp.LowCode.Core;

namespace IxvoLio.Abp.LowCode.Repositories
{
    /// <summary>
    /// 数据
    /// </summary>
    public interface IDataModelRepository : IRepository
    {
        /// <summary>
        /// 生成数据表
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task BuildTableAsync(Guid tableId,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 新增（单个）
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="data"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<object> InsertAsync(Guid tableId, Dictionary<string, object> data, CancellationToken cancellationToken = default);

        /// <summary>
        /// 新增 （全部成功）
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="list"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<int> InsertAllAsync(Guid tableId, ICollection<Dictionary<string, object>> list, CancellationToken cancellationToken = default);

        /// <summary>
        /// 批量新增（单条错误忽略）
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="list"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<object>> InsertManyAsync(Guid tableId, ICollection<Dictionary<string, object>> list, CancellationToken cancellationToken = default);

        /// <summary>
        /// 更新（单个）
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="id"></param>
        /// <param name="data"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<int> UpdateAsync(Guid tableId, string id, Dictionary<string, object> data,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 批量更新 （单条错误忽略）
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="list"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<object>> UpdateManyAsync(Guid tableId, ICollection<Dictionary<string, object>> list,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 批量更新 （根据过滤条件更新）
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="filter"></param>
        /// <param name="data"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<int> UpdateByFilterAsync(Guid tableId, 
            Dictionary<string, object> data, Filter filter = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// 批量更新或插入(单条错误忽略） 忽略大小写
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="data"></param>
        /// <param name="repeat"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<DataMergeResult> MergeAsync(Guid tableId, Dictionary<string, object> data
            , ImportRepeat repeat = ImportRepeat.WriteAppend, CancellationToken cancellationToken = default);

        /// <summary>
        /// 批量更新或插入(单条错误忽略） 忽略大小写
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="list"></param>
        /// <param name="repeat"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<DataMergeResult>> MergeManyAsync(Guid tableId, ICollection<Dictionary<string, object>> list
            , ImportRepeat repeat = ImportRepeat.WriteAppend, CancellationToken cancellationToken = default);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<int> DeleteAsync(Guid tableId, string id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 根据父Id删除
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="parentId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<int> DeleteByParentIdAsync(Guid tableId, string parentId,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 根据过滤器删除
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="filter"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<int> DeleteByFilterAsync(Guid tableId, Filter filter = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// 数据校验
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="fieldCode"></param>
        /// <param name="data"></param>
        /// <param name="excludeData"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<bool> VerifyUniqueAsync(Guid tableId, string fieldCode, string data, string excludeData,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取一条数据
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="id"></param> 
        /// <param name="fields"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<IDictionary<string, object>> GetAsync(Guid tableId, string id, IEnumerable<string> fields = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取数据(IEnumerable)
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="filter"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<IEnumerable<IDictionary<string, object>>> GetListAsync(Guid tableId
        , Filter filter = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// 获取数据(DataTable)
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="filter"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<DataTable> GetDataTableAsync(Guid tableId
        , Filter filter = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// 获取数量
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="filter"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<int> GetCountAsync(Guid tableId
        , Filter filter = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// 获取字段平均数
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="field"></param>
        /// <param name="filter"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<object> GetAverageAsync(Guid tableId, string field, Filter filter = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// 获取字段最小值
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="field"></param>
        /// <param name="filter"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<object> GetMinAsync(Guid tableId, string field, Filter filter = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取字段最大值
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="field"></param>
        /// <param name="filter"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<object> GetMaxAsync(Guid tableId, string field, Filter filter = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取字段总和
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="field"></param>
        /// <param name="filter"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<object> GetSumAsync(Guid tableId, string field, Filter filter = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取数据(分页)
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="filter"></param>
        /// <param name="skipCount"></param>
        /// <param name="maxResultCount"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<IEnumerable<IDictionary<string, object>>> GetPagedListAsync(Guid tableId
        , Filter filter = null, int skipCount = 0, int maxResultCount = 10, CancellationToken cancellationToken = default);

        /// <summary>
        /// 导入数据
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="dt"></param>
        /// <param name="userNameColumn"></param>
        /// <param name="repeat"></param>
        /// <param name="cancellationToken"></param>
        /// <returns>返回错误数据</returns>
        Task<DataTable> ImportAsync(Guid tableId, DataTable dt, string userNameColumn,
            ImportRepeat repeat = ImportRepeat.WriteAppend, CancellationToken cancellationToken = default);
    }
}
