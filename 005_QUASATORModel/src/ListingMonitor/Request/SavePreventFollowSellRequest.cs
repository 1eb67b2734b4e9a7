using System.Collections.Generic;

namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// ASINContent holds ASINs or SKUs as raw text. The remind times use the HH:mm format, for
    /// example 09:15.
    /// </summary>
    public class SavePreventFollowSellRequest
    {
        public string MarketPlaceName { get; set; }

        /// <summary>
        ///  分类名称
        /// </summary>
        public string CategoryName { get; set; }
        /// <summary>
        /// 添加的asin或者sku
        /// </summary>
        public string ASINContent { get; set; }

        /// <summary>
        /// 提醒的微信账号列表
        /// </summary>
        public List<string> WeChatUserIDList { get; set; }

        /// <summary>
        /// 提醒开始时间 格式:HH:mm (如09:15)
        /// </summary>
        public string RemindStartTime { get; set; }

        /// <summary>
        /// 提醒结束时间 格式:HH:mm (如09:15)
        /// </summary>
        public string RemindEndTime { get; set; }

        /// <summary>
        /// 提醒间隔时间（分钟）
        /// </summary>
        public string RemindInterval { get; set; }
    }
}
