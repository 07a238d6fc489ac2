/*
 * Declares the DesignType enum, which has no members.
 */
namespace IxvoLio.Abp.LowCode.Enums
{
    public enum DesignType
    {
    }
}
