/*
 * The response for today's sales view. It holds a total count, today's date string and currency,
 * today and yesterday totals of quantity and money, the total FBA stock, and per-product rows of
 * TodaySaleDataDto.
 */
namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.ComponentModel.DataAnnotations;

    public class TodaySaleDataOutput
    {
        /// <summary>
        /// This is kept apart from the list's length; nothing in this type keeps the two equal.
        /// </summary>
        public int TotalCount { get; set; }
        /// <summary>
        /// 获取今天日期 '04/30/2020'
        /// </summary>
        public string TodayDate { get; set; }
        /// <summary>
        /// 货币符号  如 $
        /// </summary>
        public string Currency { get; set; }
        /// <summary>
        /// 总的昨日销售量
        /// </summary>
        public decimal TotalYestodaySaleQty { get; set; }
        /// <summary>
        /// 总的昨日销售额
        /// </summary>
        public decimal TotalYestodaySaleMoney { get; set; }
        /// <summary>
        /// 总的今日销售量
        /// </summary>
        public decimal TotalTodaySaleQty { get; set; }
        /// <summary>
        /// 总的今日销售额
        /// </summary>
        public decimal TotalTodaySaleMoney { get; set; }
        /// <summary>
        /// 产品FBA库存数量
        /// </summary>
        public decimal TotalFBAStoreQty { get; set; }
        public List<TodaySaleDataDto> TodayAndYestodaySaleDataList { get; set; }
    }
}
