// Stand-in for Volo.Abp.Ddd.Domain (not served by NuGet here): the fully audited entity and
// aggregate root bases, with no member of their own that the project's code calls.
namespace Volo.Abp.Domain.Entities.Auditing
{
    public abstract class FullAuditedEntity<TKey> : Entity<TKey>
    {
    }

    public abstract class FullAuditedAggregateRoot<TKey> : Entity<TKey>
    {
    }
}
