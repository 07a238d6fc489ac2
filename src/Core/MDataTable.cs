/*
 * Holds field-keyed tabular values: MDataTable takes its columns from Field objects, and NewRow
 * builds an MDataRow with one MDataCell per column and appends it to Rows. Rows read cells through
 * the indexer or Get and replace them through Set, with field names matched case-insensitively.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxvoLio.Abp.LowCode.Entities;

namespace IxvoLio.Abp.LowCode.Core
{
    public class MDataCell
    {
        /// <summary>
        /// RawValue is still null when this constructor runs, so DisplayValue starts as an empty
        /// string; the Field constructor leaves DisplayValue null.
        /// </summary>
        public MDataCell()
        {
            DisplayValue = StringValue;
        }

        public MDataCell(Field column)
        {
            Column = column;
        }

        public Field Column { get; }

        public object RawValue { get; set; }
        public string DisplayValue { get; set; }
        public string StringValue => RawValue != null ? RawValue.ToString() : string.Empty;
    }

    public class MDataRow
    {
        public Dictionary<string, MDataCell> CellList { get; } =
            new Dictionary<string, MDataCell>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Cells are created only for the columns that exist at this moment, so a column added to
        /// the table later has no cell in this row.
        /// </summary>
        public MDataRow(MDataTable table)
        {
            DataTable = table;
            foreach (var pair in DataTable.Columns)
            {
                CellList.Add(pair.Key, new MDataCell(pair.Value));
            }
        }

        public MDataTable DataTable { get; }

        /// <summary>
        /// Returns null for an unknown field, whereas Get throws KeyNotFoundException.
        /// </summary>
        public MDataCell this[string field] => !CellList.ContainsKey(field) ? null : CellList[field];

        public void Set(string field, object rawValue)
        {
            // Replaces the whole cell, so any DisplayValue set on the old cell is lost; a field
            // that is not a table column throws KeyNotFoundException from the Columns lookup.
            CellList[field] = new MDataCell(DataTable.Columns[field]) {RawValue = rawValue};
        }

        public MDataCell Get(string field)
        {
            return CellList[field];
        }
    }

    public class MDataTable
    {
        public List<MDataRow> Rows { get; set; } = new List<MDataRow>();
        public Dictionary<string, Field> Columns { get; set; } = new Dictionary<string, Field>(StringComparer.OrdinalIgnoreCase);

        public MDataTable()
        {
        }

        public MDataTable(IEnumerable<Field> fields)
        {
            foreach (var field in fields)
            {
                // A repeated code, compared ignoring case, makes Add throw ArgumentException.
                Columns.Add(field.Code, field);
            }
        }

        public MDataRow NewRow()
        {
            var row = new MDataRow(this);
            Rows.Add(row);
            return row;
        }

        /// <summary>
        /// Builds a new list on each access, but the dictionaries in it are the rows' own CellList
        /// instances.
        /// </summary>
        public List<Dictionary<string, MDataCell>> DataList => Rows.Select(p => p.CellList).ToList();
    }
}
