/*
 * Queries Design rows by the pair of table id and code. GetQueryAsync builds that filtered query,
 * and each query method builds on it to check existence, delete one version, read the highest
 * version or clear IsLatest. The delete and the update run as single set-based statements in the
 * database.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.Repositories;

namespace IxvoLio.Abp.LowCode.EntityFrameworkCore
{
    public class EfCoreDesignRepository : EfCoreRepository<LowCodeDbContext, Design, Guid>, IDesignRepository
    {
        public EfCoreDesignRepository(LowCodeDbContext dbContext)
            : base(dbContext)
        {
        }

        public async Task<bool> ExistAsync(Guid tableId, string code, CancellationToken cancellationToken = default)
        {
            return await (await GetQueryAsync(tableId, code)).AnyAsync(cancellationToken);
        }

        public async Task DeleteAsync(Guid tableId, string code, int version, bool autoSave = false,
            CancellationToken cancellationToken = default)
        {
            // Runs as one DELETE without loading entities, so Design objects this context already
            // tracks are not changed.
            await (await GetQueryAsync(tableId, code)).Where(x => x.Version == version)
                .ExecuteDeleteAsync(cancellationToken);
        }

        public async Task<int> GetLastVersionAsync(Guid tableId, string code, CancellationToken cancellationToken = default)
        {
            // The cast to int? makes MaxAsync yield null when there are no rows, which becomes 0;
            // versions 1, 2 and 3 give 3.
            return await (await GetQueryAsync(tableId, code)).MaxAsync(x => (int?)x.Version, cancellationToken) ?? 0;
        }

        public async Task<int> UpdateIsLatestFalseAsync(Guid tableId, string code, CancellationToken cancellationToken = default)
        {
            // Clears IsLatest on every version with this table and code, including rows already
            // false, and returns the affected row count.
            return await (await GetQueryAsync(tableId, code))
                .ExecuteUpdateAsync(s => s.SetProperty(x => x.IsLatest, false), cancellationToken);
        }

        private async Task<IQueryable<Design>> GetQueryAsync(Guid tableId, string code)
        {
            return (await GetDbSetAsync()).Where(x => x.TableId == tableId && x.Code == code);
        }
    }
}
