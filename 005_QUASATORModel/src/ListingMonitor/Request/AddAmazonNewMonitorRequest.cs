using System;

namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// 新增亚马逊新品监控
    /// </summary>
    public class AddAmazonNewMonitorRequest
    {
        /// <summary>
        /// 唯一标识
        /// </summary>
        public string RecordID { get; set; }
        
        /// <summary>
        /// 亚马逊站点
        /// </summary>
        public string MarketplaceName { get; set; }

        /// <summary>
        /// 亚马逊发起请求的卖家Id
        /// </summary>
        public string MerchantId { get; set; }

        /// <summary>
        /// 公司编号
        /// </summary>
        public int CompanyID { get; set; }

        /// <summary>
        /// 卖家ID
        /// </summary>
        public string SellerID { get; set; }

        /// <summary>
        /// 上架人
        /// </summary>
        public string InputUserID { get; set; }

        /// <summary>
        /// 最后批次
        /// </summary>
        public string LastBatchID { get; set; }

        /// <summary>
        /// 开始批次
        /// </summary>
        public string FirstBatchID { get; set; }

        /// <summary>
        /// 监控状态
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 1,未拉词
        /// </summary>
        public int SynStatus { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime? InputDateTime { get; set; }

        /// <summary>
        /// 最后一次同步该监控的时间
        /// </summary>
        public DateTime? LastSynTime { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
