/*
 * Carries filters for the Amazon SKU sales report: an order-date range, statistic type and unit, a
 * search type with its text, lists of departments, developers, flag codes and product types,
 * fulfillment channels, and switches for pending, refunded and totals. StartTime and EndTime are
 * the typed face of OrderDateFrom and OrderDateTo, so each pair describes one value.
 */
using System;
using System.Collections.Generic;


namespace QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUSalesStatistics
{
    public class InputDto : PageBaseModelRequest
    {
        public string OrderDateFrom { get; set; }
        /// <summary>
        /// Raw text, parsed again on every read of EndTime.
        /// </summary>
        public string OrderDateTo { get; set; }

        /// <summary>
        /// 订单日期开始时间
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                // Null, empty and unreadable text all yield DateTime.MinValue, so callers cannot
                // tell these cases apart from the typed value.
                if (!DateTime.TryParse(OrderDateFrom, out _))
                {
                    return DateTime.MinValue;
                }

                return DateTime.Parse(OrderDateFrom);
            }
            set
            {
                // Round-trips through yyyy-MM-dd, so a time of 09:45 is lost and reads back as
                // midnight.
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
                OrderDateTo = value.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// 统计类型：Shop、Seller、Sku
        /// </summary>
        public string StatisticType { get; set; }

        /// <summary>
        /// 统计单位：Day、Month
        /// </summary>
        public string DayOrMonth { get; set; }

        /// <summary>
        /// ASIN、PASIN、SKU、MSKU、FNSKu、商品编码、开发员
        /// </summary>
        public string SearchType { get; set; }

        /// <summary>
        /// Interpreted according to SearchType; not validated here.
        /// </summary>
        public string SearchContent { get; set; }

        /// <summary>
        /// 销售人员
        /// </summary>
        public List<string> DeptCodeList { get; set; }

        /// <summary>
        /// 开发员
        /// </summary>
        public List<string> ListerList { get; set; }

        /// <summary>
        /// 商品标识列表
        /// </summary>
        public List<string> FlagCodeList { get; set; }

        /// <summary>
        /// 产品类型
        /// </summary>
        public List<string> ProductTypeList { get; set; }

        /// <summary>
        /// Amazon, AmazonFBA, AmazonPrime, IBA, Other（多选）
        /// </summary>
        public string Fulfillment { get; set; }

        /// <summary>
        /// Both flags default to false unless set.
        /// </summary>
        public bool IncludePending { get; set; }

        public bool IncludeRefunded { get; set; }

        /// <summary>
        /// 是否合计TotalCount
        /// </summary>
        public bool IsSum { get; set; }
    }
}
