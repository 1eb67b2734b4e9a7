/*
 * Holds the inputs for an FBA same-day sales report: a seller, a query date, optional product
 * filters, the dimension to group by, and switches for sums, export paging and extra stock and
 * in-transit purchase columns.
 */
using System;

namespace QUASATOR.Model.Reports.Request
{
    public class FBAImmediateSalesReportInputDto
    {
        /// <summary>
        /// 店铺编号
        /// </summary>
        public string SellerId { get; set; }
        /// <summary>
        /// 查询日起
        /// </summary>
        public DateTime TodayDate { get; set; }
        /// <summary>
        /// Each string filter stays null when a client omits it.
        /// </summary>
        public string ASIN { get; set; }
        public string PASIN { get; set; }
        public string Sku { get; set; }
        public string ProductCode { get; set; }
        public string ProductCName { get; set; }
        public string ProductName { get; set; }
        public string Lister { get; set; }
        public string FlagCode { get; set; }
        public string ProductType { get; set; }
        public string Fulfillment { get; set; }
        /// <summary>
        /// 待统计的维度
        /// </summary>
        public string SearchType { get; set; }

        public bool IsSum { get; set; }

        public string DataSort { get; set; }

        public bool IsReport { get; set; }

        /// <summary>
        /// Rowbegin and RowEnd are plain ints that default to 0, and nothing here checks that
        /// RowEnd is not below Rowbegin.
        /// </summary>
        public int Rowbegin { get; set; }

        public int RowEnd { get; set; }

        public string SelectTextForDetail { get; set; }

        public bool IsTotalSum { get; set; }
        public bool isShowStoreQty { get; set; } 

        public bool isShowPurOnroad { get; set; }

    }
}
