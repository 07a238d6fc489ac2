/*
 * Storage contract for the rows of user-defined tables, where every call names its table by
 * tableId. Rows are written as name-to-value dictionaries and read back as plain objects, and row
 * and parent ids are passed as strings.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace IxvoLio.Abp.LowCode.DataModels
{
    public interface IDataModelRepository : IRepository
    {
        Task BuildTableAsync(Guid tableId, CancellationToken cancellationToken = default);
        Task<object> InsertAsync(Guid tableId, Dictionary<string, object> data, CancellationToken cancellationToken = default);
        Task<int> UpdateAsync(Guid tableId,string id,Dictionary<string, object> data, CancellationToken cancellationToken = default);
        Task<int> DeleteAsync(Guid tableId, string id, CancellationToken cancellationToken = default);
        Task<int> DeleteByParentIdAsync(Guid tableId, string parentId, CancellationToken cancellationToken = default);
        Task<object> GetAsync(Guid tableId, string id, CancellationToken cancellationToken = default);
        /// <summary>
        /// The filter is optional and defaults to null.
        /// </summary>
        Task<List<object>> GetListAsync(Guid tableId, Filter filter =null,CancellationToken cancellationToken = default);
        Task<long> GetCountAsync(Guid tableId, Filter filter = null, CancellationToken cancellationToken = default);
        /// <summary>
        /// Unless given, the page starts at row 0 and holds at most 10 rows.
        /// </summary>
        Task<List<object>> GetPagedListAsync(Guid tableId, Filter filter = null, int skipCount = 0, int maxResultCount = 10, CancellationToken cancellationToken = default);
    }
}
