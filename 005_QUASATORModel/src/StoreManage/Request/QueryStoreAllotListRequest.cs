/*
 * Paged query of stock transfers filtered by allot number, product code and name, status, type,
 * tracking number, input user and an input date range. It also takes a list of store IDs, which is
 * the only filter that is not a string.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.StoreManage.Request
{
    public class QueryStoreAllotListRequest : PageBaseModelRequest
    {
        public string AllotNumber { get; set; }
        public string ProductCode { get; set; }
        public string AllotStatus { get; set; }
        public string InputDateFrom { get; set; }
        public string InputDateTo { get; set; }
        public string TrackingNumber { get; set; }
        public string ProductName { get; set; }
        public string AllotType { get; set; }

        public List<string> StoreIDList { get; set; }

        public string InputUser { get; set; }
    }

}
