/*
 * Recursive condition tree node that holds field conditions and nested child groups, with a
 * Conjunction that defaults to And and an IsNot flag; both lists start empty.
 */
using System.Collections.Generic;
using IxvoLio.Abp.LowCode.Enums;

namespace IxvoLio.Abp.LowCode.Entities
{
    public class FilterGroup
    {
        public Conjunction Conjunction { get; set; } = Conjunction.And;
        public bool IsNot { get; set; }
        public List<FilterField> Fields { get; set; } = new List<FilterField>();
        public List<FilterGroup> Groups { get; set; } = new List<FilterGroup>();
    }
}
