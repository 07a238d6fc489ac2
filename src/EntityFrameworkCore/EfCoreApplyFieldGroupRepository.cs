/*
 * Loads one apply field group by id with its ApplyFields collection included, or null when no
 * group has that id; other queries come from the EfCoreQueryPropertyRepository base.
 */
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.Repositories;

namespace IxvoLio.Abp.LowCode.EntityFrameworkCore
{
    public class EfCoreApplyFieldGroupRepository : EfCoreQueryPropertyRepository<ApplyFieldGroup>, IApplyFieldGroupRepository
    {
        public EfCoreApplyFieldGroupRepository(LowCodeDbContext dbContext)
            : base(dbContext)
        {
        }

        public async Task<ApplyFieldGroup> ApplyFieldGroupAsync(Guid id)
        {
            return await (await GetDbSetAsync()).Include(x => x.ApplyFields).FirstOrDefaultAsync(x => x.Id == id);
        }
    }
}
