using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// FBA仓储容量限制
    /// </summary>
    [SugarTable("FBAStorageCapacity")]
    public class FBAStorageCapacity
    {
        /// <summary>
        /// 自增主键
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsIdentity = true)]
        public int ID { get; set; }
		
		/// <summary>
        /// 卖家ID
        /// </summary>
        [SugarColumn(ColumnName = "SellerID", IsPrimaryKey = true)]
        public string SellerID { get; set; }

		/// <summary>
        /// 日期
        /// </summary>
        [SugarColumn(ColumnName = "SynDate",  IsPrimaryKey = true)]
        public DateTime SynDate { get; set; }

		/// <summary>
        /// 库容（立方英尺为单位）—使用的仓储空间
        /// </summary>
        [SugarColumn(ColumnName = "QuantityUtilizationValue")]
        public int? QuantityUtilizationValue { get; set; }

        /// <summary>
        /// 库容（立方英尺为单位）—限制
        /// </summary>
        [SugarColumn(ColumnName = "QuantityLimitValue")]
        public int? QuantityLimitValue { get; set; }

		/// <summary>
        /// 仓储费空间（立方英尺为单位）—使用的仓储空间
        /// </summary>
        [SugarColumn(ColumnName = "UtilizationValue")]
        public decimal? UtilizationValue { get; set; }
		
		/// <summary>
        /// 仓储费空间（立方英尺为单位）—限制
        /// </summary>
        [SugarColumn(ColumnName = "LimitValue")]
        public string LimitValue { get; set; }

        /// <summary>
        /// 在下一段时间内仓储费空间限制
        /// </summary>
        [SugarColumn(ColumnName = "NextLimitValue")]
        public string NextLimitValue { get; set; }

        /// <summary>
        /// 下一段时间起始日期
        /// </summary>
        [SugarColumn(ColumnName = "UpdatedStorageMonitor")]
        public string UpdatedStorageMonitor { get; set; }

		/// <summary>
        /// 插入日期
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime InputDate { get; set; }

		/// <summary>
        /// 库存绩效指数
        /// </summary>
        [SugarColumn(ColumnName = "InventoryPerformance")]
        public int? InventoryPerformance { get; set; }

        /// <summary>
        /// 减少滞销库存
        /// </summary>
        [SugarColumn(ColumnName = "ReduceExcessInventory")]
        public decimal? ReduceExcessInventory { get; set; }
		
		/// <summary>
        /// 商品销售动力
        /// </summary>
        [SugarColumn(ColumnName = "ImproveSellThrough")]
        public decimal? ImproveSellThrough { get; set; }

		/// <summary>
        /// 修正Listings
        /// </summary>
        [SugarColumn(ColumnName = "FixListings")]
        public decimal? FixListings { get; set; }

		/// <summary>
        /// 报告日期
        /// </summary>
        [SugarColumn(ColumnName = "RestockToday")]
        public decimal? RestockToday { get; set; }
		
		/// <summary>
        /// Url地址
        /// </summary>
        [SugarColumn(ColumnName = "FileUrl")]
        public string FileUrl { get; set; }

        /// <summary>
        /// 减少库龄绩效状态
        /// </summary>
        [SugarColumn(ColumnName = "ExcessInventoryPerformanceStatus")]
        public string ExcessInventoryPerformanceStatus { get; set; }

        /// <summary>
        /// 减少库龄KPI指标指数
        /// </summary>
        [SugarColumn(ColumnName = "ExcessInventoryKpiIndicatorIndex")]
        public decimal? ExcessInventoryKpiIndicatorIndex { get; set; }

        /// <summary>
        /// 提升售罄率绩效状态
        /// </summary>
        [SugarColumn(ColumnName = "SellThroughPerformanceStatus")]
        public string SellThroughPerformanceStatus { get; set; }

        /// <summary>
        /// 提升售罄率KPI指标指数
        /// </summary>
        [SugarColumn(ColumnName = "SellThroughKpiIndicatorIndex")]
        public decimal? SellThroughKpiIndicatorIndex { get; set; }

        /// <summary>
        /// 处理长短期滞销库存绩效
        /// </summary>
        [SugarColumn(ColumnName = "StrandedInventoryPerformanceStatus")]
        public string StrandedInventoryPerformanceStatus { get; set; }

        /// <summary>
        /// 处理长短期滞销库存KPI指标指数
        /// </summary>
        [SugarColumn(ColumnName = "StrandedInventoryKpiIndicatorIndex")]
        public decimal? StrandedInventoryKpiIndicatorIndex { get; set; }

        /// <summary>
        /// 提升库存到位绩效状态
        /// </summary>
        [SugarColumn(ColumnName = "InstockInventoryPerformanceStatus")]
        public string InstockInventoryPerformanceStatus { get; set; }

        /// <summary>
        /// 提升库存到位KPI指标指数
        /// </summary>
        [SugarColumn(ColumnName = "InstockInventoryKpiIndicatorIndex")]
        public decimal? InstockInventoryKpiIndicatorIndex { get; set; }

        /// <summary>
        /// 超气瓶仓储费大件商品数量
        /// </summary>
        [SugarColumn(ColumnName = "BulkyGoodsQty")]
        public int? BulkyGoodsQty { get; set; }

        /// <summary>
        /// 超气瓶仓储费大件商品数量限制
        /// </summary>
        [SugarColumn(ColumnName = "BulkyGoodsQtyLimit")]
        public int? BulkyGoodsQtyLimit { get; set; }

        /// <summary>
        /// 超气瓶仓储费大件物品占比
        /// </summary>
        [SugarColumn(ColumnName = "BulkyGoodsVol")]
        public decimal? BulkyGoodsVol { get; set; }

        /// <summary>
        /// 超气瓶仓储费大件物品占比限制
        /// </summary>
        [SugarColumn(ColumnName = "BulkyGoodsVolLimit")]
        public decimal? BulkyGoodsVolLimit { get; set; }

        /// <summary>
        /// 服装商品数量
        /// </summary>
        [SugarColumn(ColumnName = "ApparelQty")]
        public int? ApparelQty { get; set; }

        /// <summary>
        /// 服装商品数量限制
        /// </summary>
        [SugarColumn(ColumnName = "ApparelQtyLimit")]
        public int? ApparelQtyLimit { get; set; }

        /// <summary>
        /// 超气瓶仓储费服装物品占比
        /// </summary>
        [SugarColumn(ColumnName = "ApparelVol")]
        public decimal? ApparelVol { get; set; }

        /// <summary>
        /// 超气瓶仓储费服装物品占比限制
        /// </summary>
        [SugarColumn(ColumnName = "ApparelVolLimit")]
        public decimal? ApparelVolLimit { get; set; }

        /// <summary>
        /// 鞋类商品数量
        /// </summary>
        [SugarColumn(ColumnName = "FootwearQty")]
        public int? FootwearQty { get; set; }

        /// <summary>
        /// 鞋类商品数量限制
        /// </summary>
        [SugarColumn(ColumnName = "FootwearQtyLimit")]
        public int? FootwearQtyLimit { get; set; }

        /// <summary>
        /// 超气瓶仓储费鞋类物品占比
        /// </summary>
        [SugarColumn(ColumnName = "FootwearVol")]
        public decimal? FootwearVol { get; set; }

        /// <summary>
        /// 超气瓶仓储费鞋类物品占比限制
        /// </summary>
        [SugarColumn(ColumnName = "FootwearVolLimit")]
        public decimal? FootwearVolLimit { get; set; }
    }
}
