/*
 * Paged search filter for stock-in documents. It takes number, store, product, vendor, names,
 * purchase order, remark, send number, status, users and purchaser as strings, plus inbound and
 * accounting date ranges and a list of selected row keys.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.StoreManage.Request
{
    public class QueryInStore : PageBaseModelRequest
    {
        public String IONumber { set; get; }
        public String Store { set; get; }
        public String ProductCode { set; get; }
        public String VendorID { set; get; }
        public String VendorName { set; get; }
       
        public string EName { set; get; }
        public string PONumber { set; get; }
        public string Remark { set; get; }
        /// <summary>
        /// Date bounds are plain strings, so parsing them and deciding whether a bound is inclusive
        /// rest with the code that builds the query.
        /// </summary>
        public string InStoreDateFrom { set; get; }
        public string InStoreDateTo { set; get; }

        public string InboundBy { set; get; }
        public string OrderInputUser { set; get; }
        public string AccountDateFrom { set; get; }
        public string AccountDateTo { set; get; }
        public string InStoreStatus { set; get; }
        public string CName { set; get; }
        public string SendNo { set; get; }
        /// <summary>
        /// 采购员
        /// </summary>
        public String Purchaser { set; get; }
        public List<string> SelectedRowKeys { set; get; }
    }
}
