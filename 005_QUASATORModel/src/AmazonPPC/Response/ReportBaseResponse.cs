namespace QUASATOR.Model.AmazonPPC.Response
{
    /// <summary>
    /// Shared report metrics, all held as strings; derived rates such as CTR, CvRate and ACoS
    /// arrive preformatted and must be parsed before comparing.
    /// </summary>
    public class ReportBaseResponse
    {
        /// <summary>
        /// 配置文件Id
        /// </summary>
        public string ProfileId { set; get; }

        /// <summary>
        /// 展示量
        /// </summary>
        public string Impressions { set; get; }

        /// <summary>
        /// 点击量
        /// </summary>
        public string Clicks { set; get; }

        /// <summary>
        /// 总花费
        /// </summary>
        public string Cost { set; get; }

        /// <summary>
        /// 点击率
        /// </summary>
        public string CTR { set; get; }

        /// <summary>
        /// 订单总量
        /// </summary>
        public string Orders { set; get; }

        /// <summary>
        /// 订单总金额
        /// </summary>
        public string Sales { set; get; }

        /// <summary>
        /// 点击转化率
        /// </summary>
        public string CvRate { set; get; }

        /// <summary>
        /// 平均点击量花费
        /// </summary>
        public string CPC { set; get; }

        /// <summary>
        /// 广告销售成本 (cost per sales)%
        /// </summary>
        public string ACoS { set; get; }

        /// <summary>
        /// 展示转化率
        /// </summary>
        public string ClickRate { set; get; }

    }

    /// <summary>
    /// 返回基础统计数据
    /// </summary>
    public class TotalReportBaseResponse
    {
        /// <summary>
        /// 展示量
        /// </summary>
        public string TotalImpressions { set; get; }

        /// <summary>
        /// 点击量
        /// </summary>
        public string TotalClicks { set; get; }

        /// <summary>
        /// 总花费
        /// </summary>
        public string TotalCost { set; get; }

        /// <summary>
        /// 点击率
        /// </summary>
        public string TotalCTR { set; get; }

        /// <summary>
        /// 订单总量
        /// </summary>
        public string TotalOrders { set; get; }

        /// <summary>
        /// 订单总金额
        /// </summary>
        public string TotalSales { set; get; }

        /// <summary>
        /// 点击转化率
        /// </summary>
        public string TotalCvRate { set; get; }

        /// <summary>
        /// 平均点击量花费
        /// </summary>
        public string TotalCPC { set; get; }

        /// <summary>
        /// 广告销售成本 (cost per sales)%
        /// </summary>
        public string TotalACoS { set; get; }
    }
}
