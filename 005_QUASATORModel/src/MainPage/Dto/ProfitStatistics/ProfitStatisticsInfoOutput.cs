namespace QUASATOR.Model.MainPage.Dto.ProfitStatistics
{
    /// <summary>
    /// Profit summary for one currency. Amounts are decimal; GrossProfitMargin is a preformatted
    /// string, so it cannot be recomputed from this object without parsing.
    /// </summary>
    public class ProfitStatisticsInfoOutput
    {
        /// <summary>
        /// 销售件
        /// </summary>
        public long SalesQuantity { get; set; }

        /// <summary>
        /// 销售额
        /// </summary>
        public decimal SalesAmount { get; set; }

        /// <summary>
        /// 亚马逊扣点
        /// </summary>
        public decimal CommissionFee { get; set; }

        /// <summary>
        /// FBA配送费
        /// </summary>
        public decimal FbaFee { get; set; }

        /// <summary>
        /// 促销返点
        /// </summary>
        public decimal PromotionalRebatesFee { get; set; }

        /// <summary>
        /// 广告费用
        /// </summary>
        public decimal AdFee { get; set; }

        /// <summary>
        /// 采购成本
        /// </summary>
        public decimal PurchaseCost { get; set; }

        /// <summary>
        /// FBA首次派送费
        /// </summary>
        public decimal FbaFirstShippingCost { get; set; }

        /// <summary>
        /// 总收入
        /// </summary>
        public decimal TotalRevenue { get; set; }

        /// <summary>
        /// 总支出
        /// </summary>
        public decimal TotalSpending { get; set; }

        /// <summary>
        /// 毛利润
        /// </summary>
        public decimal GrossProfit { get; set; }

        /// <summary>
        /// 毛利率
        /// </summary>
        public string GrossProfitMargin { get; set; }

        /// <summary>
        /// 货币符号
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// 货币代码
        /// </summary>
        public string CurrencyCode { get; set; }
    }
}
