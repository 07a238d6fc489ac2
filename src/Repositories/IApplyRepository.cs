/*
 * ABP repository for Apply that adds a queryable built from a navigation property path and an
 * optional filter, and an ApplyAsync lookup of one Apply by id.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using IxvoLio.Abp.LowCode.Entities;

namespace IxvoLio.Abp.LowCode.Repositories
{
    public interface IApplyRepository : IRepository<Apply, Guid>
    {
        /// <summary>
        /// 查询关联表
        /// </summary>
        Task<IQueryable<Apply>> QueryPropertyAsync<P>(Expression<Func<Apply, P>> navigationPropertyPath, Expression<Func<Apply, bool>> exp = null);
        Task<Apply> ApplyAsync(Guid id);
    }
}
