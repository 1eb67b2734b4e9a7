using System.Collections.Generic;

namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone
{
    /// <summary>
    /// Daily chart series. DayList, SaleQtyList and SaleMoneyList share an index, so entry i of
    /// each is the same day.
    /// </summary>
    public class OutputDto
    {
        /// <summary>
        /// 日期列表 如：08-01、08-02
        /// </summary>
        public List<string> DayList { get; set; }
        /// <summary>
        /// 7日销售数_此月销售数列表
        /// </summary>
        public List<decimal> SaleQtyList { get; set; }
        /// <summary>
        /// 7日销售额_此月销售额列表
        /// </summary>
        public List<decimal> SaleMoneyList { get; set; }
        /// <summary>
        /// 7日总销售数_此月销售总数
        /// </summary>
        public decimal TotalSaleQty { get; set; }
        /// <summary>
        /// 7日总销售额_此月销售总额
        /// </summary>
        public decimal TotalSaleMoney { get; set; }
        /// <summary>
        /// 销售额-签名 如$
        /// </summary>
        public string Currency { get; set; }
        /// <summary>
        /// 7日热销产品
        /// </summary>
        public List<AsinSellWellSevenDaysDto> AsinSellWellSevenDaysList { get; set; }
    }
}
