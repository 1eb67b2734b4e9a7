using System.Collections.Generic;

namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// 修改亚马逊新品监控状态
    /// </summary>
    public class SetAmazonNewMonitorStateRequest
    {
        /// <summary>
        /// 唯一标识列表
        /// </summary>
        public List<string> RecordIDList { get; set; }
        /// <summary>
        /// 监控状态
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 亚马逊站点
        /// </summary>
        public string MarketplaceName { get; set; }

        /// <summary>
        /// 卖家ID
        /// </summary>
        public string SellerID { get; set; }

        /// <summary>
        /// 亚马逊发起请求的卖家Id
        /// </summary>
        public string MerchantId { get; set; }
        /// <summary>
        /// 推送ID
        /// </summary>
        public string RecordID { get; set; }
        /// <summary>
        /// 上架人
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// IP
        /// </summary>
        public string IP { get; set; }
        /// <summary>
        /// 变更描述
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 公司编号
        /// </summary>
        public int CompanyID { get; set; }

    }
}
