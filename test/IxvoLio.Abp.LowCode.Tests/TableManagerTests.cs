/*
 * Checks how TableManager orders fields so that each comes after the fields its first data-format
 * rule refers to with ${Code}. It also checks that a reference to an unknown field raises a
 * UserFriendlyException, and that a cycle raises an ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxvoLio.Abp.LowCode.Entities;
using IxvoLio.Abp.LowCode.Enums;
using Volo.Abp;
using Xunit;

namespace IxvoLio.Abp.LowCode.Tests
{
    public class TableManagerTests
    {
        /// <summary>
        /// Makes a Decimal field with one DataFormat rule per expression. SortIndex is the
        /// expression's position, so the first expression gets 0.
        /// </summary>
        internal static Field NewField(string code, params string[] expressions)
        {
            return new Field
            {
                Code = code, Name = code, FieldType = (int)FieldType.Decimal,
                DataRules = expressions.Select((e, i) => new DataRule
                    { DataRuleType = DataRuleType.DataFormat, Expression = e, SortIndex = i }).ToList()
            };
        }

        [Fact]
        public void Fields_come_after_the_fields_their_format_refers_to()
        {
            // The references use case different from the codes, such as price and QTY. The test
            // shows that matching ignores case.
            var fields = new List<Field>
            {
                NewField("Total", "${price}*${QTY}"),
                NewField("Price", "${Base}+1"),
                NewField("Qty"),
                NewField("Base")
            };

            // The list overload runs here with null passed to the constructor, so no database is
            // needed.
            var codes = new TableManager(null).SortFieldsByCalculate(fields).Select(x => x.Code).ToList();

            // Only the three orderings the references require are checked. Qty and Base refer to
            // nothing, so their place is otherwise free.
            Assert.Equal(4, codes.Count);
            Assert.True(codes.IndexOf("Base") < codes.IndexOf("Price"));
            Assert.True(codes.IndexOf("Price") < codes.IndexOf("Total"));
            Assert.True(codes.IndexOf("Qty") < codes.IndexOf("Total"));
        }

        [Fact]
        public void Only_the_first_non_blank_rule_counts_and_errors_surface()
        {
            var manager = new TableManager(null);
            // The blank rule is skipped; the first rule with an expression gives no parameters, so
            // the later one naming an unknown field is not read.
            var ignored = NewField("A", " ", "1+1", "${Missing}");
            Assert.Single(manager.SortFieldsByCalculate(new List<Field> { ignored }));

            var unknown = Assert.Throws<UserFriendlyException>(() =>
                manager.SortFieldsByCalculate(new List<Field> { NewField("A", "${Missing}") }));
            // The error names the unknown field in upper case.
            Assert.Contains("MISSING", unknown.Message);

            // A refers to B, and B refers back to A through "a", which makes a cycle.
            Assert.Throws<ArgumentException>(() => manager.SortFieldsByCalculate(new List<Field>
                { NewField("A", "${B}"), NewField("B", "${a}") }));
        }
    }
}
