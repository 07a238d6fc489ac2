// Stand-in for Volo.Abp.Ddd.Domain (not served by NuGet here): what a repository's GetAsync throws
// when no entity has the id.
using System;

namespace Volo.Abp.Domain.Entities
{
    public class EntityNotFoundException : Exception
    {
        public EntityNotFoundException(Type entityType, object id)
            : base($"There is no such an entity. Entity type: {entityType.FullName}, id: {id}")
        {
            EntityType = entityType;
            Id = id;
        }

        public Type EntityType { get; }

        public object Id { get; }
    }
}
