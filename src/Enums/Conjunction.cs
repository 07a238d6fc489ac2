namespace IxvoLio.Abp.LowCode.Enums
{
    /// <summary>
    /// How the conditions of a filter group are joined.
    /// </summary>
    public enum Conjunction
    {
        And,
        Or
    }
}
