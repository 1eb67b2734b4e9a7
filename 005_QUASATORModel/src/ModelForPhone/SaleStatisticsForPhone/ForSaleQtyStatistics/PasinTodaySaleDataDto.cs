namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone.ForSaleQtyStatistics
{
    /// <summary>
    /// One parent ASIN row with sales in the same day buckets as the seller rows.
    /// </summary>
    public class PasinTodaySaleDataDto
    {
        /// <summary>
        /// 卖家ID
        /// </summary>
        public string SellerId { get; set; }
        /// <summary>
        /// PASIN,PASIN属性中显示的ASIN表示一个虚拟的父级ASIN。相似的产品都有从相同的虚拟父级ASIN。
        /// </summary>
        public string PASIN { get; set; }
        /// <summary>
        ///  亚马逊小图URL
        /// </summary>
        public string SmallImageUrl { get; set; }
        /// <summary>
        /// 亚马逊链接
        /// </summary>
        public string AmazonUrl { get; set; }
        /// <summary>
        /// 今日销售量
        /// </summary>
        public decimal TodaySaleQty { get; set; }
        /// <summary>
        /// 今日销售额
        /// </summary>
        public decimal TodaySaleMoney { get; set; }
        /// <summary>
        /// 昨日销售量
        /// </summary>
        public decimal YestodaySaleQty { get; set; }
        /// <summary>
        /// 昨日销售额
        /// </summary>
        public decimal YestodaySaleMoney { get; set; }
        /// <summary>
        /// 昨日一天更多的销售量
        /// </summary>
        public decimal OneDayMoreSaleQty { get; set; }
        /// <summary>
        /// 昨日一天更多的销售额
        /// </summary>
        public decimal OneDayMoreSaleMoney { get; set; }
        /// <summary>
        /// 昨日二天更多的销售量
        /// </summary>
        public decimal TwoMoreDaysSaleQty { get; set; }
        /// <summary>
        /// 昨日二天更多的销售额
        /// </summary>
        public decimal TwoMoreDaysSaleMoney { get; set; }
        /// <summary>
        /// 货币符号  如 $
        /// </summary>
        public string Currency { get; set; }
    }
}
