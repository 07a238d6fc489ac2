/*
 * ABP repository for ApplyTable that adds a queryable built from a navigation property path and an
 * optional filter, and an ApplyTableAsync lookup of one table by id.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using IxvoLio.Abp.LowCode.Entities;

namespace IxvoLio.Abp.LowCode.Repositories
{
    public interface IApplyTableRepository : IRepository<ApplyTable, Guid>
    {
        /// <summary>
        /// 查询关联表
        /// </summary>
        Task<IQueryable<ApplyTable>> QueryPropertyAsync<P>(Expression<Func<ApplyTable, P>> navigationPropertyPath, Expression<Func<ApplyTable, bool>> exp = null);

        Task<ApplyTable> ApplyTableAsync(Guid id);
    }
}
