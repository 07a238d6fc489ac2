/*
 * Generic contract for an asynchronous mapping from one input value to one result.
 */
using System.Threading.Tasks;

namespace IxvoLio.Abp.LowCode.DataModels.Resolvers
{
    public interface IResolver<TInput, TResult>
    {
        Task<TResult> Resolve(TInput input);
    }
}
