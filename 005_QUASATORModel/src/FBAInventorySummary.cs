/*
 * Maps one row of the FBAInventorySummary table to an object through SqlSugar. Each row is an
 * inventory movement on a snapshot date, described by transaction type, FNSKU, SKU, product name,
 * fulfillment center, quantity and disposition, plus seller, report and merchant identifiers. ID
 * is a database-generated primary key, and SnapshotDate is the only non-nullable date.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 亚马逊FBA库存汇总表
    /// </summary>
    [SugarTable("FBAInventorySummary")]
    public class FBAInventorySummary
    {
        /// <summary>
        /// 主键ID
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// 快照日期
        /// </summary>
        [SugarColumn(ColumnName = "SnapshotDate")]
        public DateTime SnapshotDate { get; set; }
        /// <summary>
        /// 交易事件类型
        /// </summary>
        [SugarColumn(ColumnName = "TransactionType")]
        public string TransactionType { get; set; }
        /// <summary>
        /// FNSKU
        /// </summary>
        [SugarColumn(ColumnName = "FNSku")]
        public string FNSku { get; set; }
        /// <summary>
        /// SKU
        /// </summary>
        [SugarColumn(ColumnName = "SKU")]
        public string SKU { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        [SugarColumn(ColumnName = "ProductName")]
        public string ProductName { get; set; }
        /// <summary>
        /// 亚马逊交付中心ID
        /// </summary>
        [SugarColumn(ColumnName = "FulfillmentCenterId")]
        public string FulfillmentCenterId { get; set; }
        /// <summary>
        /// 库存数量
        /// </summary>
        [SugarColumn(ColumnName = "Quantity")]
        public int? Quantity { get; set; }
        /// <summary>
        /// 库存状态
        /// </summary>
        [SugarColumn(ColumnName = "Disposition")]
        public string Disposition { get; set; }
        /// <summary>
        /// Seller account the movement belongs to, stored as text.
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        /// Identifier of the report the row was read from.
        /// </summary>
        [SugarColumn(ColumnName = "ReportID")]
        public string ReportID { get; set; }
        /// <summary>
        /// Nullable update time, so it may be NULL for a row that was written once.
        /// </summary>
        [SugarColumn(ColumnName = "LastUpdateTime")]
        public DateTime? LastUpdateTime { get; set; }
        /// <summary>
        /// Merchant account identifier, held separately from SellerID.
        /// </summary>
        [SugarColumn(ColumnName = "MerchantId")]
        public string MerchantId { get; set; }
        
    }
}
