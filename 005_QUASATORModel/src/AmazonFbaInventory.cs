using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Maps one stock row of Amazon_FBA_Inventory for a seller SKU. The column names begin in
    /// lowercase ("sellerID", "productName" and so on), while the properties are PascalCase; the
    /// ColumnName values must keep that spelling. MfnListingExists and AfnListingExists are stored
    /// as strings, not bools, so checks compare text exactly. The quantities are all int?, and none
    /// of the totals is derived from the parts in this class. AfnWarehouseQuantity and
    /// AfnTotalQuantity are separate columns, and AfnTotalQuantity is documented as a
    /// special-handling count. Nothing here enforces that fulfillable, unsellable, reserved and
    /// inbound counts add up to any total. AvgSaleQty is a decimal forecast of daily sales, so it
    /// can hold a fraction, for example 2.5 units per day. ID is assigned by the database.
    /// </summary>
    [SugarTable("Amazon_FBA_Inventory")]
    public class AmazonFbaInventory
    {
        /// <summary>
        ///主键 ID


        /// </summary>           
        [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
        public int ID { get; set; }


        /// <summary>
        ///卖家ID




        /// </summary>           
        [SugarColumn(ColumnName="sellerID")]
        public string SellerID { get; set; }
        /// <summary>
        ///卖家Sku




        /// </summary>           
        [SugarColumn(ColumnName="sku")]
        public string Sku { get; set; }

        /// <summary>
        ///FNSku





        /// </summary>           
        [SugarColumn(ColumnName="fnsku")]
        public string Fnsku { get; set; }

        /// <summary>
        ///Asin


        /// </summary>           
        [SugarColumn(ColumnName="asin")]
        public string Asin { get; set; }

        /// <summary>
        ///商品名称






        /// </summary>           
        [SugarColumn(ColumnName="productName")]
        public string ProductName { get; set; }

        /// <summary>
        ///商品状态


        /// </summary>           
        [SugarColumn(ColumnName="condition")]
        public string Condition { get; set; }

        /// <summary>
        ///商品价格

        /// </summary>           
        [SugarColumn(ColumnName="price")]
        public decimal? Price { get; set; }

        /// <summary>
        ///自配送Listing是否存在





        /// </summary>           
        [SugarColumn(ColumnName="mfnListingExists")]
        public string MfnListingExists { get; set; }

        /// <summary>
        ///自配送可售数量





        /// </summary>           
        [SugarColumn(ColumnName="mfnFulfillableQuantity")]
        public int? MfnFulfillableQuantity { get; set; }

        /// <summary>
        ///FBA Listing是否存在





        /// </summary>           
        [SugarColumn(ColumnName="afnListingExists")]
        public string AfnListingExists { get; set; }

        /// <summary>
        ///FBA总数量


        /// </summary>           
        [SugarColumn(ColumnName="afnWarehouseQuantity")]
        public int? AfnWarehouseQuantity { get; set; }

        /// <summary>
        ///FBA可售数量


        /// </summary>           
        [SugarColumn(ColumnName="afnFulfillableQuantity")]
        public int? AfnFulfillableQuantity { get; set; }

        /// <summary>
        ///FBA不可售数量


        /// </summary>           
        [SugarColumn(ColumnName="afnUnsellableQuantity")]
        public int? AfnUnsellableQuantity { get; set; }

        /// <summary>
        ///FBA预留数量


        /// </summary>           
        [SugarColumn(ColumnName="afnReservedQuantity")]
        public int? AfnReservedQuantity { get; set; }

        /// <summary>
        ///FBA特殊处理数量




        /// </summary>           
        [SugarColumn(ColumnName="afnTotalQuantity")]
        public int? AfnTotalQuantity { get; set; }

        /// <summary>
        ///单位体积




        /// </summary>           
        [SugarColumn(ColumnName="perUnitVolume")]
        public decimal? PerUnitVolume { get; set; }

        /// <summary>
        ///FBA入库处理中数量



        /// </summary>           
        [SugarColumn(ColumnName="afnInboundWorkingQuantity")]
        public int? AfnInboundWorkingQuantity { get; set; }

        /// <summary>
        ///FBA入库运送中数量



        /// </summary>           
        [SugarColumn(ColumnName="afnInboundShippedQuantity")]
        public int? AfnInboundShippedQuantity { get; set; }

        /// <summary>
        ///FBA入库接受中数量



        /// </summary>           
        [SugarColumn(ColumnName="afnInboundReceivingQuantity")]
        public int? AfnInboundReceivingQuantity { get; set; }

        /// <summary>
        ///最后更新时间


        /// </summary>           
        [SugarColumn(ColumnName="lastUpdateTime")]
        public DateTime? LastUpdateTime { get; set; }

        /// <summary>
        ///预测日均销量
        /// </summary>           
        [SugarColumn(ColumnName="avgSaleQty")]
        public decimal? AvgSaleQty { get; set; }

    }
}
