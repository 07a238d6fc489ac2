namespace IxvoLio.Abp.LowCode.Enums
{
    /// <summary>
    /// Kind of a data rule; a DataFormat rule's expression names other fields as ${CODE}.
    /// </summary>
    public enum DataRuleType
    {
        DataFormat
    }
}
