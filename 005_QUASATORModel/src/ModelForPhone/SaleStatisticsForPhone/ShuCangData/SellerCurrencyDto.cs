namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone.ShuCangData
{
    /// <summary>
    /// 店铺占比输出
    /// </summary>
    public class SellerCurrencyDto
    {
        /// <summary>
        /// 店铺ID
        /// </summary>
        public string SellerID { get; set; }

        /// <summary>
        /// 币种
        /// </summary>
        public string Currency { get; set; }
    }
}
