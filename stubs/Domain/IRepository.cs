// Stand-in for Volo.Abp.Ddd.Domain (not served by NuGet here): the repository contracts, with the
// members the project's code calls.
using System.Threading;
using System.Threading.Tasks;

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository
    {
    }

    public interface IRepository<TEntity, TKey> : IRepository
        where TEntity : class
    {
        Task<TEntity> GetAsync(TKey id, bool includeDetails = true, CancellationToken cancellationToken = default);

        Task<TEntity> InsertAsync(TEntity entity, bool autoSave = false, CancellationToken cancellationToken = default);
    }
}
