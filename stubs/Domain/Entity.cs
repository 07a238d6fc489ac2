// Stand-in for Volo.Abp.Ddd.Domain (not served by NuGet here): the entity base with its Id.
namespace Volo.Abp.Domain.Entities
{
    public abstract class Entity<TKey>
    {
        public virtual TKey Id { get; protected set; }
    }
}
