/*
 * Maps a low-code field type to the SQL column type used for it, returned as an already-completed
 * task.
 */
using System.Data;
using System.Threading.Tasks;
using IxvoLio.Abp.LowCode.Enums;
using Volo.Abp.DependencyInjection;

namespace IxvoLio.Abp.LowCode.Resolvers;
public class FieldTypeToSqlDbTypeResolver : IFieldTypeToSqlDbTypeResolver, ITransientDependency
{
    public Task<SqlDbType> Resolve(FieldType input)
    {
        // Any field type other than Bool, Date or Decimal falls back to NVarChar.
        return Task.FromResult(input switch
        {
            FieldType.Bool => SqlDbType.Bit,
            FieldType.Date => SqlDbType.DateTime,
            FieldType.Decimal => SqlDbType.Decimal,
            _ => SqlDbType.NVarChar,
        });
    }
}
