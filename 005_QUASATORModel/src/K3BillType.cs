using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// 对应K3系统中单据类型
    /// </summary>
    [SugarTable("K3BillType")]
    public class K3BillType
    {
        /// <summary>
        /// The database generates this value on insert; it is not part of the key.
        /// </summary>
        [SugarColumn(ColumnName = "Id",IsIdentity = true)]
        public int Id { get; set; }

        /// <summary>
        /// 集成后的数据类型
        /// </summary>
        [SugarColumn(ColumnName = "BillType", IsPrimaryKey = true)]
        public string BillType { get; set; }

        /// <summary>
        /// K3对应数据类型编码
        /// </summary>
        [SugarColumn(ColumnName = "K3BillTypeCode")]
        public string K3BillTypeCode { get; set; }

        /// <summary>
        /// K3对应数据类型名
        /// </summary>
        [SugarColumn(ColumnName = "K3BillTypeCodeName")]
        public string K3BillTypeCodeName { get; set; }

        /// <summary>
        /// SQL表对应列
        /// </summary>
        [SugarColumn(ColumnName = "SqlTableColumn")]
        public string SqlTableColumn { get; set; }

        /// <summary>
        /// SQL条件
        /// </summary>
        [SugarColumn(ColumnName = "SqlCondition")]
        public string SqlCondition { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public int? Status { get; set; }

        /// <summary>
        /// 数据源类型  1为财务数据，2为广告数据
        /// </summary>
        [SugarColumn(ColumnName = "DataSourceType")]
        public string DataSourceType { get; set; }

        /// <summary>
        /// 站点名
        /// </summary>
        [SugarColumn(ColumnName = "MarketPlaceName")]
        public string MarketPlaceName { get; set; }

        /// <summary>
        /// 业务科目
        /// </summary>
        [SugarColumn(ColumnName = "Category")]
        public string Category { get; set; }

        /// <summary>
        /// SQL表对应列含税
        /// </summary>
        [SugarColumn(ColumnName = "SqlTableColumnTax")]
        public string SqlTableColumnTax { get; set; }

        /// <summary>
        /// 是否含税 1为是 0为否
        /// </summary>
        [SugarColumn(ColumnName = "IfIncludingTax")]
        public int? IfIncludingTax { get; set; }

    }
}
