namespace QUASATOR.Model.Mail.Response
{
    /// <summary>
    /// 邮箱数量返回模型
    /// </summary>
    public class QueryMailCountResponse
    {
        /// <summary>
        /// 亚马逊要求信数量
        /// </summary>
        public int AmazonMailCount { get; set; }

        /// <summary>
        /// 消息通知数量
        /// </summary>
        public int BuyerMailCount { get; set; }
    }
}
