/*
 * Runs the repositories and TableManager against a real SQLite database through
 * LowCodeDatabaseTestBase. Each test writes through the shared scope with Get. It then reads
 * through GetFresh, so results come from the database and not from tracked entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.Enums;
using IxvoLio.Abp.LowCode.Repositories;
using Xunit;

namespace IxvoLio.Abp.LowCode.Tests
{
    public class RepositoryTests : LowCodeDatabaseTestBase
    {
        [Fact]
        public async Task TableManager_sorts_the_saved_fields_of_a_table()
        {
            // The fields are saved with Total first, even though it uses Price and Qty. Qty in
            // turn uses Price, so the only valid order is Price, Qty, Total.
            var table = await SaveTableAsync("Demo", "Order", TableManagerTests.NewField("Total", "${Price}*${Qty}"),
                TableManagerTests.NewField("Price"), TableManagerTests.NewField("Qty", "${Price}"));

            var fields = await GetFresh<TableManager>().SortFieldsByCalculate(table.Id);

            Assert.Equal(new[] { "Price", "Qty", "Total" }, fields.Select(x => x.Code));
            // An id with no saved table raises EntityNotFoundException instead of returning an
            // empty list.
            await Assert.ThrowsAsync<EntityNotFoundException>(() => GetFresh<TableManager>().SortFieldsByCalculate(Guid.NewGuid()));
        }

        [Fact]
        public async Task Table_repository_reads_names_columns_and_publishes()
        {
            var table = await SaveTableAsync("Demo", "Order",
                new Field { Code = "B", Name = "B", SortIndex = 2, Published = true },
                new Field { Code = "A", Name = "A", SortIndex = 1 },
                new Field { Code = "V", Name = "V", Virtually = true });
            var repository = GetFresh<ITableRepository>();

            // The overload that takes only the id leaves out the virtual field V. Order() is
            // applied because the order of the result is not what is checked here.
            Assert.Equal(new[] { "A", "B" }, (await repository.GetWithFieldsAsync(table.Id)).Fields.Select(x => x.Code).Order());
            // Passing null as the second argument returns all three fields, V included.
            Assert.Equal(3, (await repository.GetWithFieldsAsync(table.Id, null)).Fields.Count);
            // With true as the third argument, only B is returned, since it is the only published
            // field.
            Assert.Equal("B", Assert.Single((await repository.GetWithFieldsAsync(table.Id, null, true)).Fields).Code);
            // Existence is keyed by package id and table code, so a random package id finds
            // nothing.
            Assert.True(await repository.ExistAsync(table.PackageId, "Order"));
            Assert.False(await repository.ExistAsync(Guid.NewGuid(), "Order"));
            // The built name joins the package namespace and the table code with an underscore:
            // "Demo" and "Order" give "Demo_Order".
            Assert.Equal("Demo_Order", await repository.GetBuildTableNameAsync(table.Id));
            // The extend fields from LowCodeConsts come first, then the table's own fields in
            // SortIndex order: A (1) before B (2). V is left out.
            Assert.Equal(LowCodeConsts.ExtendFields.Select(x => x.Code).Concat(new[] { "A", "B" }),
                (await repository.GetAllFieldsAsync(table.Id)).Select(x => x.Code));
            // FindAsync matches on namespace plus code. An unknown namespace gives null.
            Assert.Equal(table.Id, (await repository.FindAsync("Demo", "Order")).Id);
            Assert.Null(await repository.FindAsync("Other", "Order"));

            await repository.PublishAsync(table.Id);
            // The test database holds this one table, so SingleAsync reads it back, with its
            // fields loaded by Include.
            var published = await (await GetFresh<ITableRepository>().GetNoTrackingQueryableAsync())
                .Include(x => x.Fields).SingleAsync();
            Assert.True(published.Published);
            Assert.All(published.Fields, x => Assert.True(x.Published));
        }

        [Fact]
        public async Task Field_repository_lists_checks_and_publishes_a_tables_fields()
        {
            var table = await SaveTableAsync("Demo", "Order",
                new Field { Code = "B", Name = "B", SortIndex = 2 }, new Field { Code = "A", Name = "A", SortIndex = 1 });
            var repository = GetFresh<IFieldRepository>();

            // The list follows SortIndex, so A comes first although B was saved first.
            Assert.Equal(new[] { "A", "B" }, (await repository.GetListAsync(table.Id)).Select(x => x.Code));
            Assert.True(await repository.ExistAsync(table.Id, "A"));
            Assert.False(await repository.ExistAsync(table.Id, "C"));
            // The count returned is the number of fields published: both of them.
            Assert.Equal(2, await repository.PublishByTableAsync(table.Id));
            Assert.All(await GetFresh<IFieldRepository>().GetListAsync(table.Id), x => Assert.True(x.Published));
        }

        [Fact]
        public async Task Package_and_group_repositories_find_packages()
        {
            var group = await Get<IPackageGroupRepository>().InsertAsync(new PackageGroup { Name = "G" });
            await Get<IPackageRepository>().InsertAsync(new Package { Name = "P", NameSpace = "Demo", GroupId = group.Id });

            Assert.True(await GetFresh<IPackageRepository>().ExistAsync("Demo"));
            Assert.False(await GetFresh<IPackageRepository>().ExistAsync("Other"));
            // PackageGroupAsync loads the group together with its Packages.
            Assert.Equal("Demo", Assert.Single((await GetFresh<IPackageGroupRepository>().PackageGroupAsync(group.Id)).Packages).NameSpace);
        }

        [Fact]
        public async Task Design_repository_keeps_versions_of_a_code()
        {
            // No Table row is saved for this id; designs are stored by TableId alone in this test.
            var tableId = Guid.NewGuid();
            var repository = Get<IDesignRepository>();
            // With no designs for the code, the last version is 0.
            Assert.Equal(0, await repository.GetLastVersionAsync(tableId, "form"));
            foreach (var version in new[] { 1, 2 })
            {
                // Both versions are saved with IsLatest set to true.
                await repository.InsertAsync(new Design { TableId = tableId, Code = "form", Version = version, IsLatest = true });
            }

            Assert.True(await repository.ExistAsync(tableId, "form"));
            Assert.False(await repository.ExistAsync(tableId, "other"));
            Assert.Equal(2, await repository.GetLastVersionAsync(tableId, "form"));
            // The return value counts the rows changed: both versions.
            Assert.Equal(2, await repository.UpdateIsLatestFalseAsync(tableId, "form"));
            await repository.DeleteAsync(tableId, "form", 2);
            // After version 2 is deleted, the highest version left is 1.
            var left = await GetFresh<IDesignRepository>().GetLastVersionAsync(tableId, "form");
            Assert.Equal(1, left);
        }

        [Fact]
        public async Task Apply_repositories_load_the_tree_and_its_rules()
        {
            // The same rule list is attached at every level of the tree, so each level's rules can
            // be checked.
            var rules = new List<VerifyRule> { new VerifyRule { VerifyValue = "1", Tip = "tip" } };
            var field = new ApplyField { FieldId = Guid.NewGuid(), Rules = rules };
            var fieldGroup = new ApplyFieldGroup { Name = "FG", Rules = rules, ApplyFields = new List<ApplyField> { field } };
            var applyTable = new ApplyTable { TableId = Guid.NewGuid(), Rules = rules, ApplyFieldGroups = new List<ApplyFieldGroup> { fieldGroup } };
            var tableGroup = new ApplyTableGroup { Name = "TG", Rules = rules, ApplyTables = new List<ApplyTable> { applyTable } };
            var apply = await Get<IApplyRepository>().InsertAsync(new Apply
                { ProviderName = "P", ApplyTableGroups = new List<ApplyTableGroup> { tableGroup } });

            // ApplyAsync loads the whole tree, from table groups down to fields and their rules.
            var loaded = await GetFresh<IApplyRepository>().ApplyAsync(apply.Id);
            var loadedField = loaded.ApplyTableGroups.Single().ApplyTables.Single().ApplyFieldGroups.Single().ApplyFields.Single();
            Assert.Equal("tip", loadedField.Rules.Single().Tip);
            Assert.Single((await GetFresh<IApplyTableGroupRepository>().ApplyTableGroupAsync(tableGroup.Id)).ApplyTables);
            // Ids that match nothing are skipped, so only the saved group comes back.
            Assert.Single(await GetFresh<IApplyTableGroupRepository>().ApplyTableGroupListAsync(new[] { tableGroup.Id, Guid.NewGuid() }));
            Assert.Single((await GetFresh<IApplyTableRepository>().ApplyTableAsync(applyTable.Id)).ApplyFieldGroups);
            Assert.Single((await GetFresh<IApplyFieldGroupRepository>().ApplyFieldGroupAsync(fieldGroup.Id)).ApplyFields);

            // The query must carry ApplyTableGroups, because it is read from the single result
            // below.
            var query = await GetFresh<IApplyRepository>().QueryPropertyAsync(x => x.ApplyTableGroups, x => x.ProviderName == "P");
            Assert.Single((await query.SingleAsync()).ApplyTableGroups);
            // Every saved apply table has a random TableId, so the Guid.Empty filter matches none.
            Assert.Empty(await GetFresh<IApplyTableRepository>().QueryPropertyAsync(x => x.ApplyFieldGroups, x => x.TableId == Guid.Empty));
            Assert.Single(await GetFresh<IApplyFieldRepository>().QueryAsync<ApplyField>(x => x.FieldId == field.FieldId));
        }
    }
}
