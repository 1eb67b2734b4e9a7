namespace QUASATOR.Model.AmazonPPC.Response
{
    /// <summary>
    /// 广告应答返回实体
    /// </summary>
    public class AdvertBaseBussinessResponse
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// Id.可选
        /// 主要用于 批量操作时可以记录Id。
        /// 可选, 较少使用
        /// 如可根据行号，找到当时操作的这行数据
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 消息数据
        /// </summary>
        public object MessageData { get; set; }
    }
}
