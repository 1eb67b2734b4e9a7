namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone.ShuCangData
{
    /// <summary>
    /// 币种汇率输出
    /// </summary>
    public class CurrencyRateDto
    {
        /// <summary>
        /// 源币种
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// 兑换汇率
        /// </summary>
        public decimal Rate { get; set; }
    }
}
