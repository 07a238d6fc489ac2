/*
 * Maps a field type to the SQL Server column type. Boolean gives Bit, DateTime gives DateTime and
 * Decimal gives Decimal.
 */
using System.Data;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;

namespace IxvoLio.Abp.LowCode.DataModels.Resolvers
{
    public class FieldTypeToSqlDbTypeResolver : IFieldTypeToSqlDbTypeResolver, ITransientDependency
    {
        public Task<SqlDbType> Resolve(FieldType input)
        {
            // Every other FieldType falls through to NVarChar. The task is already complete on
            // return, since no work is awaited.
            return Task.FromResult(input switch
            {
                FieldType.Boolean => SqlDbType.Bit,
                FieldType.DateTime => SqlDbType.DateTime,
                FieldType.Decimal => SqlDbType.Decimal,
                _ => SqlDbType.NVarChar
            });
        }
    }
}
