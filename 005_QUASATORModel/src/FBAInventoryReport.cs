/*
 * Maps one row of the FBAInventoryReport table to an object through SqlSugar. Each row covers a
 * MerchantId, SKU and ProductDisposition over a period from BeginDay to EndDay: the opening
 * quantity and prices, the movements in between (received, shipped, customer and vendor returns,
 * adjustments, differences, in transit), and the closing quantity and prices. ID is flagged only
 * as an identity column that the database fills on insert, and no property is marked as primary
 * key. Most quantity and price columns are nullable, so a missing figure stays NULL rather than
 * zero.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 亚马逊库存报表
    /// </summary>
    [SugarTable("FBAInventoryReport")]
    public class FBAInventoryReport
    {
        /// <summary>
        /// 主键ID
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// 卖家帐户ID
        /// </summary>
        [SugarColumn(ColumnName = "MerchantId")]
        public string MerchantId { get; set; }
        /// <summary>
        /// SKU
        /// </summary>
        [SugarColumn(ColumnName = "SKU")]
        public string SKU { get; set; }
        /// <summary>
        /// 库存状态
        /// </summary>
        [SugarColumn(ColumnName = "ProductDisposition")]
        public string ProductDisposition { get; set; }
        /// <summary>
        /// 有效日期
        /// </summary>
        [SugarColumn(ColumnName = "BeginDay")]
        public DateTime BeginDay { get; set; }
        /// <summary>
        /// 期初数量
        /// </summary>
        [SugarColumn(ColumnName = "BeginQty")]
        public int? BeginQty { get; set; }
        /// <summary>
        /// 期初买入价（变动当日）
        /// </summary>
        [SugarColumn(ColumnName = "BeginBuyPrice")]
        public decimal? BeginBuyPrice { get; set; }
        /// <summary>
        /// Opening average first-transfer price, a nullable decimal kept alongside BeginBuyPrice.
        /// </summary>
        [SugarColumn(ColumnName = "BeginAvgFirstTranPrice")]
        public decimal? BeginAvgFirstTranPrice { get; set; }
        /// <summary>
        /// 收货数量
        /// </summary>
        [SugarColumn(ColumnName = "ReceivedQty")]
        public int? ReceivedQty { get; set; }
        /// <summary>
        /// 出货数量
        /// </summary>
        [SugarColumn(ColumnName = "OrdersQty")]
        public int? OrdersQty { get; set; }
        /// <summary>
        /// 客户退货数量
        /// </summary>
        [SugarColumn(ColumnName = "CustomerReturns")]
        public int? CustomerReturns { get; set; }
        /// <summary>
        /// 库存调整数量
        /// </summary>
        [SugarColumn(ColumnName = "Adjustments")]
        public int? Adjustments { get; set; }
        /// <summary>
        /// 供应商退货数量
        /// </summary>
        [SugarColumn(ColumnName = "VendorReturns")]
        public int? VendorReturns { get; set; }
        /// <summary>
        /// 差异数量盘盈盘亏
        /// </summary>
        [SugarColumn(ColumnName = "Difference")]
        public int? Difference { get; set; }
        /// <summary>
        /// 在途数量
        /// </summary>
        [SugarColumn(ColumnName = "RoadQty")]
        public int? RoadQty { get; set; }
        /// <summary>
        /// 期末数量
        /// </summary>
        [SugarColumn(ColumnName = "EndQty")]
        public int? EndQty { get; set; }
        /// <summary>
        /// 期末日期
        /// </summary>
        [SugarColumn(ColumnName = "EndDay")]
        public DateTime? EndDay { get; set; }
        /// <summary>
        /// 期末买入价
        /// </summary>
        [SugarColumn(ColumnName = "EndBuyPrice")]
        public decimal? EndBuyPrice { get; set; }
        /// <summary>
        /// Closing average first-transfer price, the counterpart of BeginAvgFirstTranPrice at
        /// EndDay.
        /// </summary>
        [SugarColumn(ColumnName = "EndAvgFirstTranPrice")]
        public decimal? EndAvgFirstTranPrice { get; set; }
        /// <summary>
        /// Input date of the row. It is nullable, unlike BeginDay, which is a non-nullable
        /// DateTime.
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }
        /// <summary>
        /// Time of the last change to the row; nullable, so a row that was never updated may hold
        /// NULL.
        /// </summary>
        [SugarColumn(ColumnName = "LastUpdate")]
        public DateTime? LastUpdate { get; set; }
        /// <summary>
        /// FNSKU of the item, stored next to SKU; neither is part of a key in this mapping.
        /// </summary>
        [SugarColumn(ColumnName = "FNSKU")]
        public string FNSKU { get; set; }
        
    }
}
