/*
 * Orders a table's fields by the dependencies found in their data-format rule expressions. Each
 * field's first qualifying rule is scanned for parameter placeholders, which builds a map from
 * upper-cased field code to the codes it references. TopologicalSort orders the codes, and each
 * code is then mapped back to its Field. The Guid overload loads the table through the repository
 * and delegates to the list overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Microsoft.Extensions.Logging;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.DependencyInjection;
using IxvoLio.Abp.LowCode.Core;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.Enums;
using IxvoLio.Abp.LowCode.Repositories;

namespace IxvoLio.Abp.LowCode
{
    public class TableManager : ITransientDependency
    {
        private readonly ITableRepository _tableRepository;

        public TableManager(ITableRepository tableRepository)
        {
            _tableRepository = tableRepository;
        }

        /// <summary>
        /// 按计算先后顺序排序
        /// </summary>
        /// <param name="tableId"></param>
        /// <returns></returns>
        public async Task<List<Field>> SortFieldsByCalculate(Guid tableId)
        {
            var table = await _tableRepository.GetAsync(tableId);

            return SortFieldsByCalculate(table.Fields);
        }

        /// <summary>
        /// 按计算先后顺序排序
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public List<Field> SortFieldsByCalculate(List<Field> fields)
        {
            var dependencies = new Dictionary<string, string[]>();
            foreach (var field in fields)
            {
                // Only data-format rules with a non-blank expression count, and they are taken in
                // SortIndex order. Because of the break below, just the first such rule supplies a
                // field's dependencies.
                var rules = field.DataRules.Where(x => x.DataRuleType == DataRuleType.DataFormat &&
                                                      !x.Expression.IsNullOrWhiteSpace()).OrderBy(x => x.SortIndex);
                if (rules.Any())
                {
                    foreach (var dataRule in rules)
                    {
                        var parameterCodes = new List<string>();
                        foreach (Match match in Regex.Matches(dataRule.Expression, Core.LowCodeConsts.DataRuleParameterPattern))
                        {
                            // Strips the placeholder marks and upper-cases the rest, so a match
                            // such as ${price} becomes PRICE. A code repeated within one
                            // expression is kept once.
                            var code = match.Value.Replace("${", "").Replace("}", "").ToUpper();
                            if (!parameterCodes.Contains(code))
                            {
                                parameterCodes.Add(code);
                            }
                        }

                        if (parameterCodes.Count > 0)
                        {
                            // A field whose rule references nothing gets no entry here and
                            // receives an empty dependency array below. Add throws if two fields
                            // share a code when case is ignored.
                            dependencies.Add(field.Code.ToUpper(), parameterCodes.ToArray());
                        }

                        break;
                    }
                }
            }

            var orderedCodes = TopologicalSort.Sort(fields.Select(x => x.Code.ToUpper()),
                x => dependencies.TryGetValue(x, out var codes) ? codes : Array.Empty<string>());

            var result = new List<Field>();

            foreach (var fieldName in orderedCodes)
            {
                var field =
                    fields.Find(x => x.Code.ToUpper().Equals(fieldName));
                // A code returned by the sort that names no field in the list ends here, raising a
                // user-facing error logged at Warning level.
                if (field == null)
                {
                    throw new UserFriendlyException($"field [{fieldName}] not find", logLevel: LogLevel.Warning);
                }

                result.Add(field);
            }

            return result;
        }
    }
}
