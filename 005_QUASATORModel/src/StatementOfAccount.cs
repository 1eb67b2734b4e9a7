using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// 月度对账:StatementOfAccount
    /// </summary>
    [SugarTable("StatementOfAccount")]
    public class StatementOfAccount
    {
        /// <summary>
        /// 记录ID，主键
        /// </summary>
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID { get; set; }
        /// <summary>
        /// 对账单编号
        /// </summary>
        [SugarColumn(ColumnName = "SOANumber")]
        public string SOANumber { get; set; }
        /// <summary>
        /// 账单开始日期
        /// </summary>
        [SugarColumn(ColumnName = "SOADateBegin")]
        public DateTime SOADateBegin { get; set; }
        /// <summary>
        /// 账单结算日期
        /// </summary>
        [SugarColumn(ColumnName = "SOADateEnd")]
        public DateTime SOADateEnd { get; set; }
        /// <summary>
        /// 供应商
        /// </summary>
        [SugarColumn(ColumnName = "VendorID")]
        public string VendorID { get; set; }
        /// <summary>
        /// 币种
        /// </summary>
        [SugarColumn(ColumnName = "CurrencyCode")]
        public string CurrencyCode { get; set; }
        /// <summary>
        /// 录入员
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }
        /// <summary>
        /// 录入日期
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime InputDate { get; set; }
        /// <summary>
        /// 确认员
        /// </summary>
        [SugarColumn(ColumnName = "ConfirmUserID")]
        public string ConfirmUserID { get; set; }
        /// <summary>
        /// 确认日期
        /// </summary>
        [SugarColumn(ColumnName = "ConfirmDate")]
        public DateTime? ConfirmDate { get; set; }
    }
}
