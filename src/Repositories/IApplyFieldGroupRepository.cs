/*
 * ABP repository for ApplyFieldGroup with two additions: a queryable built from a navigation
 * property path and an optional filter, and a lookup of one group by id.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using IxvoLio.Abp.LowCode.Entities;

namespace IxvoLio.Abp.LowCode.Repositories
{
    public interface IApplyFieldGroupRepository : IRepository<ApplyFieldGroup, Guid>
    {
        /// <summary>
        /// 查询关联表
        /// </summary>
        Task<IQueryable<ApplyFieldGroup>> QueryPropertyAsync<P>(Expression<Func<ApplyFieldGroup, P>> navigationPropertyPath, Expression<Func<ApplyFieldGroup, bool>> exp = null);
        Task<ApplyFieldGroup> ApplyFieldGroupAsync(Guid id);
    }
}
