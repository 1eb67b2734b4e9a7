/*
 * Holds the product details for a scanned FNSKU: names, first image, product code and several
 * inventory counts. The counts are plain ints, so an absent count reads as zero.
 */
using System.Security.Policy;

namespace QUASATOR.Models.StoreManage.Request
{
    public class AppScanFNSKUGetProductInfo
    {
        public string FNSKU { get; set; }

        public string CName { get; set; }
        public string EName { get; set; }

        public string ImageUrl1 { get; set; }

        public string ProductCode { get; set; }

        public int afnInboundShippedQuantity { get; set; }

        public int afnFulfillableQuantity { get; set; }
        public int OrderAmount { get; set; }

        public int BizStoreQty { get; set; }
    }
}
