namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone
{
    /// <summary>
    /// Detail query for one seller's item, picked by ASIN or SKU.
    /// </summary>
    public class SaleDataDetailInputDto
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
        /// SKU
        /// </summary> 
        public string SKU { get; set; }
        /// <summary>
        /// 查询近七天或30天
        /// </summary>
        public int LastDaysNum { get; set; }
        /// <summary>
        /// 是否是本月查询
        /// </summary>
        public bool IsThisMonth { get; set; }
    }
}
