namespace IxvoLio.Abp.LowCode.Entities
{
    /// <summary>
    /// Outcome of merging one record; Data holds the resulting id.
    /// </summary>
    public class DataMergeResult
    {
        /// <summary>
        /// 状态
        /// </summary>
        public Enums.DataMergeStatus Status { get; set; }

        /// <summary>
        /// 返回Id
        /// </summary>
        public object Data { get; set; }

        /// <summary>
        /// 说明
        /// </summary>
        public string Message { get; set; }
    }
}
