using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// Maps one named stock-level formula in AmazonLocalStoreFormula. The readable Formula and its
    /// FormulaSql are stored as separate strings, and nothing here keeps them in step. Whoever
    /// edits one must update the other in the same save, together with Updater and UpdateTime.
    /// FormulaCode is the text used to look a formula up, but the class does not enforce that it is
    /// unique.
    /// </summary>
    [SugarTable("AmazonLocalStoreFormula")]
    public class AmazonLocalStoreFormula {
        /// <summary>
        /// Desc:自增ID
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// Desc:公式名称
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "FormulaName")]
        public string FormulaName { get; set; }
        /// <summary>
        /// Desc:公式编码
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "FormulaCode")]
        public string FormulaCode { get; set; }
        /// <summary>
        /// Desc:公式
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Formula")]
        public string Formula { get; set; }
        /// <summary>
        /// Desc:公式SQL
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "FormulaSql")]
        public string FormulaSql { get; set; }
        /// <summary>
        /// Desc:更新人编码
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Updater")]
        public string Updater { get; set; }
        /// <summary>
        /// Desc:更新时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }
    }
}
