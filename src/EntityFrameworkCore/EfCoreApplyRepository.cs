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
    public class EfCoreApplyRepository : EfCoreRepository<LowCodeDbContext, Apply, Guid>, IApplyRepository
    {
        public EfCoreApplyRepository(LowCodeDbContext dbContext)
            : base(dbContext)
        {
        }

        public async Task<IQueryable<Apply>> QueryPropertyAsync<P>(Expression<Func<Apply, P>> navigationPropertyPath,
            Expression<Func<Apply, bool>> exp = null)
        {
            var query = (await GetDbSetAsync()).Include(navigationPropertyPath);
            return exp == null ? query : query.Where(exp);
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
