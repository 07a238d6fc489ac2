// Stand-in for Volo.Abp.Ddd.Domain (not served by NuGet here): the module that domain modules
// depend on.
using Volo.Abp.Modularity;

namespace Volo.Abp.Domain
{
    public class AbpDddDomainModule : AbpModule
    {
    }
}
