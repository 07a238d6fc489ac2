using System;
using System.Threading;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using IxvoLio.Abp.LowCode.Entities;

namespace IxvoLio.Abp.LowCode.Repositories
{
    /// <summary>
    /// 设计
    /// </summary>
    public interface IDesignRepository : IRepository<Design, Guid>
    {
        /// <summary>
        /// ExistAsync 判断是否存在
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="code"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<bool> ExistAsync(Guid tableId, string code, CancellationToken cancellationToken = default);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="code"></param>
        /// <param name="version"></param>
        /// <param name="autoSave"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task DeleteAsync(Guid tableId, string code, int version, bool autoSave = false,
            CancellationToken cancellationToken = default);

        /// <summary>
        /// 获取最后版本号
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="code"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<int> GetLastVersionAsync(Guid tableId, string code, CancellationToken cancellationToken = default);

        /// <summary>
        ///  更新所有历史版本为非最后版本   
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="code"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<int> UpdateIsLatestFalseAsync(Guid tableId, string code, CancellationToken cancellationToken = default);

    }
}
