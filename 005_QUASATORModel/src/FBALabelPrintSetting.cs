/*
 * Maps the FBALabelPrintSetting table through SqlSugar: switches and text that decide which extra
 * parts go on a printed FNSKU label, namely the Made By text, store name, SKU or product code,
 * title and shipment ID.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// FNSKU打印设置表
    /// </summary>
    [SugarTable("FBALabelPrintSetting")]
    public class FBALabelPrintSetting
    {
        /// <summary>
        /// Database-generated primary key. Most switches are bool?, so NULL is a third state
        /// besides true and false; IsPrintTitle is a plain bool and reads false when it is left
        /// unset on a new object.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// FNSKU打印设置：Made By
        /// </summary>
        [SugarColumn(ColumnName = "IsPrintMadeBy")]
        public bool? IsPrintMadeBy { get; set; }
        /// <summary>
        /// FNSKU打印设置：Made By的内容
        /// </summary>
        [SugarColumn(ColumnName = "MadeByName")]
        public string MadeByName { get; set; }
        /// <summary>
        /// FNSKU打印设置：是否打印仓库名称
        /// </summary>
        [SugarColumn(ColumnName = "IsPrintStoreName")]
        public bool? IsPrintStoreName { get; set; }
        /// <summary>
        /// FNSKU打印设置：是否打印SKU或者缺货单编码
        /// </summary>
        [SugarColumn(ColumnName = "IsPrintSKUOrProductCode")]
        public bool? IsPrintSKUOrProductCode { get; set; }
        /// <summary>
        /// FNSKU打印设置：SKU或者产品编码的字段类型
        /// </summary>
        [SugarColumn(ColumnName = "PrintNameType")]
        public string PrintNameType { get; set; }
        /// <summary>
        /// FNSKU打印设置：是否打印标题（quan ming quans）
        /// </summary>
        [SugarColumn(ColumnName = "IsPrintTitle")]
        public bool IsPrintTitle { get; set; }
        /// <summary>
        /// FNSKU打印设置：是否打印物流单号
        /// </summary>
        [SugarColumn(ColumnName = "IsPrintShipmentID")]
        public bool? IsPrintShipmentID { get; set; }
    }
}
