/*
 * Names the connection string, table prefix, schema and migrations history table for the low-code
 * store.
 */
namespace IxvoLio.Abp.LowCode
{
    public static class LowCodeDbProperties
    {
        public const string ConnectionStringName = "LowCodeService";

        public static string DbTablePrefix { get; set; } = "LowCode";

        public static string DbSchema { get; set; } = null;

        public static string MigrationsHistoryTable = "__LowCodeService_Migrations";
    }
}
