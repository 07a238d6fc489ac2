/*
 * Checks how MDataTable rows hold their cells: one cell for each column that exists at NewRow,
 * looked up by code without regard to case.
 */
using System.Collections.Generic;
using IxvoLio.Abp.LowCode.Core;
using IxvoLio.Abp.LowCode.Entities;
using Xunit;

namespace IxvoLio.Abp.LowCode.Tests
{
    public class MDataTableTests
    {
        [Fact]
        public void Rows_hold_a_cell_per_column_keyed_without_case()
        {
            var table = new MDataTable(new[] { new Field { Code = "Name" }, new Field { Code = "Age" } });
            var row = table.NewRow();
            // This column is added after the row was made, so the row has no cell for it.
            table.Columns.Add("Late", new Field { Code = "Late" });

            // The raw int 7 is stored as given. StringValue gives "7", and DataList keeps the int.
            row.Set("NAME", 7);

            Assert.Same(row, Assert.Single(table.Rows));
            Assert.Equal("7", row["name"].StringValue);
            Assert.Same(table.Columns["Name"], row.Get("Name").Column);
            // A cell that was never set reads as an empty string, not null.
            Assert.Equal(string.Empty, row["Age"].StringValue);
            // For a missing cell, the indexer returns null while Get throws.
            Assert.Null(row["Late"]);
            Assert.Throws<KeyNotFoundException>(() => row.Get("Late"));
            Assert.Throws<KeyNotFoundException>(() => row.Set("Other", 1));
            Assert.Equal(7, table.DataList[0]["Name"].RawValue);
        }
    }
}
