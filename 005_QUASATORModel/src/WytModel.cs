/*
 * SqlSugar entities for five tables: WYTInboundOrder, WYTOutboundOrder, WYTReturnOrder, WYTStore
 * and YKDStore. Each class maps its PascalCase properties onto the table's own column names
 * through SugarColumn, keys rows on a string RecordID that is neither identity nor generated here,
 * and carries an AccountID string. Column types differ from table to table: several quantities,
 * weights and dates are strings, while others are nullable or plain numbers. Values must therefore
 * be converted to each property's type before assignment, and string fields need parsing before
 * any arithmetic or date comparison.
 */
using System;
using SqlSugar;


namespace QUASATOR.Model
{
    /// <summary>
    /// Inbound order row. Weight and volume are strings while the package and item counts are int?,
    /// and each measured value has an inspection counterpart of the same type. Comparing declared
    /// with inspected values therefore means parsing the strings but only null-checking the counts.
    /// </summary>
    [SugarTable("WYTInboundOrder")]
    public class WYTInboundOrder
    {
        /// <summary>
        /// Primary key without IsIdentity, so SqlSugar inserts whatever value the caller set, and
        /// updates and deletes by entity match on it. It must be filled before saving.
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, ColumnName = "RecordID")]
        public string RecordID { get; set; }
        [SugarColumn(ColumnName = "AccountID")]
        public string AccountID { get; set; }
        [SugarColumn(ColumnName = "orderNo")]
        public string OrderNo { get; set; }
        [SugarColumn(ColumnName = "status")]
        public string Status { get; set; }
        [SugarColumn(ColumnName = "weight")]
        public string Weight { get; set; }
        [SugarColumn(ColumnName = "inspectionWeight")]
        public string InspectionWeight { get; set; }
        [SugarColumn(ColumnName = "volume")]
        public string Volume { get; set; }
        [SugarColumn(ColumnName = "inspectionVolume")]
        public string InspectionVolume { get; set; }
        [SugarColumn(ColumnName = "totalPackageQty")]
        public int? TotalPackageQty { get; set; }
        [SugarColumn(ColumnName = "inspectionTotalPackageQty")]
        public int? InspectionTotalPackageQty { get; set; }
        [SugarColumn(ColumnName = "totalItemQty")]
        public int? TotalItemQty { get; set; }
        [SugarColumn(ColumnName = "inspectionTotalItemQty")]
        public int? InspectionTotalItemQty { get; set; }
        /// <summary>
        /// Kept as a string, so no date parsing or time-zone handling happens on read or write, and
        /// sorting on it compares text.
        /// </summary>
        [SugarColumn(ColumnName = "orderCreateDate")]
        public string OrderCreateDate { get; set; }


    }

    /// <summary>
    /// Outbound order row with one sku and one item count per row. Itemqty is a plain int and reads
    /// 0 when unset, while Weight is decimal? and can stay null.
    /// </summary>
    [SugarTable("WYTOutboundOrder")]
    public class WYTOutboundOrder
    {
        [SugarColumn(IsPrimaryKey = true, ColumnName = "RecordID")]
        public string RecordID { get; set; }
        [SugarColumn(ColumnName = "AccountID")]
        public string AccountID { get; set; }
        [SugarColumn(ColumnName = "exwarehouseId")]
        public string ExwarehouseId { get; set; }
        [SugarColumn(ColumnName = "ontimeStatus")]
        public string OntimeStatus { get; set; }
        /// <summary>
        /// StorageOntime, ServiceStandardTime and ServiceCompleteTime are strings, not dates, so
        /// comparing them as times requires parsing them first.
        /// </summary>
        [SugarColumn(ColumnName = "storageOntime")]
        public string StorageOntime { get; set; }
        [SugarColumn(ColumnName = "serviceStandardTime")]
        public string ServiceStandardTime { get; set; }
        [SugarColumn(ColumnName = "serviceCompleteTime")]
        public string ServiceCompleteTime { get; set; }
        [SugarColumn(ColumnName = "sku")]
        public string Sku { get; set; }
        [SugarColumn(ColumnName = "itemqty")]
        public int Itemqty { get; set; }
        [SugarColumn(ColumnName = "weight")]
        public decimal? Weight { get; set; }
        [SugarColumn(ColumnName = "countryName")]
        public string CountryName { get; set; }
        [SugarColumn(ColumnName = "documentNo")]
        public string DocumentNo { get; set; }
        [SugarColumn(ColumnName = "eBaySellerID")]
        public string EBaySellerID { get; set; }
        /// <summary>
        /// Status and StatusName are separate columns; nothing here keeps the name in step with the
        /// status value.
        /// </summary>
        [SugarColumn(ColumnName = "status")]
        public string Status { get; set; }
        [SugarColumn(ColumnName = "sellerOrderNo")]
        public string SellerOrderNo { get; set; }
        [SugarColumn(ColumnName = "statusName")]
        public string StatusName { get; set; }
        [SugarColumn(ColumnName = "warehouseId")]
        public string WarehouseId { get; set; }
        [SugarColumn(ColumnName = "warehouseName")]
        public string WarehouseName { get; set; }
        [SugarColumn(ColumnName = "deliverywayId")]
        public string DeliverywayId { get; set; }
        [SugarColumn(ColumnName = "deliverywayName")]
        public string DeliverywayName { get; set; }
        [SugarColumn(ColumnName = "trackingNo")]
        public string TrackingNo { get; set; }
        [SugarColumn(ColumnName = "name")]
        public string Name { get; set; }
        [SugarColumn(ColumnName = "bpName")]
        public string BpName { get; set; }
        /// <summary>
        /// DateOrdered is non-nullable, so a new object carries DateTime.MinValue until it is set.
        /// DateFinish is nullable and stays null for an order with no finish time.
        /// </summary>
        [SugarColumn(ColumnName = "dateOrdered")]
        public DateTime DateOrdered { get; set; }
        [SugarColumn(ColumnName = "dateFinish")]
        public DateTime? DateFinish { get; set; }
        /// <summary>
        /// IsShareOrder and IsEBayOrder are flags held as strings, so the data written, not this
        /// class, decides which values they take.
        /// </summary>
        [SugarColumn(ColumnName = "isShareOrder")]
        public string IsShareOrder { get; set; }
        [SugarColumn(ColumnName = "cBpartnerId")]
        public string CBpartnerId { get; set; }
        [SugarColumn(ColumnName = "cFromBpartnerId")]
        public string CFromBpartnerId { get; set; }
        [SugarColumn(ColumnName = "cToBpartnerId")]
        public string CToBpartnerId { get; set; }
        [SugarColumn(ColumnName = "postal")]
        public string Postal { get; set; }
        [SugarColumn(ColumnName = "isEBayOrder")]
        public string IsEBayOrder { get; set; }

    }

    /// <summary>
    /// Return order row. QtyItemNum is its only numeric column, and CreateDate stays a string.
    /// OutboundOrderNo and SellerOrderNo are plain strings with no navigation property, so any link
    /// to other order rows has to be made by matching values in queries.
    /// </summary>
    [SugarTable("WYTReturnOrder")]
    public class WYTReturnOrder
    {
        [SugarColumn(IsPrimaryKey = true, ColumnName = "RecordID")]
        public string RecordID { get; set; }
        [SugarColumn(ColumnName = "AccountID")]
        public string AccountID { get; set; }
        [SugarColumn(ColumnName = "returnGoodsOrderNo")]
        public string ReturnGoodsOrderNo { get; set; }
        [SugarColumn(ColumnName = "expressNo")]
        public string ExpressNo { get; set; }
        [SugarColumn(ColumnName = "originCode")]
        public string OriginCode { get; set; }
        [SugarColumn(ColumnName = "qtyItemNum")]
        public int? QtyItemNum { get; set; }
        [SugarColumn(ColumnName = "rmaNo")]
        public string RmaNo { get; set; }
        [SugarColumn(ColumnName = "outboundOrderNo")]
        public string OutboundOrderNo { get; set; }
        [SugarColumn(ColumnName = "sellerOrderNo")]
        public string SellerOrderNo { get; set; }
        [SugarColumn(ColumnName = "destroyOutboundOrder")]
        public string DestroyOutboundOrder { get; set; }
        [SugarColumn(ColumnName = "buyername")]
        public string Buyername { get; set; }
        /// <summary>
        /// ColumnName must match the table's column exactly, while the property name can change
        /// freely.
        /// </summary>
        [SugarColumn(ColumnName = "retrunReason")]
        public string RetrunReason { get; set; }
        [SugarColumn(ColumnName = "warehouseCode")]
        public string WarehouseCode { get; set; }
        [SugarColumn(ColumnName = "createDate")]
        public string CreateDate { get; set; }
        [SugarColumn(ColumnName = "status")]
        public string Status { get; set; }
    }


    /// <summary>
    /// Stock row holding product, warehouse and quantity columns. Every quantity, including
    /// Inventory, QtyAvailable and the reserved, pipeline and share figures, is a string, whereas
    /// weight and the three dimensions are decimal?. Totals across rows therefore need each
    /// quantity parsed, and a missing dimension reads as null rather than 0.
    /// </summary>
    [SugarTable("WYTStore")]
    public class WYTStore
    {
        [SugarColumn(IsPrimaryKey = true, ColumnName = "RecordID")]
        public string RecordID { get; set; }
        [SugarColumn(ColumnName = "AccountID")]
        public string AccountID { get; set; }
        [SugarColumn(ColumnName = "productCode")]
        public string ProductCode { get; set; }
        [SugarColumn(ColumnName = "productName")]
        public string ProductName { get; set; }
        [SugarColumn(ColumnName = "warehouseID")]
        public string WarehouseID { get; set; }
        [SugarColumn(ColumnName = "warehouseCode")]
        public string WarehouseCode { get; set; }
        [SugarColumn(ColumnName = "warehouseName")]
        public string WarehouseName { get; set; }
        [SugarColumn(ColumnName = "inventory")]
        public string Inventory { get; set; }
        [SugarColumn(ColumnName = "qtyAvailable")]
        public string QtyAvailable { get; set; }
        [SugarColumn(ColumnName = "prohibitUsableQty")]
        public string ProhibitUsableQty { get; set; }
        [SugarColumn(ColumnName = "pipelineInventory")]
        public string PipelineInventory { get; set; }
        [SugarColumn(ColumnName = "reservedInventory")]
        public string ReservedInventory { get; set; }
        [SugarColumn(ColumnName = "qtySw")]
        public string QtySw { get; set; }
        [SugarColumn(ColumnName = "specification")]
        public string Specification { get; set; }
        [SugarColumn(ColumnName = "qtyShareStorage")]
        public string QtyShareStorage { get; set; }
        /// <summary>
        /// IsActive is a string flag, not a bool.
        /// </summary>
        [SugarColumn(ColumnName = "isActive")]
        public string IsActive { get; set; }
        [SugarColumn(ColumnName = "qtySellHisOut")]
        public string QtySellHisOut { get; set; }
        /// <summary>
        /// There is no unit column, so weight and dimensions are in whatever unit the writer used.
        /// </summary>
        [SugarColumn(ColumnName = "productWeight")]
        public decimal? ProductWeight { get; set; }
        [SugarColumn(ColumnName = "productLength")]
        public decimal? ProductLength { get; set; }
        [SugarColumn(ColumnName = "productHeight")]
        public decimal? ProductHeight { get; set; }
        [SugarColumn(ColumnName = "productWidth")]
        public decimal? ProductWidth { get; set; }

    }

    /// <summary>
    /// YKDStore row with snake_case column names. Unlike WYTStore, every quantity is int? and the
    /// sales value is decimal?, so arithmetic works directly once nulls are handled. For example,
    /// Sellable null plus Reserved 3 gives null under C# lifted arithmetic unless each value is
    /// coalesced to 0 first.
    /// </summary>
    [SugarTable("YKDStore")]
    public class YKDStore
    {
        [SugarColumn(IsPrimaryKey = true, ColumnName = "RecordID")]
        public string RecordID { get; set; }
        /// <summary>
        /// AccountID keeps the PascalCase column name, unlike the snake_case columns after it.
        /// </summary>
        [SugarColumn(ColumnName = "AccountID")]
        public string AccountID { get; set; }
        [SugarColumn(ColumnName = "product_sku")]
        public string ProductSku { get; set; }
        [SugarColumn(ColumnName = "product_barcode")]
        public string ProductBarcode { get; set; }
        [SugarColumn(ColumnName = "warehouse_code")]
        public string WarehouseCode { get; set; }
        [SugarColumn(ColumnName = "warehouse_desc")]
        public string WarehouseDesc { get; set; }
        [SugarColumn(ColumnName = "safeqty")]
        public int? Safeqty { get; set; }
        [SugarColumn(ColumnName = "onway")]
        public int? Onway { get; set; }
        [SugarColumn(ColumnName = "pending")]
        public int? Pending { get; set; }
        [SugarColumn(ColumnName = "sellable")]
        public int? Sellable { get; set; }
        [SugarColumn(ColumnName = "unsellable")]
        public int? Unsellable { get; set; }
        [SugarColumn(ColumnName = "reserved")]
        public int? Reserved { get; set; }
        [SugarColumn(ColumnName = "shipped")]
        public int? Shipped { get; set; }
        [SugarColumn(ColumnName = "sold_shared")]
        public int? SoldShared { get; set; }
        [SugarColumn(ColumnName = "stocking")]
        public int? Stocking { get; set; }
        [SugarColumn(ColumnName = "pi_no_stock")]
        public int? PiNoStock { get; set; }
        [SugarColumn(ColumnName = "tune_out")]
        public int? TuneOut { get; set; }
        [SugarColumn(ColumnName = "tune_in")]
        public int? TuneIn { get; set; }
        /// <summary>
        /// Nullable decimal; null means no value was stored, which is different from 0.
        /// </summary>
        [SugarColumn(ColumnName = "product_sales_value")]
        public decimal? ProductSalesValue { get; set; }
    }
}
