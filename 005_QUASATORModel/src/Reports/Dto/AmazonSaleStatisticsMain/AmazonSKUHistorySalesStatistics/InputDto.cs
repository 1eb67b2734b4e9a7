/*
 * Carries filters for SKU sales history: an order-date range, a day or month unit, a search type
 * with its text, and optional lists of departments, developers, flag codes and product types. The
 * two date strings are the stored state; StartTime and EndTime convert them.
 */
using System;
using QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUSalesStatistics;
using System.Collections.Generic;

namespace QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUHistorySalesStatistics
{
    public class InputDto : PageBaseModelRequest
    {
        /// <summary>
        /// Raw date text as received; the typed properties below parse it again on every read.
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
                // Missing or invalid text maps to DateTime.MinValue rather than throwing.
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
                // Only the date is kept: a value at 23:59 reads back as 00:00 of the same day.
                OrderDateTo = value.ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// 统计单位：Day、Month
        /// </summary>
        public string DayOrMonth { get; set; }
        /// <summary>
        /// ASIN、PASIN、SKU、MSKU、FNSKu、商品编码、开发员
        /// </summary>
        public string SearchType { get; set; }

        /// <summary>
        /// Free text matched according to SearchType; this class does not check it.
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
    }
}
