using System.Collections.Generic;

namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone
{
    /// <summary>
    /// Hourly comparison of today and yesterday. The hourly lists are meant to have 24 entries, one
    /// per hour.
    /// </summary>
    public class OutputOldDto
    {
        #region 每小时的销售数据
        /// <summary>
        /// 近1日订单数_24小时列表
        /// </summary>
        public List<int> TodayOrderQtyList { get; set; }
        /// <summary>
        /// 近1日销售总数_24小时列表
        /// </summary>
        public List<int> TodaySaleQtyList { get; set; }
        /// <summary>
        /// 每1小时销售总额列表
        /// </summary>
        public List<decimal> TodaySaleMoneyList { get; set; }
        /// <summary>
        /// 昨天订单数_24小时列表
        /// </summary>
        public List<int> YestodayOrderQtyList { get; set; }
        /// <summary>
        /// 昨天销售总数_24小时列表
        /// </summary>
        public List<int> YestodaySaleQtyList { get; set; }
        /// <summary>
        /// 昨天销售总额_24小时列表
        /// </summary>
        public List<decimal> YestodaySaleMoneyList { get; set; } 
        #endregion

        /// <summary>
        /// 今日订单数
        /// </summary>
        public int TodayOrderQty { get; set; }
        /// <summary>
        /// 今日销售总数
        /// </summary>
        public int TodaySaleQty { get; set; }
        /// <summary>
        /// 今日销售总额
        /// </summary>
        public decimal TodaySaleMoney { get; set; }
        /// <summary>
        /// 昨日订单总数
        /// </summary>
        public int YestodayOrderQty { get; set; }
        /// <summary>
        /// 昨日销售总数
        /// </summary>
        public int YestodaySaleQty { get; set; }
        /// <summary>
        /// 昨日销售总额
        /// </summary>
        public decimal YestodaySaleMoney { get; set; }
        /// <summary>
        /// 最近7日热销产品数据__TOP
        /// </summary>
        public List<RiseOrDeclineSaleData> RiseSevenDaySellWellList { get; set; }
        /// <summary>
        /// 最近7日热销产品数据__Decline 下滑趋势
        /// </summary>
        public List<RiseOrDeclineSaleData> DeclineSevenDaySellWellList { get; set; }
    }
}
