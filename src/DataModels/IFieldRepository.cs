/*
 * Field repository that adds a check for whether a field code already exists within one table.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace IxvoLio.Abp.LowCode.DataModels
{
    public interface IFieldRepository : IRepository<Field, Guid>
    {
        Task<bool> CodeExistAsync(string code, Guid tableId, CancellationToken cancellationToken = default);
    }
}
