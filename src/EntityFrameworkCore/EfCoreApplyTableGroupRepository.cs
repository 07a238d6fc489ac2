/*
 * Reads apply table groups together with their tables, each table's field groups and each group's
 * fields. The override of WithDetailsAsync supplies that include chain, and both lookups start
 * from it: one group by id, null when none matches, or every group whose id is in the given list,
 * with no order applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.Repositories;

namespace IxvoLio.Abp.LowCode.EntityFrameworkCore
{
    public class EfCoreApplyTableGroupRepository : EfCoreQueryPropertyRepository<ApplyTableGroup>, IApplyTableGroupRepository
    {
        public EfCoreApplyTableGroupRepository(LowCodeDbContext dbContext)
            : base(dbContext)
        {
        }

        public async Task<ApplyTableGroup> ApplyTableGroupAsync(Guid appTableGroupId)
        {
            return await (await WithDetailsAsync()).FirstOrDefaultAsync(x => x.Id == appTableGroupId);
        }

        public async Task<List<ApplyTableGroup>> ApplyTableGroupListAsync(IEnumerable<Guid> appTableGroupIds)
        {
            return await (await WithDetailsAsync()).Where(x => appTableGroupIds.Contains(x.Id)).ToListAsync();
        }

        public override async Task<IQueryable<ApplyTableGroup>> WithDetailsAsync()
        {
            return (await GetDbSetAsync()).Include(x => x.ApplyTables)
                .ThenInclude(x => x.ApplyFieldGroups).ThenInclude(x => x.ApplyFields);
        }
    }
}
