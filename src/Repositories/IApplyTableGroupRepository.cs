/*
 * ABP repository for ApplyTableGroup that adds a queryable built from a navigation property path
 * and an optional filter. It also adds lookups of one group by id and of several groups by a
 * collection of ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using IxvoLio.Abp.LowCode.Entities;

namespace IxvoLio.Abp.LowCode.Repositories
{
    public interface IApplyTableGroupRepository : IRepository<ApplyTableGroup, Guid>
    {
        /// <summary>
        /// 查询关联表
        /// </summary>
        Task<IQueryable<ApplyTableGroup>> QueryPropertyAsync<P>(Expression<Func<ApplyTableGroup, P>> navigationPropertyPath, Expression<Func<ApplyTableGroup, bool>> exp = null);
        Task<ApplyTableGroup> ApplyTableGroupAsync(Guid appTableGroupId);

        Task<List<ApplyTableGroup>> ApplyTableGroupListAsync(IEnumerable<Guid> appTableGroupIds);
    }
}
