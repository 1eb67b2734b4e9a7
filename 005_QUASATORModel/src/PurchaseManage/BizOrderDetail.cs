/*
 * Carries one purchase-order line as flat strings, including dates, amounts and quantity, so
 * callers must parse and format every value themselves.
 */
namespace QUASATOR.Model.PurchaseManage
{
    /// <summary>
    /// *BizOrderDetail(*BizOrderDetail)实体类
    /// </summary>
    public class BizOrderDetail
    {
        public string PONumber { get; set; }

        public string TrackingNumber { get; set; }

        public string VendorID { get; set; }

        public string InputUserID { get; set; }

        public string InputDate { get; set; }

        public string OrderAmount { get; set; }

        public string ReleaseAmount { get; set; }

        public string ProductCode { get; set; }

        public string POQty { get; set; }
    }
}
