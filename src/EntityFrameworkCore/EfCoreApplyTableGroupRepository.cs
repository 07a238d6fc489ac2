using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.Repositories;

namespace IxvoLio.Abp.LowCode.EntityFrameworkCore
{
    public class EfCoreApplyTableGroupRepository : EfCoreRepository<LowCodeDbContext, ApplyTableGroup, Guid>, IApplyTableGroupRepository
    {
        public EfCoreApplyTableGroupRepository(LowCodeDbContext dbContext)
            : base(dbContext)
        {
        }

        public async Task<IQueryable<ApplyTableGroup>> QueryPropertyAsync<P>(Expression<Func<ApplyTableGroup, P>> navigationPropertyPath,
            Expression<Func<ApplyTableGroup, bool>> exp = null)
        {
            var query = (await GetDbSetAsync()).Include(navigationPropertyPath);
            return exp == null ? query : query.Where(exp);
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
