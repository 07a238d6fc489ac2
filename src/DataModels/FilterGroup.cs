/*
 * A node in a condition tree that holds plain conditions in Fields and nested nodes in Groups,
 * joined by one conjunction and optionally negated.
 */
using System.Collections.Generic;

namespace IxvoLio.Abp.LowCode.DataModels
{
    public class FilterGroup
    {
        public Conjunction Conjunction { get; set; } = Conjunction.AND;
        public bool IsNot { get; set; }
        public List<FilterField> Fields { get; set; } = new List<FilterField>();
        /// <summary>
        /// Groups holds more FilterGroup instances, so a query can nest to any depth; both lists
        /// start empty.
        /// </summary>
        public List<FilterGroup> Groups { get; set; } = new List<FilterGroup>();
    }
}
