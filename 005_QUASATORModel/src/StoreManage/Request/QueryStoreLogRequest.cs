/*
 * Paged stock-log filter: a store list, two product-code fields (one named Exact), an accounting
 * date range and an IO type, all as strings.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.StoreManage.Request
{
    public class QueryStoreLogRequest : PageBaseModelRequest
    {
        public List<String> StoreIDList { set; get; }
        public string ProductCode { set; get; }
       
        public string ProductCodeExact { set; get; }
     
        public string AccountDateFrom { set; get; }

        public string AccountDateEnd { set; get; }

        public string IOType { set; get; }
    }
}
