/*
 * Gives callers an unexecuted query over apply fields on the LowCode context: the whole set when
 * exp is null, otherwise only rows matching exp, so further filters, paging and execution stay
 * with the caller.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.Repositories;

namespace IxvoLio.Abp.LowCode.EntityFrameworkCore
{
    public class EfCoreApplyFieldRepository : EfCoreRepository<LowCodeDbContext, ApplyField, Guid>, IApplyFieldRepository
    {
        public EfCoreApplyFieldRepository(LowCodeDbContext dbContext)
            : base(dbContext)
        {
        }

        public async Task<IQueryable<ApplyField>> QueryAsync<P>(Expression<Func<ApplyField, bool>> exp = null)
        {
            var query = (await GetDbSetAsync()).AsQueryable();
            return exp == null ? query : query.Where(exp);
        }
    }
}
