/*
 * ABP repository for PackageGroup that adds PackageGroupAsync, which fetches one group by id.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using IxvoLio.Abp.LowCode.Entities;

namespace IxvoLio.Abp.LowCode.Repositories
{
    public interface IPackageGroupRepository : IRepository<PackageGroup, Guid>
    {
        Task<PackageGroup> PackageGroupAsync(Guid id);
    }
}
