/*
 * A package group adds nothing to BaseGroup, so its members are the shared group fields.
 */
namespace IxvoLio.Abp.LowCode.Apps
{
    public class PackageGroup : BaseGroup
    {
    }
}
