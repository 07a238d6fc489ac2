/*
 * Reads and updates the Field rows of one table: an existence check by table and code, a set-based
 * publish of all its fields, and a list in SortIndex order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.Repositories;

namespace IxvoLio.Abp.LowCode.EntityFrameworkCore
{
    public class EfCoreFieldRepository : EfCoreRepository<LowCodeDbContext, Field, Guid>, IFieldRepository
    {
        public EfCoreFieldRepository(LowCodeDbContext dbContext)
            : base(dbContext)
        {
        }

        public async Task<bool> ExistAsync(Guid tableId, string code, CancellationToken cancellationToken = default)
        {
            return await (await GetDbSetAsync()).AnyAsync(x => x.TableId == tableId && x.Code == code, cancellationToken);
        }

        public async Task<int> PublishByTableAsync(Guid tableId, CancellationToken cancellationToken = default)
        {
            // Sets Published on every field of the table in one UPDATE, whatever its current
            // value, and returns the row count; tracked Field objects keep their old value.
            return await (await GetDbSetAsync()).Where(x => x.TableId == tableId)
                .ExecuteUpdateAsync(s => s.SetProperty(x => x.Published, true), cancellationToken);
        }

        public async Task<List<Field>> GetListAsync(Guid tableId, CancellationToken cancellationToken = default)
        {
            // Includes virtual fields, unlike GetAllFieldsAsync in the table repository.
            return await (await GetDbSetAsync()).Where(x => x.TableId == tableId)
                .OrderBy(x => x.SortIndex).ToListAsync(cancellationToken);
        }
    }
}
