using IxvoLio.Abp.LowCode.Enums;

namespace IxvoLio.Abp.LowCode.Entities
{
    /// <summary>
    /// A rule on a field, table or group; stored as JSON with its owner.
    /// </summary>
    public class DataRule
    {
        public DataRuleType DataRuleType { get; set; }

        public string Expression { get; set; }

        /// <summary>
        /// The lowest SortIndex comes first.
        /// </summary>
        public int SortIndex { get; set; }
    }
}
