namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone
{
    /// <summary>
    /// 最近7日热销产品数据__TOP23
    /// </summary>
    public class RiseOrDeclineSaleData
    {
        /// <summary>
        /// 卖家ID
        /// </summary>
        public string SellerID { get; set; }
        /// <summary>
        /// ASIN
        ///(亚马逊标准序列号, 为亚马逊对每一产品分配的唯一代码，为10位数字和字母组合)
        /// </summary>
        public string ASIN { get; set; }
        /// <summary>
        /// 近7日_销售数
        /// </summary>
        public int NewSevenDaySaleQty { get; set; }
        /// <summary>
        /// 近7日前一个七天_销售数
        /// </summary>
        public int OldSevenDaySaleQty { get; set; }
        /// <summary>
        /// 近7日比近7日前增数
        /// </summary>
        public int RiseOrDeclineQty { get; set; }
        /// <summary>
        /// 当前售价
        /// </summary>
        public decimal CurrentPrice { get; set; }
        /// <summary>
        /// 销售额-签名 如$
        /// </summary>
        public string Currency { get; set; }
    }
}
