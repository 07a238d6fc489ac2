/*
 * Checks, for each of four field types, the SQL column type that FieldTypeToSqlDbTypeResolver
 * returns.
 */
using System.Data;
using System.Threading.Tasks;
using IxvoLio.Abp.LowCode.Enums;
using IxvoLio.Abp.LowCode.Resolvers;
using Xunit;

namespace IxvoLio.Abp.LowCode.Tests
{
    public class FieldTypeToSqlDbTypeResolverTests
    {
        [Theory]
        [InlineData(FieldType.Bool, SqlDbType.Bit)]
        [InlineData(FieldType.Number, SqlDbType.NVarChar)]
        [InlineData(FieldType.Date, SqlDbType.DateTime)]
        [InlineData(FieldType.Decimal, SqlDbType.Decimal)]
        public async Task Maps_field_types_to_column_types(FieldType input, SqlDbType expected)
        {
            // Resolve is asynchronous, so the result is awaited before it is compared.
            Assert.Equal(expected, await new FieldTypeToSqlDbTypeResolver().Resolve(input));
        }
    }
}
