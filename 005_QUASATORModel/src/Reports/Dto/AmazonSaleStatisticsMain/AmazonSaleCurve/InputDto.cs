/*
 * Carries filters for an Amazon sales curve: an order-date range, a day or month unit, a statistic
 * type, search text, fulfillment and pending and refunded switches. StartTime and EndTime parse
 * and format the two date strings.
 */
using System;

namespace QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSaleCurve
{
    public class InputDto : PageBaseModelRequest
    {
        public string OrderDateFrom { get; set; }
        public string OrderDateTo { get; set; }

        /// <summary>
        /// 订单日期开始时间
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                // A missing or unreadable OrderDateFrom gives DateTime.MinValue instead of an
                // exception.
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
                // Drops the time of day by writing only yyyy-MM-dd.
                OrderDateTo = value.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// 统计单位：Day、Month
        /// </summary>
        public string DayOrMonth { get; set; }

        /// <summary>
        /// 统计类型：Seller、Sku
        /// </summary>
        public int StatisticType { get; set; }

        public string SearchContent { get; set; }
        /// <summary>
        /// Fulfillment is one string with no format checked here.
        /// </summary>
        public string Fulfillment { get; set; }
        /// <summary>
        /// Both flags default to false.
        /// </summary>
        public bool IncludePending { get; set; }
        public bool IncludeRefunded { get; set; }
    }
}
