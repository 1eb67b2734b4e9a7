/*
 * Filter for the SKU-level manual profit summary. It has a date range as unparsed strings, a list
 * of seller accounts, and optional salesperson, seller SKU and product code values. It does not
 * derive from PageBaseModelRequest.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.Reports.Request
{
    public class QueryAmazonSKUManualProfitSummaryRequest
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public string OrderDateFrom { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string OrderDateTo { get; set; }

        /// <summary>
        /// 账号List
        /// </summary>
        public List<string> SellerID { get; set; }

        //  销售员
        public string SalesMan { get; set; }

        //  SKU
        public string SellerSKU { get; set; }

        //  产品编码
        public string ProductCode { get; set; }
    }
}
