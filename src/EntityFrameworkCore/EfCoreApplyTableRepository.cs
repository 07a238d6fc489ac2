/*
 * Loads an ApplyTable with its field groups and their fields in one query, and inherits
 * QueryPropertyAsync from EfCoreQueryPropertyRepository.
 */
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.Repositories;

namespace IxvoLio.Abp.LowCode.EntityFrameworkCore
{
    public class EfCoreApplyTableRepository : EfCoreQueryPropertyRepository<ApplyTable>, IApplyTableRepository
    {
        public EfCoreApplyTableRepository(LowCodeDbContext dbContext)
            : base(dbContext)
        {
        }

        /// <summary>
        /// Returns null when no row has the id, unlike GetAsync, which throws.
        /// </summary>
        public async Task<ApplyTable> ApplyTableAsync(Guid id)
        {
            return await (await GetDbSetAsync())
                .Include(x => x.ApplyFieldGroups).ThenInclude(x => x.ApplyFields)
                .FirstOrDefaultAsync(x => x.Id == id);
        }
    }
}
