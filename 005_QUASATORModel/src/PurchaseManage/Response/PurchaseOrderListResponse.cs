/*
 * A purchase-order list row: header fields, then product and store fields, then stock, receiving
 * and purchaser fields. Every scalar is a string, amounts and dates included, so values arrive as
 * text and are not parsed here. Each row also holds a list of InstoreInfo entries, each a quantity
 * and a date. It also holds one PayInfo with the applied deposit, applied goods amount and paid
 * amount.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.PurchaseManage.Response
{
    public class PurchaseOrderListResponse
    {
        /// <summary>
        /// RecordID and OrderRecordID are separate identifiers, and nothing in this type links
        /// them.
        /// </summary>
        public string RecordID { get; set; }
        public string OrderRecordID { get; set; }
        public string PONumber { get; set; }
        public string VendorID { get; set; }
        public string VendorName { get; set; }
        public string IsValid { get; set; }
        public string IsRejectAdvance { get; set; }
        public string Remark { get; set; }
        public string DetailRemark { get; set; }
        public string ExpectDate { get; set; } 
        public string InputUserID { get; set; }
        public string InputDate { get; set; }
        public string CheckUserID { get; set; }
        public string CheckDate { get; set; }

        public string StoreCode { get; set; }
        public string ProductCode { get; set; }
        public string OrderAmount { get; set; }
        public string Price { get; set; }
        public string CurrencyCode { get; set; }
        public string CompanyName { get; set; }
        public string VendorSKU { get; set; }
        public string MerchantSKU { get; set; }
        public string ProductEName { get; set; }
        public string ProductCName { get; set; }

        public string ImageUrl { get; set; }
        public string Brand { get; set; }
        public string PurOnRoad { get; set; }
        public string InventoryStatus { get; set; }
        public string IsCanReceive { get; set; }
        public string Purchaser { get; set; }

        /// <summary>
        /// A row may have several in-store entries or none; the list is not created here, so it
        /// starts as null.
        /// </summary>
        public List<InstoreInfo> InstoreInfoList { get; set; }
        public string ReturnAmount { get; set; }      
        public PayInfo PayInfo { get; set; }
    }

    /// <summary>
    /// One in-store event for an order row, with its quantity and date both kept as text.
    /// </summary>
    public class InstoreInfo
    {
        public string Qty { get; set; }
        public string InstoreDate { get; set; }
    }

    public class PayInfo
    {
        /// <summary>
        /// 已申请订金
        /// </summary>
        public string AppliedAdvance { get; set; }
        /// <summary>
        /// 已申请货款
        /// </summary>
        public string AppliedGoodsAmt { get; set; }
        /// <summary>
        /// 已支付
        /// </summary>
        public string PayedAmt { get; set; }
    }
}
