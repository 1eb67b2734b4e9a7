using System;
using System.Collections.Generic;

namespace QUASATOR.Model.MainPage.Dto.ReviewInfo
{
    /// <summary>
    /// Count of reviews with a given star rating on a given date.
    /// </summary>
    public class ReviewInfoDto
    {
        public int Star { get; set; }

        public DateTime ReviewDate { get; set; }

        public int Quantity { get; set; }
    }

    /// <summary>
    /// Review totals split into good, middle and bad, plus per-day series. DayList and the three
    /// daily lists are parallel by index.
    /// </summary>
    public class ReviewInfoOutput
    {
        /// <summary>
        /// 好评总数
        /// </summary>
        public int TotalGoodReviewQty { get; set; }

        /// <summary>
        /// 中评总数
        /// </summary>
        public int TotalMiddleReviewQty { get; set; }

        /// <summary>
        /// 差评总数
        /// </summary>
        public int TotalBadReviewQty { get; set; }

        /// <summary>
        /// 日期集合
        /// </summary>
        public List<string> DayList { get; set; }

        /// <summary>
        /// 每天的好评数
        /// </summary>
        public List<int> GoodReviewQtyList { get; set; }

        /// <summary>
        /// 每天的中评数
        /// </summary>
        public List<int> MiddleReviewQtyList { get; set; }

        /// <summary>
        /// 每天的差评数
        /// </summary>
        public List<int> BadReviewQtyList { get; set; }
    }
}
