using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using IxvoLio.Abp.LowCode.Entities;

namespace IxvoLio.Abp.LowCode.Repositories
{
    /// <summary>
    /// 程序制作-字段
    /// </summary>
    public interface IFieldRepository : IRepository<Field, Guid>
    {
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="code"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<bool> ExistAsync(Guid tableId, string code, CancellationToken cancellationToken = default);



        /// <summary>
        /// 修改指定表的所有字段为已发布
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<int> PublishByTableAsync(Guid tableId, CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取表下所有字段
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<List<Field>> GetListAsync(Guid tableId, CancellationToken cancellationToken = default);
    }
}
