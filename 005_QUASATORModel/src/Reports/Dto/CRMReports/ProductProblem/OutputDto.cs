/*
 * Row shape for the product-problem report, tying a problem entry to its order, shipment and
 * product. Every field is a string, including RecordDate, OrderAmount and ShippingDate, so sorting
 * or summing them by value needs parsing first.
 */
namespace QUASATOR.Model.Reports.Dto.CRMReports.ProductProblem
{
    public class OutputDto
    {
        public string SellerID { get; set; }

        public string RecordDate { get; set; }

        public string OrderID { get; set; }

        public string OrderAmount { get; set; }

        public string OrderCurrency { get; set; }

        public string ShippingDate { get; set; }

        public string Carrier { get; set; }

        public string TrackingNumber { get; set; }

        public string BuyerName { get; set; }

        public string SKU { get; set; }

        public string ProductCode { get; set; }

        public string ParentProductCode { get; set; }

        public string ProductName { get; set; }

        public string Problem { get; set; }

        public string lister { get; set; }

        public string Remark { get; set; }

        public string AddUser { get; set; }
    }
}
