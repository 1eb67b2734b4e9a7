/*
 * Paged filter for the stock-in list: document and source numbers, product code and names, store,
 * vendor, status, remark, and an input-date range held as strings.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model.StoreManage.Request
{
    public class QueryInStoreListRequest : PageBaseModelRequest
    {
        public String IONumber { set; get; }
        public string ProductCode { set; get; }
        public String Store { set; get; }
        public String VendorID { set; get; }
        public String Status { set; get; }
        public string ProductCName { set; get; } 
        public string ProductEName { set; get; }
        public string InputDateFrom { set; get; }
        public string InputDateTo { set; get; }
        public string SourceNo { set; get; }
        public string Remark { set; get; }
    }
}
