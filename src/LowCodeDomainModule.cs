/*
 * ABP domain module that loads the DDD domain, shared and core low-code modules.
 */
using Volo.Abp.Modularity;
using Volo.Abp.Domain;

namespace IxvoLio.Abp.LowCode
{
    [DependsOn(
        typeof(AbpDddDomainModule),
        typeof(LowCodeDomainSharedModule),
        typeof(AbpLowCodeCoreModule)

        )]
    public class LowCodeDomainModule : AbpModule
    {

    }
}
