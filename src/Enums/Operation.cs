namespace IxvoLio.Abp.LowCode.Enums
{
    /// <summary>
    /// Comparison of a filter field with its value.
    /// </summary>
    public enum Operation
    {
        Equal,
        NotEqual,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
        Contains,
        In,
        IsNull
    }
}
