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
    public class EfCoreApplyFieldGroupRepository : EfCoreRepository<LowCodeDbContext, ApplyFieldGroup, Guid>, IApplyFieldGroupRepository
    {
        public EfCoreApplyFieldGroupRepository(LowCodeDbContext dbContext)
            : base(dbContext)
        {
        }

        public async Task<IQueryable<ApplyFieldGroup>> QueryPropertyAsync<P>(Expression<Func<ApplyFieldGroup, P>> navigationPropertyPath,
            Expression<Func<ApplyFieldGroup, bool>> exp = null)
        {
            var query = (await GetDbSetAsync()).Include(navigationPropertyPath);
            return exp == null ? query : query.Where(exp);
        }

        public async Task<ApplyFieldGroup> ApplyFieldGroupAsync(Guid id)
        {
            return await (await GetDbSetAsync()).Include(x => x.ApplyFields).FirstOrDefaultAsync(x => x.Id == id);
        }
    }
}
