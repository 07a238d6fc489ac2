/*
 * Reads and writes the rows of a defined table in the SQL table generated for it, running SQLite
 * SQL through Dapper on the LowCode context's connection. Each public method first loads a
 * DataTableDefinition from ITableRepository, then lets that nested class build the statement:
 * every name is a quoted column code looked up in the definition, and every value is bound as @p0,
 * @p1 and so on in one DynamicParameters per statement, with a Filter turned into a nested WHERE
 * clause. The batch methods differ mainly in how failures are handled: one transaction, skipped
 * rows, or a status per row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Volo.Abp;
using Volo.Abp.DependencyInjection;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.Enums;
using IxvoLio.Abp.LowCode.Repositories;
using IxvoLio.Abp.LowCode.Resolvers;

namespace IxvoLio.Abp.LowCode.EntityFrameworkCore
{
    /// <summary>
    /// The rows of a defined table, in the data table generated for it. Column names come only
    /// from the table's columns; every value goes in as a parameter.
    /// </summary>
    public class DataModelRepository : IDataModelRepository, ITransientDependency
    {
        /// <summary>
        /// Key column of every generated table. Where a field's code is compared with == it must be
        /// exactly ID; lookups by name through Find ignore case.
        /// </summary>
        private const string IdColumn = "ID";
        /// <summary>
        /// Column that DeleteByParentIdAsync matches to remove the rows with a given parent id.
        /// </summary>
        private const string ParentIdColumn = "PARENTID";
        /// <summary>
        /// Column that ImportAsync fills from the user name column of each imported row.
        /// </summary>
        private const string OwnerColumn = "OWNER";

        private readonly LowCodeDbContext _dbContext;
        private readonly ITableRepository _tableRepository;
        /// <summary>
        /// Maps a field's FieldType to the type name written into column definitions.
        /// </summary>
        private readonly IFieldTypeToSqlDbTypeResolver _fieldTypeToSqlDbTypeResolver;

        public DataModelRepository(LowCodeDbContext dbContext, ITableRepository tableRepository,
            IFieldTypeToSqlDbTypeResolver fieldTypeToSqlDbTypeResolver)
        {
            _dbContext = dbContext;
            _tableRepository = tableRepository;
            _fieldTypeToSqlDbTypeResolver = fieldTypeToSqlDbTypeResolver;
        }

        /// <summary>
        /// The context's own connection, shared with EF Core. Dapper opens it for a call when it is
        /// closed and closes it afterwards, which is why InsertAllAsync opens it itself to hold one
        /// transaction across inserts.
        /// </summary>
        private DbConnection Connection => _dbContext.Database.GetDbConnection();

        /// <summary>
        /// Creates the data table when SQLite reports no columns for its build name, otherwise adds
        /// each column whose code is not there yet, names compared ignoring case. Existing columns
        /// are never dropped or changed, so a field whose type or size changes keeps its old column
        /// definition.
        /// </summary>
        public async Task BuildTableAsync(Guid tableId, CancellationToken cancellationToken = default)
        {
            var table = await GetTableAsync(tableId, cancellationToken);
            var existing = (await Connection.QueryAsync<string>(new CommandDefinition(
                "SELECT name FROM pragma_table_info(@name)", new { name = table.BuildName },
                cancellationToken: cancellationToken))).ToList();
            if (existing.Count == 0)
            {
                var columns = new List<string>();
                foreach (var column in table.Columns)
                {
                    columns.Add(await GetColumnDefinitionAsync(column));
                }

                // Example: a Price field with Size 18 and Scale 2 adds "Price", the resolver's
                // type name upper-cased, then (18,2) to the column list.
                await ExecuteAsync($"CREATE TABLE {table.Name} ({string.Join(", ", columns)})", null, cancellationToken);
                return;
            }

            foreach (var column in table.Columns.Where(x => !existing.Contains(x.Code, StringComparer.OrdinalIgnoreCase)))
            {
                await ExecuteAsync($"ALTER TABLE {table.Name} ADD COLUMN {await GetColumnDefinitionAsync(column)}", null,
                    cancellationToken);
            }
        }

        /// <summary>
        /// Returns the ID the row was stored under: the one in data, or a new GUID string when data
        /// has none.
        /// </summary>
        public async Task<object> InsertAsync(Guid tableId, Dictionary<string, object> data,
            CancellationToken cancellationToken = default)
        {
            return await InsertAsync(await GetTableAsync(tableId, cancellationToken), data, null, cancellationToken);
        }

        /// <summary>
        /// All rows go in through one transaction on a connection held open for the whole loop; an
        /// exception from any insert skips CommitAsync, and disposing the uncommitted transaction
        /// rolls every row back before the exception leaves. The result is the input count, not a
        /// count read from the database.
        /// </summary>
        public async Task<int> InsertAllAsync(Guid tableId, ICollection<Dictionary<string, object>> list,
            CancellationToken cancellationToken = default)
        {
            var table = await GetTableAsync(tableId, cancellationToken);
            await _dbContext.Database.OpenConnectionAsync(cancellationToken);
            try
            {
                await using var transaction = await Connection.BeginTransactionAsync(cancellationToken);
                foreach (var data in list)
                {
                    await InsertAsync(table, data, transaction, cancellationToken);
                }

                await transaction.CommitAsync(cancellationToken);
                return list.Count;
            }
            finally
            {
                await _dbContext.Database.CloseConnectionAsync();
            }
        }

        /// <summary>
        /// Each row is inserted on its own; a row that throws is left out, so the returned IDs
        /// cover only the rows that went in and need not line up by position with the input.
        /// </summary>
        public async Task<List<object>> InsertManyAsync(Guid tableId, ICollection<Dictionary<string, object>> list,
            CancellationToken cancellationToken = default)
        {
            var table = await GetTableAsync(tableId, cancellationToken);
            var ids = new List<object>();
            foreach (var data in list)
            {
                try
                {
                    ids.Add(await InsertAsync(table, data, null, cancellationToken));
                }
                catch (Exception)
                {
                    // The row is skipped; the others go on.
                }
            }

            return ids;
        }

        /// <summary>
        /// Returns the number of rows changed; the row is picked by the id argument, and an ID
        /// entry in data is never written because UpdateAsync leaves the ID column out of SET.
        /// </summary>
        public async Task<int> UpdateAsync(Guid tableId, string id, Dictionary<string, object> data,
            CancellationToken cancellationToken = default)
        {
            return await UpdateAsync(await GetTableAsync(tableId, cancellationToken), data, ById(id), cancellationToken);
        }

        /// <summary>
        /// Each dictionary names its own row through its ID entry. Without one, GetId gives null
        /// and the filter becomes ID = NULL, which SQL never matches, so nothing is updated and no
        /// ID is listed; only IDs of rows that changed are returned.
        /// </summary>
        public async Task<List<object>> UpdateManyAsync(Guid tableId, ICollection<Dictionary<string, object>> list,
            CancellationToken cancellationToken = default)
        {
            var table = await GetTableAsync(tableId, cancellationToken);
            var ids = new List<object>();
            foreach (var data in list)
            {
                try
                {
                    var id = GetId(table, data);
                    if (await UpdateAsync(table, data, ById(id), cancellationToken) > 0)
                    {
                        ids.Add(id);
                    }
                }
                catch (Exception)
                {
                    // The row is skipped; the others go on.
                }
            }

            return ids;
        }

        /// <summary>
        /// A null filter, or one without Query, gives no WHERE clause and updates every row.
        /// </summary>
        public async Task<int> UpdateByFilterAsync(Guid tableId, Dictionary<string, object> data, Filter filter = null,
            CancellationToken cancellationToken = default)
        {
            return await UpdateAsync(await GetTableAsync(tableId, cancellationToken), data, filter, cancellationToken);
        }

        /// <summary>
        /// Any repeat mode other than Skip updates an existing row; the private MergeAsync decides.
        /// </summary>
        public async Task<DataMergeResult> MergeAsync(Guid tableId, Dictionary<string, object> data,
            ImportRepeat repeat = ImportRepeat.WriteAppend, CancellationToken cancellationToken = default)
        {
            return await MergeAsync(await GetTableAsync(tableId, cancellationToken), data, repeat, cancellationToken);
        }

        /// <summary>
        /// Failures do not stop the loop: the private MergeAsync turns each exception into a Failed
        /// result at that row's position.
        /// </summary>
        public async Task<List<DataMergeResult>> MergeManyAsync(Guid tableId, ICollection<Dictionary<string, object>> list,
            ImportRepeat repeat = ImportRepeat.WriteAppend, CancellationToken cancellationToken = default)
        {
            var table = await GetTableAsync(tableId, cancellationToken);
            var results = new List<DataMergeResult>();
            foreach (var data in list)
            {
                results.Add(await MergeAsync(table, data, repeat, cancellationToken));
            }

            return results;
        }

        public async Task<int> DeleteAsync(Guid tableId, string id, CancellationToken cancellationToken = default)
        {
            return await DeleteByFilterAsync(tableId, ById(id), cancellationToken);
        }

        public async Task<int> DeleteByParentIdAsync(Guid tableId, string parentId,
            CancellationToken cancellationToken = default)
        {
            return await DeleteByFilterAsync(tableId, WhereEquals(ParentIdColumn, parentId), cancellationToken);
        }

        /// <summary>
        /// A null filter, or one without Query, deletes every row of the table.
        /// </summary>
        public async Task<int> DeleteByFilterAsync(Guid tableId, Filter filter = null,
            CancellationToken cancellationToken = default)
        {
            var table = await GetTableAsync(tableId, cancellationToken);
            var parameters = new DynamicParameters();
            return await ExecuteAsync($"DELETE FROM {table.Name}{table.Where(filter, parameters)}", parameters,
                cancellationToken);
        }

        /// <summary>
        /// True when no row holds data in fieldCode; excludeData, when given, leaves the row with
        /// that ID out of the count. A fieldCode that is not a column throws the unknown-field
        /// exception from Column.
        /// </summary>
        public async Task<bool> VerifyUniqueAsync(Guid tableId, string fieldCode, string data, string excludeData,
            CancellationToken cancellationToken = default)
        {
            var filter = WhereEquals(fieldCode, data);
            if (excludeData != null)
            {
                // Added to the same group as the equality test built by WhereEquals.
                filter.Query.Fields.Add(new FilterField
                    { Name = IdColumn, Operation = Operation.NotEqual, IsConst = true, Value = excludeData });
            }

            return await GetCountAsync(tableId, filter, cancellationToken) == 0;
        }

        /// <summary>
        /// Null fields selects every column; the result is null when no row has the ID.
        /// </summary>
        public async Task<IDictionary<string, object>> GetAsync(Guid tableId, string id, IEnumerable<string> fields = null,
            CancellationToken cancellationToken = default)
        {
            var filter = ById(id);
            filter.Fields = fields?.ToArray();
            return (await GetListAsync(tableId, filter, cancellationToken)).FirstOrDefault();
        }

        public async Task<IEnumerable<IDictionary<string, object>>> GetListAsync(Guid tableId, Filter filter = null,
            CancellationToken cancellationToken = default)
        {
            var table = await GetTableAsync(tableId, cancellationToken);
            var parameters = new DynamicParameters();
            return await QueryAsync(table.Select(filter, parameters), parameters, cancellationToken);
        }

        /// <summary>
        /// DataTable.Load reads the whole result, so the rows stay usable after the reader is
        /// disposed.
        /// </summary>
        public async Task<DataTable> GetDataTableAsync(Guid tableId, Filter filter = null,
            CancellationToken cancellationToken = default)
        {
            var table = await GetTableAsync(tableId, cancellationToken);
            var parameters = new DynamicParameters();
            using var reader = await Connection.ExecuteReaderAsync(
                new CommandDefinition(table.Select(filter, parameters), parameters, cancellationToken: cancellationToken));
            var dataTable = new DataTable();
            dataTable.Load(reader);
            return dataTable;
        }

        /// <summary>
        /// COUNT(*) over the filtered rows; Convert.ToInt32 accepts whatever numeric type the
        /// provider returns for the count.
        /// </summary>
        public async Task<int> GetCountAsync(Guid tableId, Filter filter = null, CancellationToken cancellationToken = default)
        {
            return Convert.ToInt32(await AggregateAsync(tableId, "COUNT", null, filter, cancellationToken));
        }

        /// <summary>
        /// AVG here and MIN, MAX and SUM below return null when no row matches, since SQL gives
        /// NULL and AggregateAsync turns DBNull into null; field must be a column code.
        /// </summary>
        public async Task<object> GetAverageAsync(Guid tableId, string field, Filter filter = null,
            CancellationToken cancellationToken = default)
        {
            return await AggregateAsync(tableId, "AVG", field, filter, cancellationToken);
        }

        public async Task<object> GetMinAsync(Guid tableId, string field, Filter filter = null,
            CancellationToken cancellationToken = default)
        {
            return await AggregateAsync(tableId, "MIN", field, filter, cancellationToken);
        }

        public async Task<object> GetMaxAsync(Guid tableId, string field, Filter filter = null,
            CancellationToken cancellationToken = default)
        {
            return await AggregateAsync(tableId, "MAX", field, filter, cancellationToken);
        }

        public async Task<object> GetSumAsync(Guid tableId, string field, Filter filter = null,
            CancellationToken cancellationToken = default)
        {
            return await AggregateAsync(tableId, "SUM", field, filter, cancellationToken);
        }

        public async Task<IEnumerable<IDictionary<string, object>>> GetPagedListAsync(Guid tableId, Filter filter = null,
            int skipCount = 0, int maxResultCount = 10, CancellationToken cancellationToken = default)
        {
            var table = await GetTableAsync(tableId, cancellationToken);
            var parameters = new DynamicParameters();
            var sql = table.Select(filter, parameters) +
                      $" LIMIT {Parameter(parameters, maxResultCount)} OFFSET {Parameter(parameters, skipCount)}";
            return await QueryAsync(sql, parameters, cancellationToken);
        }

        /// <summary>
        /// Merges every DataRow and returns a table with the same columns holding only the rows
        /// whose merge failed, empty when all succeed. DataTable columns that name no field are
        /// dropped by Match during the merge.
        /// </summary>
        public async Task<DataTable> ImportAsync(Guid tableId, DataTable dt, string userNameColumn,
            ImportRepeat repeat = ImportRepeat.WriteAppend, CancellationToken cancellationToken = default)
        {
            var table = await GetTableAsync(tableId, cancellationToken);
            var failed = dt.Clone();
            foreach (DataRow row in dt.Rows)
            {
                var data = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                foreach (DataColumn column in dt.Columns)
                {
                    // DBNull becomes null, the form the rest of the repository uses for a missing
                    // value.
                    data[column.ColumnName] = row[column] == DBNull.Value ? null : row[column];
                }

                if (userNameColumn != null && dt.Columns.Contains(userNameColumn))
                {
                    // The user name column's value is stored under OWNER, replacing any owner
                    // value the row brought, since the dictionary ignores case.
                    data[OwnerColumn] = data[userNameColumn];
                }

                // MergeAsync does not throw, so a failing row only lands in the failed table and
                // the import goes on.
                if ((await MergeAsync(table, data, repeat, cancellationToken)).Status == DataMergeStatus.Failed)
                {
                    failed.ImportRow(row);
                }
            }

            return failed;
        }

        /// <summary>
        /// Read on every call, so each operation sees the table's current build name and fields; it
        /// takes two repository calls.
        /// </summary>
        private async Task<DataTableDefinition> GetTableAsync(Guid tableId, CancellationToken cancellationToken)
        {
            return new DataTableDefinition(await _tableRepository.GetBuildTableNameAsync(tableId, cancellationToken),
                await _tableRepository.GetAllFieldsAsync(tableId, cancellationToken));
        }

        /// <summary>
        /// Example: Size 18 with Scale 2 gives (18,2), Size 10 without Scale gives (10), and no
        /// Size gives no brackets even when Scale is set. A primary field also gets PRIMARY KEY.
        /// </summary>
        private async Task<string> GetColumnDefinitionAsync(Field field)
        {
            var type = await _fieldTypeToSqlDbTypeResolver.Resolve((FieldType)field.FieldType);
            var size = field.Size == null ? string.Empty : field.Scale == null ? $"({field.Size})" : $"({field.Size},{field.Scale})";
            return $"{Quote(field.Code)} {type.ToString().ToUpperInvariant()}{size}{(field.IsPrimary ? " PRIMARY KEY" : string.Empty)}";
        }

        private async Task<object> InsertAsync(DataTableDefinition table, IDictionary<string, object> data,
            DbTransaction transaction, CancellationToken cancellationToken)
        {
            // Keys that name no column are dropped; the ID entry is taken out and added back last
            // so it appears once.
            var values = table.Match(data);
            var id = values.Find(x => x.Column.Code == IdColumn).Value;
            values.RemoveAll(x => x.Column.Code == IdColumn);
            // A missing, null or empty ID gets a new GUID string.
            if (string.IsNullOrEmpty(id?.ToString()))
            {
                id = Guid.NewGuid().ToString();
            }

            // The table must have a field coded ID, since this pair's column is dereferenced when
            // the column list is built.
            values.Add((table.Find(IdColumn), id));
            var parameters = new DynamicParameters();
            // Example: data {Price = 12.5, Qty = 4} without ID gives INSERT INTO the table
            // ("Price", "Qty", "ID") VALUES (@p0, @p1, @p2), with @p2 the new GUID string.
            var sql = $"INSERT INTO {table.Name} ({string.Join(", ", values.Select(x => Quote(x.Column.Code)))}) " +
                      $"VALUES ({string.Join(", ", values.Select(x => Parameter(parameters, x.Value)))})";
            await Connection.ExecuteAsync(new CommandDefinition(sql, parameters, transaction,
                cancellationToken: cancellationToken));
            return id;
        }

        private async Task<int> UpdateAsync(DataTableDefinition table, IDictionary<string, object> data, Filter filter,
            CancellationToken cancellationToken)
        {
            var parameters = new DynamicParameters();
            var set = table.Match(data).Where(x => x.Column.Code != IdColumn)
                .Select(x => $"{Quote(x.Column.Code)} = {Parameter(parameters, x.Value)}").ToList();
            if (set.Count == 0)
            {
                return 0;
            }

            return await ExecuteAsync($"UPDATE {table.Name} SET {string.Join(", ", set)}{table.Where(filter, parameters)}",
                parameters, cancellationToken);
        }

        /// <summary>
        /// An ID in data that an existing row holds means skip or update, depending on repeat;
        /// anything else is inserted, keeping a given ID or generating one. Every exception is
        /// caught and returned as Failed with its message, so the batch callers never see it.
        /// </summary>
        private async Task<DataMergeResult> MergeAsync(DataTableDefinition table, IDictionary<string, object> data,
            ImportRepeat repeat, CancellationToken cancellationToken)
        {
            try
            {
                var id = GetId(table, data);
                if (!string.IsNullOrEmpty(id?.ToString()) &&
                    Convert.ToInt32(await AggregateAsync(table, "COUNT", null, ById(id), cancellationToken)) > 0)
                {
                    if (repeat == ImportRepeat.Skip)
                    {
                        return new DataMergeResult { Status = DataMergeStatus.Skipped, Data = id };
                    }

                    // Reported as Updated even when data holds no column to write and UpdateAsync
                    // changed nothing.
                    await UpdateAsync(table, data, ById(id), cancellationToken);
                    return new DataMergeResult { Status = DataMergeStatus.Updated, Data = id };
                }

                return new DataMergeResult
                    { Status = DataMergeStatus.Inserted, Data = await InsertAsync(table, data, null, cancellationToken) };
            }
            catch (Exception e)
            {
                return new DataMergeResult { Status = DataMergeStatus.Failed, Message = e.Message };
            }
        }

        private async Task<List<IDictionary<string, object>>> QueryAsync(string sql, DynamicParameters parameters,
            CancellationToken cancellationToken)
        {
            // Dapper's untyped rows implement IDictionary<string, object>, keyed by the column
            // names the query returns.
            var rows = await Connection.QueryAsync(new CommandDefinition(sql, parameters, cancellationToken: cancellationToken));
            return rows.Cast<IDictionary<string, object>>().ToList();
        }

        private async Task<object> AggregateAsync(Guid tableId, string function, string field, Filter filter,
            CancellationToken cancellationToken)
        {
            return await AggregateAsync(await GetTableAsync(tableId, cancellationToken), function, field, filter,
                cancellationToken);
        }

        /// <summary>
        /// The function of the field over the filtered rows; a null field stands for all columns.
        /// </summary>
        private async Task<object> AggregateAsync(DataTableDefinition table, string function, string field, Filter filter,
            CancellationToken cancellationToken)
        {
            // Field passes through Column, so it must be a column code; a null field gives
            // function(*), which GetCountAsync uses for COUNT(*).
            var parameters = new DynamicParameters();
            var result = await Connection.ExecuteScalarAsync(new CommandDefinition(
                $"SELECT {function}({(field == null ? "*" : table.Column(null, field))}) FROM {table.Name}" +
                table.Where(filter, parameters), parameters, cancellationToken: cancellationToken));
            // SQL NULL, as SUM over no rows gives, comes back as null.
            return result == DBNull.Value ? null : result;
        }

        private async Task<int> ExecuteAsync(string sql, DynamicParameters parameters, CancellationToken cancellationToken)
        {
            // Returns the affected row count the provider reports.
            return await Connection.ExecuteAsync(new CommandDefinition(sql, parameters, cancellationToken: cancellationToken));
        }

        /// <summary>
        /// The value under whichever key names the ID column, ignoring case. When there is none,
        /// FirstOrDefault yields a default tuple, so the result is null rather than an exception.
        /// </summary>
        private static object GetId(DataTableDefinition table, IDictionary<string, object> data)
        {
            return table.Match(data).FirstOrDefault(x => x.Column.Code == IdColumn).Value;
        }

        private static Filter ById(object id) => WhereEquals(IdColumn, id);

        /// <summary>
        /// IsConst makes the value a bound parameter rather than a column name. A null value binds
        /// NULL, and = NULL matches no row.
        /// </summary>
        private static Filter WhereEquals(string column, object value)
        {
            return new Filter
            {
                Query = new FilterGroup
                {
                    Fields = { new FilterField { Name = column, Operation = Operation.Equal, IsConst = true, Value = value } }
                }
            };
        }

        /// <summary>
        /// Doubles embedded quotes: a"b becomes "a""b".
        /// </summary>
        private static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

        private static string Parameter(DynamicParameters parameters, object value)
        {
            var name = "@p" + parameters.ParameterNames.Count();
            parameters.Add(name, value);
            return name;
        }

        /// <summary>
        /// A generated table: its name and its columns, which alone give the names in its SQL.
        /// </summary>
        private class DataTableDefinition
        {
            public DataTableDefinition(string buildName, List<Field> columns)
            {
                BuildName = buildName;
                Columns = columns;
            }

            public string BuildName { get; }

            public string Name => Quote(BuildName);

            public List<Field> Columns { get; }

            /// <summary>
            /// First column whose code equals code ignoring case, or null.
            /// </summary>
            public Field Find(string code) =>
                Columns.Find(x => string.Equals(x.Code, code, StringComparison.OrdinalIgnoreCase));

            /// <summary>
            /// The quoted column a filter names by Name or else by FieldId; one the table lacks is
            /// reported as TableManager reports an unknown field.
            /// </summary>
            public string Column(Guid? fieldId, string name)
            {
                // A non-empty name wins; only an empty name falls back to FieldId.
                var field = !string.IsNullOrEmpty(name) ? Find(name) : Columns.Find(x => x.Id == fieldId);
                if (field == null)
                {
                    throw new UserFriendlyException($"field [{name ?? fieldId?.ToString()}] not find", logLevel: LogLevel.Warning);
                }

                return Quote(field.Code);
            }

            public List<(Field Column, object Value)> Match(IDictionary<string, object> data)
            {
                // Pairs each key with its column, dropping keys that no column has, in the
                // dictionary's order.
                return data.Select(x => (Column: Find(x.Key), x.Value)).Where(x => x.Column != null).ToList();
            }

            public string Select(Filter filter, DynamicParameters parameters)
            {
                var columns = filter?.Fields?.Length > 0
                    ? string.Join(", ", filter.Fields.Select(x => Column(null, x)))
                    : "*";
                var orders = filter?.Orders?.Count > 0
                    ? " ORDER BY " + string.Join(", ", filter.Orders.Select(x =>
                        Column(x.FieldId, x.Name) + (x.Order == OrderType.Desc ? " DESC" : " ASC")))
                    : string.Empty;
                return $"SELECT {columns} FROM {Name}{Where(filter, parameters)}{orders}";
            }

            public string Where(Filter filter, DynamicParameters parameters)
            {
                // No filter or no Query gives an empty string, so the statement covers every row;
                // otherwise the clause starts with a space.
                return filter?.Query == null ? string.Empty : " WHERE " + Condition(filter.Query, parameters);
            }

            private string Condition(FilterGroup group, DynamicParameters parameters)
            {
                // Field conditions come before subgroup conditions, and subgroups recurse through
                // this method.
                var parts = group.Fields.Select(x => Condition(x, parameters))
                    .Concat(group.Groups.Select(x => Condition(x, parameters))).ToList();
                // An empty group becomes 1 = 1 so the clause stays valid and matches every row;
                // with IsNot it matches none. Parts are joined with OR only for Conjunction.Or,
                // otherwise AND.
                var condition = parts.Count == 0
                    ? "1 = 1"
                    : "(" + string.Join(group.Conjunction == Conjunction.Or ? " OR " : " AND ", parts) + ")";
                return group.IsNot ? $"NOT ({condition})" : condition;
            }

            private string Condition(FilterField field, DynamicParameters parameters)
            {
                var column = Column(field.FieldId, field.Name);
                // IsNull ignores Value.
                if (field.Operation == Operation.IsNull)
                {
                    return $"{column} IS NULL";
                }

                if (field.Operation == Operation.In)
                {
                    // A non-string enumerable becomes one bound value per item, e.g. [1, 2] gives
                    // IN (@p0, @p1); a string or scalar gives a one-item list.
                    var values = field.Value is IEnumerable list && field.Value is not string
                        ? list.Cast<object>()
                        : new[] { field.Value };
                    return $"{column} IN ({string.Join(", ", values.Select(x => Operand(field.IsConst, x, parameters)))})";
                }

                var value = Operand(field.IsConst, field.Value, parameters);
                // Contains matches anywhere in the text; % and _ inside the value still act as
                // LIKE wildcards. Any other operation throws ArgumentOutOfRangeException.
                return field.Operation switch
                {
                    Operation.Equal => $"{column} = {value}",
                    Operation.NotEqual => $"{column} <> {value}",
                    Operation.GreaterThan => $"{column} > {value}",
                    Operation.GreaterThanOrEqual => $"{column} >= {value}",
                    Operation.LessThan => $"{column} < {value}",
                    Operation.LessThanOrEqual => $"{column} <= {value}",
                    Operation.Contains => $"{column} LIKE '%' || {value} || '%'",
                    _ => throw new ArgumentOutOfRangeException(nameof(field.Operation), field.Operation, null)
                };
            }

            /// <summary>
            /// A constant is bound as a parameter; otherwise the value names another column.
            /// </summary>
            private string Operand(bool isConst, object value, DynamicParameters parameters)
            {
                // When IsConst is false the value's text is a column code, so the condition
                // compares two columns.
                return isConst ? Parameter(parameters, value) : Column(null, value?.ToString());
            }
        }
    }
}
