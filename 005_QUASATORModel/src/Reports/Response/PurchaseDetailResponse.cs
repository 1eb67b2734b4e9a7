/*
 * Holds one row of the purchase order detail report: PO and factory numbers, order, expected and
 * store-in dates, vendor, source and input user, product and style, ordered, stored, pending and
 * delayed quantities, price, amount and currency, RMB cost, remarks and on-road days.
 */
namespace QUASATOR.Model.Reports.Response
{
    public class PurchaseDetailResponse
    {
        /// <summary>
        /// Every field is a string, including RowNumber, the dates, quantities, rates and amounts.
        /// Values must be parsed before comparing, summing or numeric sorting, because text sorting
        /// puts "10" before "9".
        /// </summary>
        public string RowNumber { get; set; }
        public string StoreID { get; set; }
        public string PONumber { get; set; }
        public string FactoryNumber { get; set; }
        public string InputDate { get; set; }
        public string ExpectDate { get; set; }
        public string MinInStoreDate { get; set; }
        public string MaxInstoreDate { get; set; }
        public string VendorID { get; set; }
        public string VendorName { get; set; }
        public string VendorSKU { get; set; }
        public string SourceWay { get; set; }
        public string InputUserID { get; set; }        
        public string ProductCode { get; set; }
        public string ProductCName { get; set; }
        public string ProductEName { get; set; }
        public string ParentProductCode { get; set; }
        public string Style1 { get; set; }
        public string Qty { get; set; }
        public string InstoreQty { get; set; }
        public string NotInstoreQty { get; set; }
        public string InstoreRate { get; set; }
        public string DelayQty { get; set; }
        public string Price { get; set; }
        public string Amt { get; set; }
        public string Currency { get; set; }
        public string CostRMB { get; set; }
        public string CostAmtRMB { get; set; }
        public string Remark { get; set; }
        public string DetailRemark { get; set; }
        public string OnRoadDays { get; set; }
    }
}
