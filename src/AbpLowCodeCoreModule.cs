using Volo.Abp.Modularity;

namespace IxvoLio.Abp.LowCode
{
    /// <summary>
    /// The module's core part: MDataTable, TopologicalSort and their constants.
    /// </summary>
    public class AbpLowCodeCoreModule : AbpModule
    {
    }
}
