using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.Repositories;

namespace IxvoLio.Abp.LowCode.EntityFrameworkCore
{
    public class EfCoreApplyTableRepository : EfCoreRepository<LowCodeDbContext, ApplyTable, Guid>, IApplyTableRepository
    {
        public EfCoreApplyTableRepository(LowCodeDbContext dbContext)
            : base(dbContext)
        {
        }

        public async Task<IQueryable<ApplyTable>> QueryPropertyAsync<P>(Expression<Func<ApplyTable, P>> navigationPropertyPath,
            Expression<Func<ApplyTable, bool>> exp = null)
        {
            var query = (await GetDbSetAsync()).Include(navigationPropertyPath);
            return exp == null ? query : query.Where(exp);
        }

        public async Task<ApplyTable> ApplyTableAsync(Guid id)
        {
            return await (await GetDbSetAsync())
                .Include(x => x.ApplyFieldGroups).ThenInclude(x => x.ApplyFields)
                .FirstOrDefaultAsync(x => x.Id == id);
        }
    }
}
