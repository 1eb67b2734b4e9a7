/*
 * Maps VendorPayableAdvanceDetail, whose rows each record an advance amount (Amt) in a currency
 * against a purchase order number, with who created it and when, an optional TakeOutAmt and
 * PayDate, and a remark. Amt and InputDate are non-nullable, so an unset Amt stores 0 and an unset
 * InputDate stores DateTime.MinValue, whereas TakeOutAmt and PayDate can stay null.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("VendorPayableAdvanceDetail")]
    public partial class VendorPayableAdvanceDetail
    {
        /// <summary>
        /// String primary key with no identity, so the caller assigns it before inserting.
        /// </summary>
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID { get; set; }
        /// <summary>
        /// OrderRecordID is a plain string column; no mapping links it to another entity, so any
        /// relation is kept only by matching values.
        /// </summary>
        [SugarColumn(ColumnName = "OrderRecordID")]
        public string OrderRecordID { get; set; }
        /// <summary>
        /// 采购单号
        /// </summary>
        [SugarColumn(ColumnName = "PONumber")]
        public string PONumber { get; set; }
        /// <summary>
        /// 预付款金额
        /// </summary>
        [SugarColumn(ColumnName = "Amt")]
        public decimal Amt { get; set; }
        /// <summary>
        /// 币别
        /// </summary>
        [SugarColumn(ColumnName = "CurrencyCode")]
        public string CurrencyCode { get; set; }
        /// <summary>
        /// 产生用户
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }
        /// <summary>
        /// 产生日期
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime InputDate { get; set; }
        /// <summary>
        /// 抵扣金额
        /// </summary>
        [SugarColumn(ColumnName = "TakeOutAmt")]
        public decimal? TakeOutAmt { get; set; }
        /// <summary>
        /// 付款日期
        /// </summary>
        [SugarColumn(ColumnName = "PayDate")]
        public DateTime? PayDate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }
    }
}
