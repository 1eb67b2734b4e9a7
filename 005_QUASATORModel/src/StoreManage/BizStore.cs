/*
 * Holds stock in/out documents. BizStoreIO is mapped by SqlSugar to the BizStoreIO table and also
 * carries lookup names, totals and a Details list of BizStoreIODetail lines. The InputDate column
 * is filled from InStoreDate, while the InputDate property is ignored by SqlSugar, so the two must
 * not be mixed up when reading or writing. Most dates and quantities are strings, so their format
 * depends on whoever fills them. Only the fee amounts, UpdateDate, and the detail's Qty and QtyBad
 * are typed, and all of them are nullable.
 */
using SqlSugar;
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.StoreManage
{
    [SqlSugar.SugarTable("BizStoreIO")]
    public class BizStoreIO
    {
        /// <summary>
        /// Defaults to DateTime.Now.ToString() when the object is constructed, so the value uses
        /// the current culture's date format and the construction time unless overwritten. For
        /// example, a document built at 10:00 and saved at 10:01 still records 10:00.
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public string InStoreDate { get; set; } = DateTime.Now.ToString();

        public string RecordID { set; get; }
        public string IONumber { set; get; }
        public int IOType { set; get; }
        public int DoType { set; get; }
        public string VendorID { set; get; }
        public string StoreID { set; get; }
        public string InputUserID { set; get; }
        /// <summary>
        /// IsIgnore keeps this property out of SqlSugar's generated SQL, even though its name
        /// matches the column that InStoreDate maps to. Any property added here without a matching
        /// column needs the same attribute.
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string InputDate { set; get; }
        public string UpdateUserID { set; get; }
        public DateTime? UpdateDate { set; get; }
        public string Remark { set; get; }
        public string SourceNO { set; get; }
        public string CheckUserID { set; get; }
        public string CheckDate { set; get; }
        public string AccountUserID { set; get; }
        public string AccountDate { set; get; }
        public int InStoreStatus { set; get; }
        public string SendNO { set; get; }

        public decimal? FShippingFee { set; get; }
        public decimal? FTaxFee { set; get; }
        public decimal? FIncidentalsFee { set; get; }
        public decimal? FOtherFee { set; get; }
        public string FShippingMode { set; get; }


        public string FCurrency { set; get; }
        public string FAllocationSFeeType { set; get; }
        public string FShippingModeNew { set; get; }
        public string IsCanceled { set; get; }
        public string InvoiceNum { set; get; }
        public string Remark2 { set; get; }

        public string VendorName { set; get; }
        public string DoTypeName { set; get; }
        public string SourceCode { set; get; }
        public string InputUserName { set; get; }
        public string AccountUserName { set; get; }
        public string CheckUserName { set; get; }
        public string Name { set; get; }
        public string OutStoreDate { set; get; }
        public string POInputUserID { set; get; }
        public string POInputUserName { set; get; }
        public string POInputDate { set; get; }
        public string OrgSendNo { set; get; }
        public string PONumber { set; get; }
        public string PCNumber { set; get; }

        public string InStoreStatusName { set; get; }
        public string TotalQty { set; get; }
        public string InstoreQty { set; get; }
        public string SourceID { get; set; }
        public List<BizStoreIODetail> Details { set; get; }

    }

    public class BizStoreIODetail
    {
        public string RecordID { set; get; }
        public string IORecordID { set; get; }
        public string ProductRecordID { set; get; }
        public string ProductCode { set; get; }
        public string ImageUrl1 { get; set; }
        public string CName { set; get; }
        public string EName { set; get; }
        public string Brand { set; get; }
        public string Specs { set; get; }
        public string PackingQty { set; get; }
        public string BoxWeight { set; get; }
        public string PackageLength { set; get; }
        public string PackageHeight { set; get; }
        public string PackageWidth { set; get; }
        public string ShouldInQtyGood { set; get; }
        public string ShouldInQtyBad { set; get; }
        public string PriceOrg { set; get; }
        public string LostQty { set; get; }
        public string KCapacity { set; get; }
        public string CurrencyOrg { set; get; }
        public string VendorSKU { set; get; }
        public string ReceivedQty { set; get; }
        /// <summary>
        /// Qty and QtyBad are the only integer quantities on the line, and both are nullable.
        /// Arithmetic on a null Qty yields null rather than treating it as 0.
        /// </summary>
        public int? Qty { set; get; }
        public int? QtyBad { get; set; }
        public string SourceID { set; get; }
        public string Price { set; get; }
        public string Amount { set; get; }
        public string QuantityShould { set; get; }
        public string Quantity { set; get; }
        public string CurrencyCode { set; get; }
        public string Remark { set; get; }
    }
}
