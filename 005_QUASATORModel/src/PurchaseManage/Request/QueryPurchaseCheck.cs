/*
 * A paged query for purchase checks, with paging inherited from PageBaseModelRequest. Every filter
 * is a string, including the input date range and the check and posting states, and
 * SelectedRowKeys holds a list of row keys.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.PurchaseManage.Request
{    
    public class QueryPurchaseCheck : PageBaseModelRequest
    {
        public string PCNumber { get; set; }
        public string PoNumber { get; set; }
        public string InputDateFrom { get; set; }
        public string InputDateTo { get; set; }
        public string SendNO { get; set; }
        public string VendorID { get; set; }
        public string ProductName { get; set; }
        public string ProductCode { get; set; }
        public string CheckState { get; set; }
        public string PostingState { get; set; }
        public List<string> SelectedRowKeys { get; set; }
    }    
}
