// Stand-in for Volo.Abp.EntityFrameworkCore (not served by NuGet here): the IRepository members
// over a DbContext. There is no unit of work: a call saves what it changes.
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore
{
    public abstract class EfCoreRepository<TDbContext, TEntity, TKey> : IRepository<TEntity, TKey>, ITransientDependency
        where TDbContext : DbContext
        where TEntity : Entity<TKey>
    {
        private readonly TDbContext _dbContext;

        protected EfCoreRepository(TDbContext dbContext)
        {
            _dbContext = dbContext;
        }

        protected Task<TDbContext> GetDbContextAsync() => Task.FromResult(_dbContext);

        protected Task<DbSet<TEntity>> GetDbSetAsync() => Task.FromResult(_dbContext.Set<TEntity>());

        /// <summary>
        /// The query GetAsync runs when details are asked for; a repository includes its entity's
        /// navigations here.
        /// </summary>
        public virtual async Task<IQueryable<TEntity>> WithDetailsAsync() => await GetDbSetAsync();

        public virtual async Task<TEntity> GetAsync(TKey id, bool includeDetails = true, CancellationToken cancellationToken = default)
        {
            var query = includeDetails ? await WithDetailsAsync() : await GetDbSetAsync();
            return await query.FirstOrDefaultAsync(x => x.Id.Equals(id), cancellationToken)
                   ?? throw new EntityNotFoundException(typeof(TEntity), id);
        }

        public virtual async Task<TEntity> InsertAsync(TEntity entity, bool autoSave = false, CancellationToken cancellationToken = default)
        {
            await _dbContext.Set<TEntity>().AddAsync(entity, cancellationToken);
            await _dbContext.SaveChangesAsync(cancellationToken);
            return entity;
        }
    }
}
