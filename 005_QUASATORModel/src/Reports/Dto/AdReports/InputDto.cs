/*
 * Carries filter input for an ad report: an order-date range, ad data types, a currency and an
 * export flag. The date range is stored as strings, and StartDate and EndDate convert those
 * strings to and from DateTime.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.Reports.Dto.AdReports
{
    public class InputDto : PageBaseModelRequest
    {
        public string OrderDateFrom { get; set; }
        public string OrderDateTo { get; set; }

        /// <summary>
        /// 订单日期开始时间
        /// </summary>
        public DateTime StartDate
        {
            // Reads OrderDateFrom with current-culture parsing; null, empty or unreadable text
            // gives DateTime.MinValue instead of an exception.
            get
            {
                if (!DateTime.TryParse(OrderDateFrom, out _))
                {
                    return DateTime.MinValue;
                }

                return DateTime.Parse(OrderDateFrom);
            }
            set
            {
                // Keeps only the date part, so a value at 15:30 reads back as midnight of that
                // day.
                OrderDateFrom = value.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// 订单日期结束时间
        /// </summary>
        public DateTime EndDate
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
                OrderDateTo = value.ToString("yyyy-MM-dd");
            }
        }

        public List<string> AdDataType { get; set; }

        /// <summary>
        /// 币种
        /// </summary>
        public string Currency { get; set; }

        public bool IsExport { get; set; }
    }
}
