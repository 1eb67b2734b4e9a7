/*
 * Holds one stored formula per row of SaOrderTestFormula. Each row has a name, a code, the formula
 * text and a SQL form of it, tagged with a refund method, a seller ID and who last updated it. The
 * class only maps columns through SqlSugar; nothing here evaluates Formula or runs FormulaSql.
 */
using SqlSugar;
using System;
using System.Web;

namespace QUASATOR.Model
{
    /// <summary>
    /// No uniqueness is declared on RefundMethod, FormulaCode or SellerID. The table may therefore
    /// hold several rows for the same combination unless the database or callers prevent it.
    /// </summary>
    [SugarTable("SaOrderTestFormula")]
    public class SaOrderTestFormula
    {
        /// <summary>
        ///  自增ID
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// 退款方式
        /// </summary>
        [SugarColumn(ColumnName = "RefundMethod")]
        public string RefundMethod { get; set; }

        /// <summary>
        /// 公式名称
        /// </summary>
        [SugarColumn(ColumnName = "FormulaName")]
        public string FormulaName { get; set; }
        /// <summary>
        /// 公式编码
        /// </summary>
        [SugarColumn(ColumnName = "FormulaCode")]
        public string FormulaCode { get; set; }
        /// <summary>
        /// 公式
        /// </summary>
        [SugarColumn(ColumnName = "Formula")]
        public string Formula { get; set; }
        /// <summary>
        /// 公式Sql
        /// </summary>
        [SugarColumn(ColumnName = "FormulaSql")]
        public string FormulaSql { get; set; }

        /// <summary>
        /// 更新人
        /// </summary>
        [SugarColumn(ColumnName = "Updater")]
        public string Updater { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }
        /// <summary>
        /// 商户ID
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

    }
}
