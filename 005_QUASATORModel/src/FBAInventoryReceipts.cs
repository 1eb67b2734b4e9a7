/*
 * Maps each row of the FBAInventoryReceipts table to an object through SqlSugar: one received
 * FNSKU/SKU line with its date, quantity, shipment and fulfillment center. Besides the received
 * data, it carries a record number, price, shipping fee, declared gross, a link to a batch
 * out-store record, and AllotQty, the amount already allotted to batches. ID is assigned by the
 * database on insert, and AllotQty is non-nullable, so a newly built object starts at 0 allotted.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 亚马逊FBA收货表
    /// </summary>
    [SugarTable("FBAInventoryReceipts")]
    public class FBAInventoryReceipts
    {
        
        /// <summary>
        /// 主键ID
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// 收获日期
        /// </summary>
        [SugarColumn(ColumnName = "ReceivedDate")]
        public DateTime ReceivedDate { get; set; }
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
        /// 收货数量
        /// </summary>
        [SugarColumn(ColumnName = "Quantity")]
        public int? Quantity { get; set; }
        /// <summary>
        /// FBA发货单号
        /// </summary>
        [SugarColumn(ColumnName = "ShipmentID")]
        public string ShipmentID { get; set; }
        /// <summary>
        /// 亚马逊交付中心ID
        /// </summary>
        [SugarColumn(ColumnName = "FulfillmentCenterId")]
        public string FulfillmentCenterId { get; set; }
        /// <summary>
        /// Seller account the row belongs to, kept as a nullable text column that has no key role.
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        /// Identifier of the report the row was read from, kept as text.
        /// </summary>
        [SugarColumn(ColumnName = "ReportID")]
        public string ReportID { get; set; }
        /// <summary>
        /// Nullable, so a row that was never updated can hold NULL here.
        /// </summary>
        [SugarColumn(ColumnName = "LastUpdateTime")]
        public DateTime? LastUpdateTime { get; set; }
        /// <summary>
        /// Merchant account identifier, stored separately from SellerID.
        /// </summary>
        [SugarColumn(ColumnName = "MerchantId")]
        public string MerchantId { get; set; }
        /// <summary>
        /// 规则：PH +  年  + 月 + 日 + 8位数序号(出库单，库存成本表，批次出库单)
        /// </summary>
        [SugarColumn(ColumnName = "RecordID")]
        public string RecordID { get; set; }
        /// <summary>
        /// 物流显示价格
        /// </summary>
        [SugarColumn(ColumnName = "Price")]
        public decimal? Price { get; set; }
        /// <summary>
        /// Shipping fee for the receipt line. Like Price and DeclaredGross it is nullable, so a
        /// missing cost stays NULL rather than zero.
        /// </summary>
        [SugarColumn(ColumnName = "ShippingFee")]
        public decimal? ShippingFee { get; set; }
        /// <summary>
        /// 海关申报总价
        /// </summary>
        [SugarColumn(ColumnName = "DeclaredGross")]
        public decimal? DeclaredGross { get; set; }
        /// <summary>
        /// 批次出库单记录ID
        /// </summary>
        [SugarColumn(ColumnName = "BatchOutStoreID")]
        public string BatchOutStoreID { get; set; }
        /// <summary>
        /// 存储已分配过批次的数量
        /// </summary>
        [SugarColumn(ColumnName = "AllotQty")]
        public int AllotQty { get; set; }
    }
}
