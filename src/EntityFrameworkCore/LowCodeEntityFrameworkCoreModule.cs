/*
 * Registers LowCodeDbContext on SQLite with the configured connection string, and at startup
 * creates the database schema from the model.
 */
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace IxvoLio.Abp.LowCode.EntityFrameworkCore
{
    /// <summary>
    /// Stores the module on SQLite, with the connection string named
    /// LowCodeDbProperties.ConnectionStringName.
    /// </summary>
    [DependsOn(typeof(LowCodeDomainModule))]
    public class LowCodeEntityFrameworkCoreModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            var connectionString = context.Services.GetConfiguration()
                .GetConnectionString(LowCodeDbProperties.ConnectionStringName);
            context.Services.AddDbContext<LowCodeDbContext>(options => options.UseSqlite(connectionString));
        }

        public override async Task OnApplicationInitializationAsync(ApplicationInitializationContext context)
        {
            // AddDbContext registers the context per scope, so it is resolved from a scope that is
            // disposed after the call.
            using var scope = context.ServiceProvider.CreateScope();
            // Creates the database and its tables only when none exist; an existing database is
            // not altered.
            await scope.ServiceProvider.GetRequiredService<LowCodeDbContext>().Database.EnsureCreatedAsync();
        }
    }
}
