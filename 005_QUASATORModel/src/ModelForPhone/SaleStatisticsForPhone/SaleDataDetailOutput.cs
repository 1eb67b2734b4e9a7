using System.Collections.Generic;

namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone
{
    /// <summary>
    /// Per-item detail. The daily lists share an index with DayList, and the inventory figures are
    /// decimals.
    /// </summary>
    public class SaleDataDetailOutput
    {
        /// <summary>
        /// 日期列表
        /// </summary>
        public List<string> DayList { get; set; }
        /// <summary>
        /// 7日销售数_此月销售数列表
        /// </summary>
        public List<decimal> SaleQtyList { get; set; }
        /// <summary>
        /// 7日订单数_此月订单数列表
        /// </summary>
        public List<decimal> OrderQtyList { get; set; }
        /// <summary>
        /// 7日销售额_此月销售额列表
        /// </summary>
        public List<decimal> SaleMoneyList { get; set; }
        /// <summary>
        /// 7日流量数_此月流量数列表
        /// </summary>
        public List<int> SessionList { get; set; }
        /// <summary>
        /// 7日点击数_此月点击数列表
        /// </summary>
        public List<int> ClickList { get; set; }
        /// <summary>
        /// 库存-FBA-仓库中可用量
        /// </summary>
        public decimal Fulfillable { get; set; }
        /// <summary>
        /// 库存-FBA-亚马逊仓库中不可销售量
        /// </summary>
        public decimal Unsellable { get; set; }
        /// <summary>
        /// 库存-FBA-working | shipped | receiving等状态的库存量
        /// </summary>
        public decimal Working { get; set; }
        /// <summary>
        /// 库存-FBA-发往亚马逊但是未签收的量
        /// </summary>
        public decimal Inbound { get; set; }
        /// <summary>
        /// 库存-FBA-订单预定量；
        ///（pending 待调整）；
        ///（processing 已确认待出货）
        ///（pendingPickPack调整中、）；
        ///（pendingPick已调整待出库、）；
        ///（packed已出库待运输、）
        /// </summary>
        public decimal Reserved { get; set; }
        /// <summary>
        /// 库存-FBA-收货中的量
        /// </summary>
        public decimal Receiving { get; set; }
        /// <summary>
        /// 数据
        /// </summary>
        public List<SkuDetailSaleDataDto> SaleDataPerDayList { get; set; }
    }
}
