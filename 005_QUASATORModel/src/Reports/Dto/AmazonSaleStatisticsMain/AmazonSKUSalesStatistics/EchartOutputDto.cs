using SqlSugar;
using System.Collections.Generic;

namespace QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUSalesStatistics
{
    /// <summary>
    /// 折线图信息
    /// </summary>
    public class EchartOutputDto
    {
        /// <summary>
        /// 信息对应的时间数组
        /// </summary>
        public List<string> DayList { get; set; }
        /// <summary>
        /// 已付款件数
        /// </summary>
        public List<int> SaleQtyList { get; set; }
        /// <summary>
        /// 下单件数
        /// </summary>
        public List<int> OrderQtyList { get; set; }
        /// <summary>
        /// 销售额
        /// </summary>
        public List<decimal> SaleMoneyList { get; set; }

        /// <summary>
        /// 币种
        /// </summary>
        public string Currency { get; set; }
    }
}
