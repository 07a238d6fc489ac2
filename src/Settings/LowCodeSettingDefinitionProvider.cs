/*
 * Settings provider for the module whose Define adds nothing, so no setting definitions come from
 * it.
 */
using Volo.Abp.Settings;

namespace IxvoLio.Abp.LowCode.Settings
{
    public class LowCodeSettingDefinitionProvider : SettingDefinitionProvider
    {
        public override void Define(ISettingDefinitionContext context)
        {
        }
    }
}
