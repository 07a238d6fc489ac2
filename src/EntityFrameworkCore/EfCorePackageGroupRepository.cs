/*
 * Loads a PackageGroup together with its packages by id.
 */
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.Repositories;

namespace IxvoLio.Abp.LowCode.EntityFrameworkCore
{
    public class EfCorePackageGroupRepository : EfCoreRepository<LowCodeDbContext, PackageGroup, Guid>, IPackageGroupRepository
    {
        public EfCorePackageGroupRepository(LowCodeDbContext dbContext)
            : base(dbContext)
        {
        }

        public async Task<PackageGroup> PackageGroupAsync(Guid id)
        {
            // Eager-loads Packages in the same query and returns null, not an exception, when the
            // id matches no group.
            return await (await GetDbSetAsync()).Include(x => x.Packages).FirstOrDefaultAsync(x => x.Id == id);
        }
    }
}
