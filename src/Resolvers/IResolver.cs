/*
 * Generic async contract that turns one input into one result.
 */
using System.Threading.Tasks;

namespace IxvoLio.Abp.LowCode.Resolvers
{
    public interface IResolver<TInput, TResult>
    {
        Task<TResult> Resolve(TInput input);
    }
}
