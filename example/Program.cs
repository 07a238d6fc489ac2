// The host's part: creates the ABP application on the module's EF Core layer over a SQLite file,
// saves a package and a table whose fields carry DataFormat rules, prints their calculation order,
// then builds the table's data table, inserts a row and prints it read back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using IxvoLio.Abp.LowCode;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.Enums;
using IxvoLio.Abp.LowCode.EntityFrameworkCore;
using IxvoLio.Abp.LowCode.Repositories;

// Deleting the file first gives every run an empty database; File.Delete does not throw when the
// file is absent.
const string file = "lowcode-example.db";
File.Delete(file);
// The connection string is keyed by the module's own connection string name, so the LowCode
// context opens this SQLite file; telemetry is switched off for the example.
var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
{
    ["ConnectionStrings:" + LowCodeDbProperties.ConnectionStringName] = "Data Source=" + file,
    ["Abp:Telemetry:IsEnabled"] = "false"
}).Build();

// ReplaceConfiguration makes the application's services read the in-memory configuration built
// above.
using var application = await AbpApplicationFactory.CreateAsync<LowCodeEntityFrameworkCoreModule>(
    options => options.Services.ReplaceConfiguration(configuration));
await application.InitializeAsync();

// Every field is a decimal of 18 digits with 2 after the point; a field given an expression gets
// one DataFormat rule whose ${Code} parts name the fields it is computed from.
Field NewField(string code, string expression = null) => new Field
{
    Code = code, Name = code, FieldType = (int)FieldType.Decimal, Size = 18, Scale = 2,
    DataRules = expression == null
        ? new List<DataRule>()
        : new List<DataRule> { new DataRule { DataRuleType = DataRuleType.DataFormat, Expression = expression } }
};

// Set in the first scope and read in the second, which resolves its own repositories.
Guid tableId;
using (var scope = application.ServiceProvider.CreateScope())
{
    var package = await scope.ServiceProvider.GetRequiredService<IPackageRepository>()
        .InsertAsync(new Package { Name = "Demo", NameSpace = "Demo" });
    // Fields are listed with dependants first: Total uses Amount and Tax, Tax uses Amount, and
    // Amount uses Price and Qty, so a calculation order must differ from this listing.
    var table = await scope.ServiceProvider.GetRequiredService<ITableRepository>().InsertAsync(new Table
    {
        Code = "Order", Name = "Order", PackageId = package.Id,
        Fields = new List<Field>
        {
            NewField("Total", "${Amount}+${Tax}"), NewField("Tax", "${Amount}*0.1"),
            NewField("Amount", "${Price}*${Qty}"), NewField("Price"), NewField("Qty")
        }
    });
    tableId = table.Id;
}

using (var scope = application.ServiceProvider.CreateScope())
{
    var fields = await scope.ServiceProvider.GetRequiredService<TableManager>().SortFieldsByCalculate(tableId);
    Console.WriteLine("Calculation order: " + string.Join(", ", fields.Select(x => x.Code)));

    var data = scope.ServiceProvider.GetRequiredService<IDataModelRepository>();
    await data.BuildTableAsync(tableId);
    // The values agree with the rules: 12.5 × 4 = 50, 50 × 0.1 = 5 and 50 + 5 = 55. No ID is
    // given, so the repository generates a GUID string and returns it.
    var id = await data.InsertAsync(tableId, new Dictionary<string, object>
        { ["Price"] = 12.5m, ["Qty"] = 4m, ["Amount"] = 50m, ["Tax"] = 5m, ["Total"] = 55m });
    // Reads the row back by that id, asking only for the listed columns.
    var row = await data.GetAsync(tableId, id.ToString(), new[] { "ID", "Price", "Qty", "Amount", "Tax", "Total" });
    Console.WriteLine("Row read back: " + string.Join(", ", row.Select(x => $"{x.Key}={x.Value}")));
}

await application.ShutdownAsync();
