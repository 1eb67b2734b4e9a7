/*
 * Carries filters for Amazon seller sales statistics: an order-date range, fulfillment channels
 * and pending and refunded switches. StartTime and EndTime are computed from the two date strings,
 * and writing them rewrites those strings.
 */
using System;
using QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUSalesStatistics;

namespace QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSellerSalesStatistics
{
    public class InputDto  : PageBaseModelRequest
    {
        /// <summary>
        /// Raw text behind StartTime and EndTime.
        /// </summary>
        public string OrderDateFrom { get; set; }
        public string OrderDateTo { get; set; }

        /// <summary>
        /// 订单日期开始时间
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                // TryParse runs first, so null, empty or bad text returns DateTime.MinValue rather
                // than throwing.
                if (!DateTime.TryParse(OrderDateFrom, out _))
                {
                    return DateTime.MinValue;
                }

                return DateTime.Parse(OrderDateFrom);
            }
            set
            {
                OrderDateFrom = value.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// 订单日期结束时间
        /// </summary>
        public DateTime EndTime
        {
            get
            {
                if (!DateTime.TryParse(OrderDateTo, out _))
                {
                    return DateTime.MinValue;
                }

                return DateTime.Parse(OrderDateTo);
            }
            set
            {
                // Formats as yyyy-MM-dd, so a value at 18:20 reads back as that day's midnight.
                OrderDateTo = value.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// Amazon, AmazonFBA, AmazonPrime, IBA, Other（多选）
        /// </summary>
        public string Fulfillment { get; set; }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        public bool IncludePending { get; set; }

        public bool IncludeRefunded { get; set; }
    }
}
