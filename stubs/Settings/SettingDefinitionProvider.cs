// Stand-in for Volo.Abp.Settings (not served by NuGet here): the base of a module's setting
// definitions and the context they are defined in.
namespace Volo.Abp.Settings
{
    public interface ISettingDefinitionContext
    {
    }

    public abstract class SettingDefinitionProvider
    {
        public abstract void Define(ISettingDefinitionContext context);
    }
}
