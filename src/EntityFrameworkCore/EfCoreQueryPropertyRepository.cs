using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;

namespace IxvoLio.Abp.LowCode.EntityFrameworkCore
{
    /// <summary>
    /// The QueryPropertyAsync that the apply repositories share.
    /// </summary>
    public abstract class EfCoreQueryPropertyRepository<TEntity> : EfCoreRepository<LowCodeDbContext, TEntity, Guid>
        where TEntity : Entity<Guid>
    {
        protected EfCoreQueryPropertyRepository(LowCodeDbContext dbContext)
            : base(dbContext)
        {
        }

        /// <summary>
        /// Includes the navigation and filters by exp when one is given.
        /// </summary>
        public async Task<IQueryable<TEntity>> QueryPropertyAsync<P>(Expression<Func<TEntity, P>> navigationPropertyPath,
            Expression<Func<TEntity, bool>> exp = null)
        {
            var query = (await GetDbSetAsync()).Include(navigationPropertyPath);
            return exp == null ? query : query.Where(exp);
        }
    }
}
