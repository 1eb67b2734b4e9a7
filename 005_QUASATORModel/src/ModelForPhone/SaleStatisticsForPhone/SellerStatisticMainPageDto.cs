using System.Collections.Generic;

namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone
{
    /// <summary>
    /// 店铺销售信息、存储混纺业务的主页面
    /// </summary>
    public class SellerStatisticMainPageDto
    {
        /// <summary>
        /// 总销售数量
        /// </summary>
        public decimal TotalSaleQty { get; set; }
        /// <summary>
        /// 总销售额
        /// </summary>
        public decimal TotalSaleMoney { get; set; }
        /// <summary>
        /// 今日日期
        /// </summary>
        public string  TodayDate { get; set; }
        /// <summary>
        /// 今日销售量
        /// </summary>
        public decimal TodaySaleQty { get; set; }
        /// <summary>
        /// 今日销售额
        /// </summary>
        public decimal TodaySaleMoney { get; set; }
        /// <summary>
        /// 近七天每天日期
        /// </summary>
        public List<string> DayList { get; set; }
        /// <summary>
        /// 近七天每天的销售量
        /// </summary>
        public List<decimal> SaleQtyList { get; set; }
        /// <summary>
        /// 近七天每天的销售额
        /// </summary>
        public List<decimal> SaleMoneyList { get; set; }
        /// <summary>
        /// 货币符号  如 $
        /// </summary>
        public string Currency { get; set; }
    }
}
