/*
 * Exercises IDataModelRepository against a table built from field definitions. The tests cover
 * building and rebuilding columns, inserting and reading, filtering and paging, aggregates,
 * updates and deletes, merging, importing, uniqueness and batch inserts. Each test first runs
 * BuildAsync, which uses each row's Name as its ID, so rows are addressed as a, b and so on. The
 * assertions also show that field codes match regardless of case, that virtual fields get no
 * column, and that built tables carry ID, PARENTID and OWNER columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.Enums;
using IxvoLio.Abp.LowCode.Repositories;
using Xunit;

namespace IxvoLio.Abp.LowCode.Tests
{
    public class DataModelRepositoryTests : LowCodeDatabaseTestBase
    {
        private IDataModelRepository Data => Get<IDataModelRepository>();

        /// <summary>
        /// Defines Name and Amount as real fields and Note as virtual, builds the table, then
        /// inserts each tuple with its Name also as the ID.
        /// </summary>
        private async Task<Guid> BuildAsync(params (string Name, decimal Amount)[] rows)
        {
            var table = await SaveTableAsync("Shop", "Item",
                new Field { Code = "Name", Name = "Name", FieldType = (int)FieldType.SingleText, Size = 50 },
                new Field { Code = "Amount", Name = "Amount", FieldType = (int)FieldType.Decimal, Size = 18, Scale = 2 },
                new Field { Code = "Note", Name = "Note", Virtually = true });
            await Data.BuildTableAsync(table.Id);
            foreach (var row in rows)
            {
                await Data.InsertAsync(table.Id, new Dictionary<string, object> { ["ID"] = row.Name, ["Name"] = row.Name, ["Amount"] = row.Amount });
            }

            return table.Id;
        }

        /// <summary>
        /// Amount may be any object; tests pass new object() to make that one row fail while the
        /// others go through.
        /// </summary>
        private static Dictionary<string, object> Row(string id, object amount) =>
            new Dictionary<string, object> { ["ID"] = id, ["Amount"] = amount };

        /// <summary>
        /// With isConst false the value names another field to compare with, as the ID-equals-Name
        /// filter shows.
        /// </summary>
        private static FilterField Is(string name, Operation operation, object value, bool isConst = true) =>
            new FilterField { Name = name, Operation = operation, Value = value, IsConst = isConst };

        /// <summary>
        /// Orders by Name so the returned names have a fixed order to compare.
        /// </summary>
        private async Task<string[]> NamesAsync(Guid tableId, FilterGroup query) =>
            (await Data.GetListAsync(tableId, new Filter { Query = query, Orders = { new FieldOrder { Name = "Name" } } }))
            .Select(x => (string)x["Name"]).ToArray();

        [Fact]
        public async Task Builds_the_table_then_inserts_and_reads_rows()
        {
            var tableId = await BuildAsync();

            // The keys differ in case from the field codes, Note is virtual and Other is no field.
            // The insert keeps only name and AMOUNT and, given no ID, returns a new Guid as a
            // string.
            var id = (string)await Data.InsertAsync(tableId, new Dictionary<string, object> { ["name"] = "pen", ["AMOUNT"] = 2.5m, ["Note"] = "x", ["Other"] = 1 });

            Assert.True(Guid.TryParse(id, out _));
            var row = await Data.GetAsync(tableId, id);
            Assert.Equal("pen", row["Name"]);
            Assert.Equal(2.5, Convert.ToDouble(row["Amount"]));
            Assert.False(row.ContainsKey("Note"));
            // Asking for name returns just that column, keyed by the field's code Name.
            Assert.Equal(new[] { "Name" }, (await Data.GetAsync(tableId, id, new[] { "name" })).Keys);
            Assert.Null(await Data.GetAsync(tableId, "none"));
            // Requesting the virtual field throws, since it has no column.
            await Assert.ThrowsAsync<UserFriendlyException>(() => Data.GetAsync(tableId, id, new[] { "Note" }));

            // A field added later becomes a column when the table is built again.
            await Get<IFieldRepository>().InsertAsync(new Field { Code = "Color", Name = "Color", TableId = tableId });
            // Building again adds the new Color column while keeping the existing row, which the
            // update then finds.
            await Data.BuildTableAsync(tableId);
            await Data.UpdateAsync(tableId, id, new Dictionary<string, object> { ["Color"] = "red" });
            Assert.Equal("red", (await Data.GetAsync(tableId, id))["Color"]);
        }

        [Fact]
        public async Task Filters_orders_and_pages_rows()
        {
            var tableId = await BuildAsync(("a", 10), ("b", 20), ("c", 30), ("d", 40));

            // Fields join with And by default: above 10 and at most 30 leaves 20 and 30, which are
            // rows b and c.
            Assert.Equal(new[] { "b", "c" }, await NamesAsync(tableId, new FilterGroup
                { Fields = { Is("Amount", Operation.GreaterThan, 10), Is("Amount", Operation.LessThanOrEqual, 30) } }));
            // With Or, below 20 gives a and at least 40 gives d.
            Assert.Equal(new[] { "a", "d" }, await NamesAsync(tableId, new FilterGroup
                { Conjunction = Conjunction.Or, Fields = { Is("Amount", Operation.LessThan, 20), Is("Amount", Operation.GreaterThanOrEqual, 40) } }));
            // The IsNot group drops d, and e matches no row; Name not a drops a, leaving b and c.
            Assert.Equal(new[] { "b", "c" }, await NamesAsync(tableId, new FilterGroup
            {
                Fields = { Is("Name", Operation.NotEqual, "a") },
                Groups = { new FilterGroup { IsNot = true, Fields = { Is("Name", Operation.In, new[] { "d", "e" }) } } }
            }));
            Assert.Equal(new[] { "a", "c" }, await NamesAsync(tableId, new FilterGroup
                { Conjunction = Conjunction.Or, Fields = { Is("Name", Operation.Contains, "c"), Is("Name", Operation.Equal, "a") } }));
            // Every ID equals its Name and no row has a PARENTID, so all four match.
            Assert.Equal(new[] { "a", "b", "c", "d" }, await NamesAsync(tableId, new FilterGroup
                { Fields = { Is("ID", Operation.Equal, "Name", false), Is("PARENTID", Operation.IsNull, null) } }));

            // Amounts descending give d, c, b, a; skipping 1 and taking 2 returns c and b, so the
            // numbers are a skip count then a page size.
            var page = await Data.GetPagedListAsync(tableId, new Filter
                { Fields = new[] { "Name" }, Orders = { new FieldOrder { Name = "Amount", Order = OrderType.Desc } } }, 1, 2);
            Assert.Equal(new[] { "c", "b" }, page.Select(x => (string)x["Name"]));

            // A filter field given by a FieldId that belongs to no field of the table makes the
            // query throw.
            var unknown = new FilterGroup { Fields = { new FilterField { FieldId = Guid.NewGuid(), Operation = Operation.Equal } } };
            await Assert.ThrowsAsync<UserFriendlyException>(() => Data.GetListAsync(tableId, new Filter { Query = unknown }));
        }

        [Fact]
        public async Task Counts_and_aggregates_a_field()
        {
            var tableId = await BuildAsync(("a", 10), ("b", 20), ("c", 60));
            // Amount below 50 keeps 10 and 20, giving count 2 and average 15, while min 10, max 60
            // and sum 90 use all three rows.
            var filter = new Filter { Query = new FilterGroup { Fields = { Is("Amount", Operation.LessThan, 50) } } };

            Assert.Equal(3, await Data.GetCountAsync(tableId));
            Assert.Equal(2, await Data.GetCountAsync(tableId, filter));
            Assert.Equal(15, Convert.ToDouble(await Data.GetAverageAsync(tableId, "Amount", filter)));
            Assert.Equal(10, Convert.ToDouble(await Data.GetMinAsync(tableId, "Amount")));
            Assert.Equal(60, Convert.ToDouble(await Data.GetMaxAsync(tableId, "Amount")));
            Assert.Equal(90, Convert.ToDouble(await Data.GetSumAsync(tableId, "Amount")));
            Assert.Equal(2, (await Data.GetDataTableAsync(tableId, filter)).Rows.Count);
        }

        [Fact]
        public async Task Updates_and_deletes_rows()
        {
            var tableId = await BuildAsync(("a", 10), ("b", 20), ("c", 30));
            // A child of a with no Amount, so it matches no Amount filter later.
            await Data.InsertAsync(tableId, new Dictionary<string, object> { ["ID"] = "child", ["PARENTID"] = "a" });

            Assert.Equal(1, await Data.UpdateAsync(tableId, "a", new Dictionary<string, object> { ["Amount"] = 11 }));
            // Only the ids actually updated come back: none has no row, and c's object amount
            // fails without throwing.
            Assert.Equal(new object[] { "b" }, await Data.UpdateManyAsync(tableId, new[] { Row("b", 21), Row("none", 1), Row("c", new object()) }));
            var above = new Filter { Query = new FilterGroup { Fields = { Is("Amount", Operation.GreaterThan, 20) } } };
            // After the updates a is 11, b is 21, c is 30 and the child has no amount, so above 20
            // matches b and c.
            Assert.Equal(2, await Data.UpdateByFilterAsync(tableId, new Dictionary<string, object> { ["Name"] = "big" }, above));
            // Amount above 0 leaves out the child; ordering by ID gives a, b, c.
            Assert.Equal(new[] { "a", "big", "big" }, (await Data.GetListAsync(tableId, new Filter { Query = new FilterGroup { Fields = { Is("Amount", Operation.GreaterThan, 0) } }, Orders = { new FieldOrder { Name = "ID" } } })).Select(x => (string)x["Name"]));

            Assert.Equal(1, await Data.DeleteByParentIdAsync(tableId, "a"));
            Assert.Equal(1, await Data.DeleteAsync(tableId, "a"));
            Assert.Equal(2, await Data.DeleteByFilterAsync(tableId, above));
            Assert.Equal(0, await Data.GetCountAsync(tableId));
        }

        [Fact]
        public async Task Merges_insert_overwrite_skip_or_fail()
        {
            var tableId = await BuildAsync(("a", 10));

            // a exists and is overwritten, b is new, and c's object amount fails; each record gets
            // its own status.
            var results = await Data.MergeManyAsync(tableId, new[] { Row("a", 11), Row("b", 20), Row("c", new object()) });
            // With Skip, the existing a keeps 11, as checked below.
            var skipped = await Data.MergeAsync(tableId, Row("a", 99), ImportRepeat.Skip);

            Assert.Equal(new[] { DataMergeStatus.Updated, DataMergeStatus.Inserted, DataMergeStatus.Failed }, results.Select(x => x.Status));
            Assert.Equal("b", results[1].Data);
            Assert.NotEmpty(results[2].Message);
            Assert.Equal(DataMergeStatus.Skipped, skipped.Status);
            Assert.Equal(11, Convert.ToDouble((await Data.GetAsync(tableId, "a"))["Amount"]));
            Assert.Equal(2, await Data.GetCountAsync(tableId));
        }

        [Fact]
        public async Task Import_sets_the_owner_and_returns_the_failed_rows()
        {
            var tableId = await BuildAsync();
            var dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("User");
            // An object column lets row b carry a value that Amount cannot take.
            dt.Columns.Add("Amount", typeof(object));
            dt.Rows.Add("a", "alice", 1);
            dt.Rows.Add("b", "bob", new object());

            // The User column's value is written to OWNER; failing rows come back as a DataTable
            // while good rows are kept.
            var failed = await Data.ImportAsync(tableId, dt, "User");

            Assert.Equal("b", Assert.Single(failed.Rows.Cast<DataRow>())["ID"]);
            Assert.Equal("alice", (await Data.GetAsync(tableId, "a"))["OWNER"]);
            Assert.Equal(1, await Data.GetCountAsync(tableId));
        }

        [Fact]
        public async Task Verifies_a_value_is_unique_but_for_one_row()
        {
            var tableId = await BuildAsync(("a", 10));

            // The arguments are table, field, value and a row id to ignore: a is taken, a ignoring
            // itself is unique, and z is free.
            Assert.False(await Data.VerifyUniqueAsync(tableId, "name", "a", null));
            Assert.True(await Data.VerifyUniqueAsync(tableId, "Name", "a", "a"));
            Assert.True(await Data.VerifyUniqueAsync(tableId, "Name", "z", null));
        }

        [Fact]
        public async Task InsertAll_keeps_all_rows_or_none_and_InsertMany_skips_a_failing_row()
        {
            var tableId = await BuildAsync(("a", 10));

            // b comes before the duplicate a, yet the count stays 1, so the failed batch keeps
            // none of its rows.
            await Assert.ThrowsAnyAsync<Exception>(() => Data.InsertAllAsync(tableId, new[] { Row("b", 1), Row("a", 2) }));
            Assert.Equal(1, await Data.GetCountAsync(tableId));
            Assert.Equal(2, await Data.InsertAllAsync(tableId, new[] { Row("b", 1), Row("c", 2) }));
            // InsertMany returns the IDs it inserted: d goes in and the duplicate a is skipped
            // without throwing, leaving a, b, c and d.
            Assert.Equal(new object[] { "d" }, await Data.InsertManyAsync(tableId, new[] { Row("d", 1), Row("a", 2) }));
            Assert.Equal(4, await Data.GetCountAsync(tableId));
        }
    }
}
