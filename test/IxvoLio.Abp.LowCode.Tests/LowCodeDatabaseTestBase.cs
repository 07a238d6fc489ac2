/*
 * Gives each test its own ABP application, started from LowCodeEntityFrameworkCoreModule against a
 * SQLite file in the temp folder. xUnit calls InitializeAsync before each test and DisposeAsync
 * after it, because the class implements IAsyncLifetime. Get resolves every service from one scope
 * that lives for the whole test. SaveTableAsync uses that scope to store a package and a table
 * with its fields in a single step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.EntityFrameworkCore;
using IxvoLio.Abp.LowCode.Repositories;
using Xunit;

namespace IxvoLio.Abp.LowCode.Tests
{
    /// <summary>
    /// Starts the module as a host does, on a SQLite file of its own per test.
    /// </summary>
    public abstract class LowCodeDatabaseTestBase : IAsyncLifetime
    {
        /// <summary>
        /// A new Guid per instance gives each test its own database file, so tests running in
        /// parallel never share data.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), $"lowcode-test-{Guid.NewGuid():N}.db");
        private IAbpApplicationWithInternalServiceProvider _application;
        private IServiceScope _scope;

        public async Task InitializeAsync()
        {
            // In-memory settings point the module's named connection string at the temp file and
            // turn telemetry off.
            var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["ConnectionStrings:" + LowCodeDbProperties.ConnectionStringName] = "Data Source=" + _file,
                ["Abp:Telemetry:IsEnabled"] = "false"
            }).Build();
            // ReplaceConfiguration makes the module read the in-memory settings above.
            _application = await AbpApplicationFactory.CreateAsync<LowCodeEntityFrameworkCoreModule>(
                options => options.Services.ReplaceConfiguration(configuration));
            await _application.InitializeAsync();
            // The scope can only be made after InitializeAsync, once the service provider is
            // ready.
            _scope = _application.ServiceProvider.CreateScope();
        }

        public async Task DisposeAsync()
        {
            // Teardown runs in reverse order of setup: the scope first, then the application.
            _scope.Dispose();
            await _application.ShutdownAsync();
            _application.Dispose();
            // Pooled connections may keep the database file open, so the pools are cleared before
            // the file is deleted.
            SqliteConnection.ClearAllPools();
            File.Delete(_file);
        }

        protected T Get<T>() => _scope.ServiceProvider.GetRequiredService<T>();

        /// <summary>
        /// A service from a scope of its own, so that it reads what was saved, not what is tracked.
        /// </summary>
        protected T GetFresh<T>() => _application.ServiceProvider.CreateScope().ServiceProvider.GetRequiredService<T>();

        /// <summary>
        /// The namespace is used as both the name and the NameSpace of the new package. The code is
        /// used as both the code and the name of the table, which is linked to that package.
        /// </summary>
        protected async Task<Table> SaveTableAsync(string nameSpace, string code, params Field[] fields)
        {
            // The package is inserted first, because the table needs its Id.
            var package = await Get<IPackageRepository>().InsertAsync(new Package { Name = nameSpace, NameSpace = nameSpace });
            return await Get<ITableRepository>().InsertAsync(new Table
                { Code = code, Name = code, PackageId = package.Id, Fields = new List<Field>(fields) });
        }
    }
}
