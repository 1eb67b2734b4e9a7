/*
 * Holds one product's range sales and daily average, both decimals so the average can be
 * fractional.
 */
namespace QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSalesStatics
{
    public class SmallSumDto
    {
        public string ProductCode { get; set; }
        public string ProductCName { get; set; }
        /// <summary>
        /// 区间销量
        /// </summary>
        public decimal SubSalesQty { get; set; }

        /// <summary>
        /// 日均销量
        /// </summary>
        public decimal AvgSalesQty { get; set; }
    }
}
