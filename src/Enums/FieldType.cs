namespace IxvoLio.Abp.LowCode.Enums
{
    /// <summary>
    /// Kind of value a field holds; Field.FieldType stores it as an int.
    /// </summary>
    public enum FieldType
    {
        SingleText,
        Int,
        Datetime,
        Bool,
        Number,
        Date,
        Decimal
    }
}
