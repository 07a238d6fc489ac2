using Volo.Abp.Modularity;

namespace IxvoLio.Abp.LowCode
{
    /// <summary>
    /// The module's shared part: its enums and constants.
    /// </summary>
    public class LowCodeDomainSharedModule : AbpModule
    {
    }
}
