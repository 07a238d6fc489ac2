/*
 * A field group adds nothing to BaseGroup, so its members are exactly the shared group fields.
 */
namespace IxvoLio.Abp.LowCode.DataModels
{
    public class FieldGroup : BaseGroup
    {
    }
}
