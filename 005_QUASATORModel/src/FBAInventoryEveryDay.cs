using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 亚马逊FBA库存每日快照表
    /// </summary>
    [SugarTable("FBAInventoryEveryDay")]
    public class FBAInventoryEveryDay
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
        /// 库存数量
        /// </summary>
        [SugarColumn(ColumnName = "Quantity")]
        public int? Quantity { get; set; }
        /// <summary>
        /// 亚马逊交付中心ID
        /// </summary>
        [SugarColumn(ColumnName = "FulfillmentCenterId")]
        public string FulfillmentCenterId { get; set; }
        /// <summary>
        /// 库存状态
        /// </summary>
        [SugarColumn(ColumnName = "Disposition")]
        public string Disposition { get; set; }
        /// <summary>
        /// 国家
        /// </summary>
        [SugarColumn(ColumnName = "Country")]
        public string Country { get; set; }
        /// <summary>
        /// 店铺CustomerID
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        /// 库存报告ID
        /// </summary>
        [SugarColumn(ColumnName = "ReportID")]
        public string ReportID { get; set; }
        /// <summary>
        /// 最后更新时间
        /// </summary>
        [SugarColumn(ColumnName = "LastUpdateTime")]
        public DateTime? LastUpdateTime { get; set; }
        /// <summary>
        /// 卖家ID
        /// </summary>
        [SugarColumn(ColumnName = "MerchantId")]
        public string MerchantId { get; set; }
        
    }
}
