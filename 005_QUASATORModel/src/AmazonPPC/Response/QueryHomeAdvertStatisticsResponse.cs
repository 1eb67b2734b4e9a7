namespace QUASATOR.Model.AmazonPPC.Response
{
    /// <summary>
    /// 指标实体
    /// </summary>
    public class QueryHomeAdvertStatisticsResponse
    {
        /// <summary>
        /// 日期
        /// </summary>
        public string ReportDate { set; get; }


        /// <summary>
        /// 订单金额1
        /// </summary>
        public decimal SalesAmount { set; get; }

        /// <summary>
        /// 订单量1
        /// </summary>
        public int SalesQty { set; get; }


        /// <summary>
        /// 广告费用1
        /// </summary>
        public decimal Cost { set; get; }
    }
}
