/*
 * Reads and changes Table definitions and works out the name of the physical table each one is
 * built into. WithDetailsAsync adds Fields, so GetAsync with details brings a table's fields, and
 * PublishAsync relies on that to mark them. GetBuildTableNameAsync reads the table without them.
 * Field lists come either from a filtered include or straight from the Fields set, with
 * LowCodeConsts.ExtendFields put first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.Repositories;

namespace IxvoLio.Abp.LowCode.EntityFrameworkCore
{
    public class EfCoreTableRepository : EfCoreRepository<LowCodeDbContext, Table, Guid>, ITableRepository
    {
        public EfCoreTableRepository(LowCodeDbContext dbContext)
            : base(dbContext)
        {
        }

        /// <summary>
        /// GetAsync uses this query when includeDetails is true, so any navigation added here loads
        /// on every such call.
        /// </summary>
        public override async Task<IQueryable<Table>> WithDetailsAsync()
        {
            return (await GetDbSetAsync()).Include(x => x.Fields);
        }

        public async Task<IQueryable<Table>> GetNoTrackingQueryableAsync()
        {
            return (await GetDbSetAsync()).AsNoTracking();
        }

        /// <summary>
        /// virtually and published each filter the included fields only when not null. The defaults
        /// give non-virtual fields of any publish state, and virtually null with published true
        /// gives all published fields. A missing table throws EntityNotFoundException.
        /// </summary>
        public async Task<Table> GetWithFieldsAsync(Guid tableId, bool? virtually = false, bool? published = null,
            CancellationToken cancellationToken = default)
        {
            // Not tracked, so fields this context loaded before cannot slip past the filter.
            return await (await GetNoTrackingQueryableAsync())
                       .Include(x => x.Fields.Where(f => (virtually == null || f.Virtually == virtually) &&
                                                         (published == null || f.Published == published)))
                       .FirstOrDefaultAsync(x => x.Id == tableId, cancellationToken)
                   ?? throw new EntityNotFoundException(typeof(Table), tableId);
        }

        public async Task<bool> ExistAsync(Guid packageId, string code, CancellationToken cancellationToken = default)
        {
            return await (await GetDbSetAsync()).AnyAsync(x => x.PackageId == packageId && x.Code == code, cancellationToken);
        }

        public async Task<string> GetBuildTableNameAsync(Guid tableId, CancellationToken cancellationToken = default)
        {
            // Loads the table without fields, since only PackageId and Code are needed; a missing
            // id throws EntityNotFoundException.
            return await GetBuildTableNameAsync(await GetAsync(tableId, false, cancellationToken), cancellationToken);
        }

        public async Task<string> GetBuildTableNameAsync(Table table, CancellationToken cancellationToken = default)
        {
            var dbContext = await GetDbContextAsync();
            // FirstAsync throws when the table's package is missing; for namespace Shop and code
            // Item the name is Shop_Item.
            var package = await dbContext.Packages.FirstAsync(x => x.Id == table.PackageId, cancellationToken);
            return $"{package.NameSpace}_{table.Code}";
        }

        public async Task<List<Field>> GetAllFieldsAsync(Guid tableId, CancellationToken cancellationToken = default)
        {
            var dbContext = await GetDbContextAsync();
            var fields = await dbContext.Fields.Where(x => x.TableId == tableId && !x.Virtually)
                .OrderBy(x => x.SortIndex).ToListAsync(cancellationToken);
            // The ExtendFields entries come first, then the table's non-virtual fields by
            // SortIndex; the result is a new list.
            return LowCodeConsts.ExtendFields.Concat(fields).ToList();
        }

        public async Task<Table> PublishAsync(Guid id, CancellationToken cancellationToken = default)
        {
            // Details are loaded so the fields are tracked, and the single SaveChangesAsync writes
            // their Published flag with the table's.
            var table = await GetAsync(id, true, cancellationToken);
            table.Published = true;
            table.Fields.ForEach(x => x.Published = true);
            await (await GetDbContextAsync()).SaveChangesAsync(cancellationToken);
            return table;
        }

        public async Task<Table> FindAsync(string packageNameSpace, string code, CancellationToken cancellationToken = default)
        {
            var dbContext = await GetDbContextAsync();
            // Matches the code together with a package of that namespace through a subquery;
            // returns null when none match.
            return await dbContext.Tables.FirstOrDefaultAsync(x => x.Code == code &&
                dbContext.Packages.Any(p => p.Id == x.PackageId && p.NameSpace == packageNameSpace), cancellationToken);
        }
    }
}
