namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone
{
    /// <summary>
    /// 与销售数据详情对应的数据
    /// </summary>
    public class SkuDetailSaleDataDto
    {
        /// <summary>
        /// 购买日期
        /// </summary>
        public string PurchaseDate { get; set; }
        /// <summary>
        /// 销售量
        /// </summary>
        public decimal SaleQty { get; set; }
        /// <summary>
        /// 订单数
        /// </summary>
        public decimal OrderQty { get; set; }
        /// <summary>
        /// 销售额
        /// </summary>
        public decimal SaleMoney { get; set; }
        /// <summary>
        /// 销售额-签名 如$
        /// </summary>
        public string Currency { get; set; }
        /// Sessions 的总数可以通过将浏览者数量加上浏览量来计算(同一浏览者多次访问同一个父级 ASIN，只算作一次 Sessions)。
        /// <summary>
        /// 访问次数
        /// </summary>
        public int Sessions { get; set; }
        /// <summary>
        /// 点击次数
        /// </summary>
        public int Clicks { get; set; }
    }
}
