/*
 * ABP repository for ApplyField that adds QueryAsync with an optional predicate; P appears in no
 * parameter, so callers must state it explicitly.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using IxvoLio.Abp.LowCode.Entities;

namespace IxvoLio.Abp.LowCode.Repositories
{
    public interface IApplyFieldRepository : IRepository<ApplyField, Guid>
    {
        Task<IQueryable<ApplyField>> QueryAsync<P>(Expression<Func<ApplyField, bool>> exp = null);
    }
}
