namespace QUASATOR.Model.BaseData
{
    /// <summary>
    /// 返回结果
    /// </summary>
    public class ReturnResponse
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSuccess { get; set; }
        /// <summary>
        /// id
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 返回结果
        /// </summary>
        public object MessageData { get; set; }
    }
}
