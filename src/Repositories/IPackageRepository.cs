using System;
using System.Threading;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using IxvoLio.Abp.LowCode.Entities;

namespace IxvoLio.Abp.LowCode.Repositories
{
    /// <summary>
    /// 程序包
    /// </summary>
    public interface IPackageRepository : IRepository<Package, Guid>
    {
        /// <summary>
        /// 根据命名空间判断该包是否已存在
        /// </summary>
        /// <param name="nameSpace"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        Task<bool> ExistAsync(string nameSpace, CancellationToken cancellationToken = default);
    }
}
