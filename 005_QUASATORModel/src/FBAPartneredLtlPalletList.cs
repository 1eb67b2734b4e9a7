using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// 亚马逊FBA大件栈板清单表
    /// </summary>
    [SugarTable("FBAPartneredLtlPalletList")]
    public class FBAPartneredLtlPalletList
    {
        /// <summary>
        /// 记录编号
        /// </summary>
        [SugarColumn(ColumnName = "RecordID")]
        public string RecordID { get; set; }
        /// <summary>
        /// 父单号
        /// </summary>
        [SugarColumn(ColumnName = "PRecordID")]
        public string PRecordID { get; set; }
        /// <summary>
        /// 箱子长度
        /// </summary>
        [SugarColumn(ColumnName = "PalletLength")]
        public decimal PalletLength { get; set; }
        /// <summary>
        /// 箱子宽度
        /// </summary>
        [SugarColumn(ColumnName = "PalletWidth")]
        public decimal PalletWidth { get; set; }
        /// <summary>
        /// 箱子高度
        /// </summary>
        [SugarColumn(ColumnName = "PalletHeight")]
        public decimal PalletHeight { get; set; }
        /// <summary>
        /// 箱子重量
        /// </summary>
        [SugarColumn(ColumnName = "PalletWeight")]
        public int PalletWeight { get; set; }
        /// <summary>
        /// 是否是摞放 0不摞放 1可摞放
        /// </summary>
        [SugarColumn(ColumnName = "IsStacked")]
        public int IsStacked { get; set; }
    }
}
