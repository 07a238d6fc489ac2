/*
 * Declares a resolver contract from FieldType to SqlDbType with no members of its own.
 */
using System.Data;
using IxvoLio.Abp.LowCode.Enums;

namespace IxvoLio.Abp.LowCode.Resolvers
{
    public interface IFieldTypeToSqlDbTypeResolver : IResolver<FieldType, SqlDbType>
    {
    }
}
