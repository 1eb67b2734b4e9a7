using System;

namespace QUASATOR.Models.StoreManage.Response
{
    /// <summary>
    /// 亚马逊FBA库存容量返回结果
    /// </summary>
    public class FBAInventoryCapacityResponse
    {
        /// <summary>
        /// Plain data holder for one capacity snapshot per seller; it carries no mapping
        /// attributes, so column names are taken from the property names as written.
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Every figure in this row belongs to this seller only; rows from different sellers must
        /// not be added together.
        /// </summary>
        public string SellerID { get; set; }

        /// <summary>
        /// 同步日期
        /// </summary>
        public DateTime SynDate { get; set; }

        /// <summary>
        /// (在亚马逊的库存 + 在途的库存)/储存限制值
        /// </summary>
        public int QuantityUtilizationValue { get; set; }

        /// <summary>
        /// 储存限制值
        /// </summary>
        public int QuantityLimitValue { get; set; }


        /// <summary>
        /// 目前库容利用率
        /// </summary>
        public decimal UtilizationValue { get; set; }

        /// <summary>
        /// 目前储存限制 
        /// </summary>
        public string LimitValue { get; set; }

        /// <summary>
        /// 下次储存限制
        /// </summary>
        public string NextLimitValue { get; set; }

        /// <summary>
        /// 下次限制更新日期(亚马逊的库存监控测的下次限制时间)
        /// </summary>
        public string UpdatedStorageMonitor { get; set; }

        /// <summary>
        /// 时间节点四周的某一周
        /// </summary>
        public DateTime InputDate { get; set; }

        /// <summary>
        /// 该数据排序的序号
        /// </summary>
        public int InventoryPerformance { get; set; }

        /// <summary>
        /// 缩减超额库存
        /// </summary>
        public decimal ReduceExcessInventory { get; set; }

        /// <summary>
        /// 专注于提高销售额
        /// </summary>
        public decimal ImproveSellThrough { get; set; }

        /// <summary>
        /// 修复(滞销商品)
        /// </summary>
        public decimal FixListings { get; set; }

        /// <summary>
        /// 今日补货
        /// </summary>
        public decimal RestockToday { get; set; }

        /// <summary>
        /// 下载地址
        /// </summary>
        public string FileUrl { get; set; }

        /// <summary>
        /// 大件商品库容订单代理库存件数
        /// </summary>
        public int BulkyGoodsQty { get; set; }

        /// <summary>
        /// 大件商品库容订单代理库存上限件数
        /// </summary>
        public int BulkyGoodsQtyLimit { get; set; }

        /// <summary>
        /// 大件商品库容订单代理库存体积
        /// </summary>
        public decimal BulkyGoodsVol { get; set; }

        /// <summary>
        /// 大件商品库容订单代理库存上限体积
        /// </summary>
        public decimal BulkyGoodsVolLimit { get; set; }

        /// <summary>
        /// 服装商品库容订单代理库存件数
        /// </summary>
        public int ApparelQty { get; set; }


        /// <summary>
        /// 服装商品库容订单代理库存上限件数
        /// </summary>
        public int ApparelQtyLimit { get; set; }


        /// <summary>
        /// 服装商品库容订单代理库存体积
        /// </summary>
        public decimal ApparelVol { get; set; }

        /// <summary>
        /// 服装商品库容订单代理库存限体积
        /// </summary>
        public decimal ApparelVolLimit { get; set; }

        /// <summary>
        /// 鞋类商品库容订单代理库存件数
        /// </summary>
        public int FootwearQty { get; set; }

        /// <summary>
        /// 鞋类商品库容订单代理库存上限件数
        /// </summary>
        public int FootwearQtyLimit { get; set; }

        /// <summary>
        /// 鞋类商品库容订单代理库存体积
        /// </summary>
        public decimal FootwearVol { get; set; }

        /// <summary>
        /// 鞋类商品库容订单代理库存上限体积
        /// </summary>
        public decimal FootwearVolLimit { get; set; }

        /// <summary>
        /// 存储限制告警
        /// </summary>
        public string ExcessInventoryPerformanceStatus { get; set; }

        /// <summary>
        /// ExcessInventoryKPIIndicatorIndex
        /// </summary>
        public decimal ExcessInventoryKpiIndicatorIndex { get; set; }

        /// <summary>
        /// 高效销售的库存 - 表现状态
        /// </summary>
        public string SellThroughPerformanceStatus { get; set; }

        /// <summary>
        /// 高效销售的库存 - 表现指数
        /// </summary>
        public decimal SellThroughKpiIndicatorIndex { get; set; }

        /// <summary>
        /// 滞销商品 -表现状态
        /// </summary>
        public string StrandedInventoryPerformanceStatus { get; set; }

        /// <summary>
        /// 滞销商品 -表现指数
        /// </summary>
        public decimal StrandedInventoryKpiIndicatorIndex { get; set; }

        /// <summary>
        /// 在库库存 -表现状态
        /// </summary>
        public string InstockInventoryPerformanceStatus { get; set; }

        /// <summary>
        /// 在库库存 -表现指数
        /// </summary>
        public decimal InstockInventoryKpiIndicatorIndex { get; set; }

        /// <summary>
        /// 长期储存费费率到期库存件数
        /// </summary>
        public string ltlQuantityUtilizationValue { get; set; }


        /// <summary>
        /// 长期储存费费率到期库存体积
        /// </summary>
        public string ltlQuantityLimitValue { get; set; }


        /// <summary>
        /// 长期储存费费件数
        /// </summary>
        public string ltlQuantityQtyRemaining { get; set; }


        /// <summary>
        /// 长期储存长期储存费米费体积
        /// </summary>
        public string ltlUtilizationValue { get; set; }


        /// <summary>
        /// 长期储存费费体积
        /// </summary>
        public string ltlLimitValue { get; set; }

        /// <summary>
        /// 长期储存费费体积
        /// </summary>
        public string ltlQuantityVolRemaining { get; set; }

        /// <summary>
        /// 长期储存费费用大件商品库容库存
        /// </summary>
        public string ltlBulkyGoodsQty { get; set; }

        /// <summary>
        /// 长期储存费费用大件商品库容预期的长期储存费费订单代理库存上限件数
        /// </summary>
        public string ltlBulkyGoodsQtyLimit { get; set; }

        /// <summary>
        /// From here on the ltl figures are kept as strings, so sums or comparisons need parsing
        /// first and must cope with empty or non-numeric text.
        /// </summary>
        public string ltlBulkyGoodsQtyRemaining { get; set; }

        public string ltlBulkyGoodsVol { get; set; }

        public string ltlBulkyGoodsVolLimit { get; set; }

        public string ltlBulkyGoodsVolRemaining { get; set; }

        public string ltlApparelQty { get; set; }

        public string ltlApparelQtyLimit { get; set; }

        public string ltlApparelQtyRemaining { get; set; }

        public string ltlApparelVol { get; set; }

        public string ltlApparelVolLimit { get; set; }

        public string ltlApparelVolRemaining { get; set; }

        public string ltlFootwearQty { get; set; }

        public string ltlFootwearQtyLimit { get; set; }

        public string ltlFootwearQtyRemaining { get; set; }

        public string ltlFootwearVol { get; set; }

        public string ltlFootwearVolLimit { get; set; }

        public string ltlFootwearVolRemaining { get; set; }

        /// <summary>
        /// WeekNum and YearNum together identify a week; WeekNum alone repeats every year, so
        /// grouping or sorting needs both.
        /// </summary>
        public int WeekNum { get; set; }
        public int YearNum { get; set; }

        /// <summary>
        /// The OffSet values are double while the matching scores above are decimal, so comparing
        /// or subtracting them needs an explicit conversion.
        /// </summary>
        public double ReduceExcessInventoryOffSet { get; set; }

        public double ImproveSellThroughOffSet { get; set; }
        public double FixListingsOffSet { get; set; }
        public double RestockTodayOffSet { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }

    }
}
