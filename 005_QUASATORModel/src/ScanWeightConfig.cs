/*
 * Maps the ScanWeightConfig table, which stores weight-check settings. These are two on/off
 * switches and three thresholds: a warning weight, a product weight difference and a percentage
 * difference, each paired with a text unit. A current weight unit and a mode field, which chooses
 * between the number and percent differences, complete the row. Only storage is defined here;
 * nothing compares weights or converts units.
 */
using SqlSugar;
using System.Web;

namespace QUASATOR.Model
{
    /// <summary>
    /// The switches are bool?, so a row can hold null as a third state beside true and false.
    /// WarningByNumOrPercent is free text, so its allowed values are set only by the code that
    /// writes it.
    /// </summary>
    [SugarTable("ScanWeightConfig")]
    public class ScanWeightConfig
    {
        /// <summary>
        ///  自增ID
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// 启用重量验证
        /// </summary>
        [SugarColumn(ColumnName = "IsEnabledWeight")]
        public bool? IsEnabledWeight { get; set; }

        /// <summary>
        /// 启用预警
        /// </summary>
        [SugarColumn(ColumnName = "IsEnabledWarning")]
        public bool? IsEnabledWarning { get; set; }

        /// <summary>
        /// 重量
        /// </summary>
        [SugarColumn(ColumnName = "WarningWeight")]
        public decimal? WarningWeight { get; set; }

        /// <summary>
        /// 重量单位
        /// </summary>
        [SugarColumn(ColumnName = "WarningWeightUnit")]
        public string WarningWeightUnit { get; set; }

        /// <summary>
        /// 产品重量
        /// </summary>
        [SugarColumn(ColumnName = "WarningByPWeight")]
        public decimal? WarningByPWeight { get; set; }

        /// <summary>
        /// 产品重量单位
        /// </summary>
        [SugarColumn(ColumnName = "WarningByPWeightUnit")]
        public string WarningByPWeightUnit { get; set; }

        /// <summary>
        /// 差异百分比
        /// </summary>
        [SugarColumn(ColumnName = "WarningByPWeightPercent")]
        public decimal? WarningByPWeightPercent { get; set; }

        /// <summary>
        /// 百分比单位
        /// </summary>
        [SugarColumn(ColumnName = "WarningByPWeightPercentUnit")]
        public string WarningByPWeightPercentUnit { get; set; }

        /// <summary>
        /// 当前重量单位
        /// </summary>
        [SugarColumn(ColumnName = "CurWeightUnit")]
        public string CurWeightUnit { get; set; }

        /// <summary>
        ///    按产品重量差1或者按百分比差
        /// </summary>
        [SugarColumn(ColumnName = "WarningByNumOrPercent")]
        public string WarningByNumOrPercent { get; set; }
    }
}
