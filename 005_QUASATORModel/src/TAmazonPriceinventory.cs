using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// 亚马逊_价格库存更新记录表:T_Amazon_PriceInventory
    /// </summary>
    [SugarTable("T_Amazon_PriceInventory")]
    public class TAmazonPriceinventory
    {
        /// <summary>
        /// Identity primary key assigned by the database. After an insert, read it back from the
        /// insert result rather than trusting the entity's value.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// Operate: Listing的操作类型。 Price-价格更新, Inventory-库存更新, Fuifillment-配送类型更新。
        /// </summary>
        [SugarColumn(ColumnName = "Operate")]
        public string Operate { get; set; }
        /// <summary>
        /// SellerId：店铺的SellerId
        /// </summary>
        [SugarColumn(ColumnName = "SellerId")]
        public string SellerId { get; set; }
        /// <summary>
        /// Status：状态，0-添加完成，1-更新完成，2-记录无效或者失败
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public int Status { get; set; }
        /// <summary>
        /// SKU
        /// </summary>
        [SugarColumn(ColumnName = "Sku")]
        public string Sku { get; set; }
        /// <summary>
        /// OperateValue
        /// </summary>
        [SugarColumn(ColumnName = "OperateValue")]
        public string OperateValue { get; set; }
        /// <summary>
        /// SwitchFulfillmentTo：配送类型SWITCH_TO_AMAZON_FULFILLMENT转AMAZON, SWITCH_TO_MERCHANT_FULFILLMENT转FBM
        /// </summary>
        [SugarColumn(ColumnName = "SwitchFulfillmentTo")]
        public string SwitchFulfillmentTo { get; set; }
        /// <summary>
        /// 特价开始日期
        /// </summary>
        [SugarColumn(ColumnName = "SaleStartDate")]
        public DateTime? SaleStartDate { get; set; }
        /// <summary>
        /// 特价结束日期
        /// </summary>
        [SugarColumn(ColumnName = "SaleEndDate")]
        public DateTime? SaleEndDate { get; set; }
        /// <summary>
        /// 特价价格
        /// </summary>
        [SugarColumn(ColumnName = "SalePrice")]
        public decimal? SalePrice { get; set; }
        /// <summary>
        /// 录入日期
        /// </summary>
        [SugarColumn(ColumnName = "AddTime")]
        public DateTime AddTime { get; set; }
        /// <summary>
        /// 修改日期
        /// </summary>
        [SugarColumn(ColumnName = "LastTime")]
        public DateTime? LastTime { get; set; }
        /// <summary>
        /// 处理时间
        /// </summary>
        [SugarColumn(ColumnName = "fulfillmentLatency")]
        public int? FulfillmentLatency { get; set; }
        /// <summary>
        /// 币种
        /// </summary>
        [SugarColumn(ColumnName = "Currency")]
        public string Currency { get; set; }
        /// <summary>
        /// OperationType
        /// </summary>
        [SugarColumn(ColumnName = "OperationType")]
        public string OperationType { get; set; }
        /// <summary>
        /// 请求日志
        /// </summary>
        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }
        /// <summary>
        /// 添加人编号
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }
    }
}
