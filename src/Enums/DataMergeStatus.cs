namespace IxvoLio.Abp.LowCode.Enums
{
    /// <summary>
    /// What merging one record did.
    /// </summary>
    public enum DataMergeStatus
    {
        Inserted,
        Updated,
        Skipped,
        Failed
    }
}
