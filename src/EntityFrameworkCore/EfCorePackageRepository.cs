/*
 * Tells whether any package already uses a namespace, the value GetBuildTableNameAsync puts before
 * a table code to name its generated table.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.Repositories;

namespace IxvoLio.Abp.LowCode.EntityFrameworkCore
{
    public class EfCorePackageRepository : EfCoreRepository<LowCodeDbContext, Package, Guid>, IPackageRepository
    {
        public EfCorePackageRepository(LowCodeDbContext dbContext)
            : base(dbContext)
        {
        }

        public async Task<bool> ExistAsync(string nameSpace, CancellationToken cancellationToken = default)
        {
            // Translates to an existence query, so no package is loaded.
            return await (await GetDbSetAsync()).AnyAsync(x => x.NameSpace == nameSpace, cancellationToken);
        }
    }
}
