/*
 * Maps one row of K3Setting through SqlSugar attributes: the connection values for K3 Cloud,
 * default customer and organisation ids, rule ids, and a set of bool switches, one per kind of
 * document. Every property maps to a column of the same name.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// Connection to the accounting system (K3 Cloud) and the switches of what it synchronises.
    /// </summary>
    [SugarTable("K3Setting")]
    public class K3Setting
    {
        /// <summary>
        /// IsIdentity lets the database assign ID, so SqlSugar leaves it out of inserts and an
        /// unsaved object keeps 0.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public long ID { get; set; }

        [SugarColumn(ColumnName = "K3Url")]
        public string K3Url { get; set; }

        [SugarColumn(ColumnName = "K3DbId")]
        public string K3DbId { get; set; }

        [SugarColumn(ColumnName = "K3UserName")]
        public string K3UserName { get; set; }

        [SugarColumn(ColumnName = "K3Password")]
        public string K3Password { get; set; }

        [SugarColumn(ColumnName = "K3LcId")]
        public int K3LcId { get; set; }

        [SugarColumn(ColumnName = "DefaultCustId")]
        public string DefaultCustId { get; set; }

        [SugarColumn(ColumnName = "SaleOrgId")]
        public string SaleOrgId { get; set; }

        /// <summary>
        /// Both timestamps are nullable and have no server-time attribute, so whoever writes the
        /// row must set them.
        /// </summary>
        [SugarColumn(ColumnName = "CreateTime")]
        public DateTime? CreateTime { get; set; }

        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }

        [SugarColumn(ColumnName = "IsEnable")]
        public bool IsEnable { get; set; }

        [SugarColumn(ColumnName = "SaleOrderRuleId")]
        public string SaleOrderRuleId { get; set; }

        [SugarColumn(ColumnName = "SaleOutStockRuleId")]
        public string SaleOutStockRuleId { get; set; }

        /// <summary>
        /// Both values are plain ints with no enum in this model, so they are stored exactly as
        /// assigned.
        /// </summary>
        [SugarColumn(ColumnName = "DataSourceType")]
        public int DataSourceType { get; set; }

        [SugarColumn(ColumnName = "SaleOrdersAsPriceOrTotalStatic")]
        public int SaleOrdersAsPriceOrTotalStatic { get; set; }

        /// <summary>
        /// Nullable, so a row can leave the synchronisation start date unset.
        /// </summary>
        [SugarColumn(ColumnName = "SynStartDate")]
        public DateTime? SynStartDate { get; set; }

        /// <summary>
        /// Each Is* switch is a non-nullable bool, so a new object starts with every switch false.
        /// </summary>
        [SugarColumn(ColumnName = "IsSynProducts")]
        public bool IsSynProducts { get; set; }

        [SugarColumn(ColumnName = "IsSynBOM")]
        public bool IsSynBOM { get; set; }

        [SugarColumn(ColumnName = "IsFBAreplenishment")]
        public bool IsFBAreplenishment { get; set; }

        [SugarColumn(ColumnName = "IsSaleOrder")]
        public bool IsSaleOrder { get; set; }

        [SugarColumn(ColumnName = "IsSaleOut")]
        public bool IsSaleOut { get; set; }

        [SugarColumn(ColumnName = "IsSaleReturnStock")]
        public bool IsSaleReturnStock { get; set; }

        [SugarColumn(ColumnName = "IsRefundBill")]
        public bool IsRefundBill { get; set; }

        [SugarColumn(ColumnName = "IsFeePaymentBill")]
        public bool IsFeePaymentBill { get; set; }

        [SugarColumn(ColumnName = "IsSALCustMatMapping")]
        public bool IsSALCustMatMapping { get; set; }

        [SugarColumn(ColumnName = "IsTranSfeOut")]
        public bool IsTranSfeOut { get; set; }
    }
}
