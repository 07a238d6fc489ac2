using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.Enums;
using JetBrains.Annotations;
using IxvoLio.Abp.LowCode.Core;
using Microsoft.Extensions.Logging;
using Volo.Abp;
using System.Collections.Generic;
using System.Runtime;

namespace IxvoLio.Abp.LowCode.Repositories
{
    /// <summary>
    /// 数据表
    /// </summary>
    public interface ITableRepository : IRepository<Table, Guid>
    {
        /// <summary>
        /// Query with change tracking off, for reading only; changes to the returned entities are
        /// not saved.
        /// </summary>
        Task<IQueryable<Table>> GetNoTrackingQueryableAsync();

        /// <summary>
        /// By default virtually is false, so virtual fields are left out. A null virtually or
        /// published drops that filter.
        /// </summary>
        Task<Table> GetWithFieldsAsync(Guid tableId,
            [CanBeNull] bool? virtually = false,
            bool? published = null,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="packageId"></param>
        /// <param name="code"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<bool> ExistAsync(Guid packageId, string code, CancellationToken cancellationToken = default);

        /// <summary>
        /// Resolves the name of the generated physical table from the table id.
        /// </summary>
        Task<string> GetBuildTableNameAsync(Guid tableId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取生成的数据表名称
        /// </summary>
        /// <param name="table"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<string> GetBuildTableNameAsync(Table table, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取所有字段
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<Field>> GetAllFieldsAsync(Guid tableId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 将指定Id的配置发布为指定版本
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<Table> PublishAsync(Guid id, CancellationToken cancellationToken = default);

        /// <summary>
        /// 根据包命名空间和表名查询表
        /// </summary>
        /// <param name="packageNameSpace"></param>
        /// <param name="code"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<Table> FindAsync(string packageNameSpace, string code, CancellationToken cancellationToken = default);
    }
}
