namespace IxvoLio.Abp.LowCode.Enums
{
    /// <summary>
    /// Sort direction of a filter's order.
    /// </summary>
    public enum OrderType
    {
        Asc,
        Desc
    }
}
