namespace IxvoLio.Abp.LowCode.Enums
{
    /// <summary>
    /// What a merge does with a record whose ID already exists.
    /// </summary>
    public enum ImportRepeat
    {
        WriteAppend,
        Skip
    }
}
