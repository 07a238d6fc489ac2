/*
 * Holds the name of the module's settings group.
 */
namespace IxvoLio.Abp.LowCode.Settings
{
    public static class LowCodeSettings
    {
        public const string GroupName = "LowCode";
    }
}
