/*
 * Table repository that adds a per-package code check, a lookup of a table's build name by id or
 * by entity, and a lookup of child tables.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace IxvoLio.Abp.LowCode.DataModels
{
    public interface ITableRepository : IRepository<Table, Guid>
    {
        Task<bool> CodeExistAsync(string code, Guid packageId, CancellationToken cancellationToken = default);
        Task<string> GetBuildTableNameAsync(Guid tableId, CancellationToken cancellationToken = default);
        /// <summary>
        /// This overload takes the loaded entity instead of its id.
        /// </summary>
        Task<string> GetBuildTableNameAsync(Table table, CancellationToken cancellationToken = default);
        Task<List<Table>> GetChildrenAsync(Guid tableId, CancellationToken cancellationToken = default);
    }
}
