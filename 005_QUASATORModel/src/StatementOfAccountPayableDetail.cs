using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// 应付对账单_明细:StatementOfAccountPayableDetail
    /// </summary>
    [SugarTable("StatementOfAccountPayableDetail")]
    public class StatementOfAccountPayableDetail
    {
        /// <summary>
        /// 记录ID，主键
        /// </summary>
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID { get; set; }
        /// <summary>
        /// SOA记录ID
        /// </summary>
        [SugarColumn(ColumnName = "PRecordID")]
        public string PRecordID { get; set; }
        /// <summary>
        /// 账单类型
        /// </summary>
        [SugarColumn(ColumnName = "AmtType")]
        public string AmtType { get; set; }
        /// <summary>
        /// 入库单编号
        /// </summary>
        [SugarColumn(ColumnName = "IONumber")]
        public string IONumber { get; set; }
        /// <summary>
        /// 采购单
        /// </summary>
        [SugarColumn(ColumnName = "PONumber")]
        public string PONumber { get; set; }
        /// <summary>
        /// sku
        /// </summary>
        [SugarColumn(ColumnName = "ProductCode")]
        public string ProductCode { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        [SugarColumn(ColumnName = "Qty")]
        public int? Qty { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        [SugarColumn(ColumnName = "Price")]
        public decimal? Price { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        [SugarColumn(ColumnName = "Amt")]
        public decimal Amt { get; set; }
        /// <summary>
        /// 采购单/入库单ID
        /// </summary>
        [SugarColumn(ColumnName = "OrderRecordID")]
        public string OrderRecordID { get; set; }
        /// <summary>
        /// 应付对账单_明细-临时记录ID
        /// </summary>
        [SugarColumn(ColumnName = "PayableDtlRecordID")]
        public string PayableDtlRecordID { get; set; }
    }
}
