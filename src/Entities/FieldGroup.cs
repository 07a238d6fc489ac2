/*
 * FieldGroup is a BaseGroup that adds no members of its own.
 */
namespace IxvoLio.Abp.LowCode.Entities;

public class FieldGroup : BaseGroup
{
}
