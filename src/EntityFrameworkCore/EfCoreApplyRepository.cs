/*
 * Loads one Apply by id with its full tree included: table groups, their tables, each table's
 * field groups and each field group's fields. Returns null when no Apply has that id.
 */
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.Repositories;

namespace IxvoLio.Abp.LowCode.EntityFrameworkCore
{
    public class EfCoreApplyRepository : EfCoreQueryPropertyRepository<Apply>, IApplyRepository
    {
        public EfCoreApplyRepository(LowCodeDbContext dbContext)
            : base(dbContext)
        {
        }

        public async Task<Apply> ApplyAsync(Guid id)
        {
            return await (await GetDbSetAsync())
                .Include(x => x.ApplyTableGroups).ThenInclude(x => x.ApplyTables)
                .ThenInclude(x => x.ApplyFieldGroups).ThenInclude(x => x.ApplyFields)
                .FirstOrDefaultAsync(x => x.Id == id);
        }
    }
}
