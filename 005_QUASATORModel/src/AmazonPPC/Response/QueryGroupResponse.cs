namespace QUASATOR.Model.AmazonPPC.Response
{
    /// <summary>
    /// 返回实体
    /// </summary>
    public class QueryGroupResponse : ReportBaseResponse
    {
        /// <summary>
        /// adgroup的Id
        /// </summary>
        public string adGroupId { set; get; }

        /// <summary>
        /// 组名
        /// </summary>
        public string Name
        {
            // Name, defaultBid and the counts are strings, so sort or total them only after
            // parsing.
            set;get;
        }

        /// <summary>
        /// 默认竞价
        /// </summary>
        public string defaultBid { set; get; }

        /// <summary>
        /// 状态
        /// </summary>
        public string State { set; get; }

        /// <summary>
        /// 关键词数量
        /// </summary>
        public string AdKeywordsCount { set; get; }

        /// <summary>
        /// 产品数量
        /// </summary>
        public string AdProductCount { set; get; }

    }
}
