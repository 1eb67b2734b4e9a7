namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone
{
    /// <summary>
    /// One item row of today and yesterday sales, with price, FBA stock, rank and rating.
    /// </summary>
    public class TodaySaleDataDto
    {
        /// <summary>
        /// 卖家ID
        /// </summary>
        public string SellerId { get; set; }
        /// <summary>
        /// ASIN
        ///(亚马逊标准序列号, 为亚马逊对每一产品分配的唯一代码，为10位数字和字母组合)
        /// </summary>
        public string ASIN { get; set; }
        /// <summary>
        /// SKU
        /// </summary> 
        public string SellerSKU { get; set; }
        /// <summary>
        /// 小图网址
        /// </summary> 
        public string SmallImageUrl { get; set; }
        /// <summary>
        /// 亚马逊标准访问链接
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
        /// 今日售价
        /// </summary>
        public decimal TodayPrice { get; set; }
        /// <summary>
        /// 昨日销售量
        /// </summary>
        public decimal YestodaySaleQty { get; set; }
        /// <summary>
        /// 昨日销售额
        /// </summary>
        public decimal YestodaySaleMoney { get; set; }
        /// <summary>
        /// 昨日售价
        /// </summary>
        public decimal YestodayPrice { get; set; }
        /// <summary>
        /// 货币符号  如 $
        /// </summary>
        public string Currency { get; set; }
        /// <summary>
        /// 产品当前售价
        /// </summary>
        public decimal CurrentPrice { get; set; }
        /// <summary>
        /// 产品FBA库存数量
        /// </summary>
        public decimal FBAStoreQty { get; set; }
        /// <summary>
        /// BSR排名
        ///(Best sellers rank，亚马逊畅销产品排行榜)
        /// </summary> 
        public decimal SmallTypeRank { get; set; }
        /// <summary>
        /// 评论星级
        /// </summary> 
        public decimal TotalStar { get; set; }
    }
}
