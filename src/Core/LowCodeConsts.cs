namespace IxvoLio.Abp.LowCode.Core
{
    public static class LowCodeConsts
    {
        /// <summary>
        /// Matches each ${CODE} in a DataFormat expression.
        /// </summary>
        public const string DataRuleParameterPattern = @"\$\{[^{}]+\}";
    }
}
