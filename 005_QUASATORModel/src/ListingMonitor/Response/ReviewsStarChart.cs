/*
 * Star points over time for an ASIN and marketplace, plus small style classes that hold colour and
 * line width.
 */
using System;

namespace QUASATOR.Model.ListingMonitor.Response
{
    public class ReviewsStarChart
    {
        /// <summary>
        /// ASIN
        /// </summary>
        public string ASIN { get; set; }

        /// <summary>
        /// 市场名称
        /// </summary>
        public string MarketPlaceName { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        public DateTime Addtime { get; set; }

        /// <summary>
        /// 评分
        /// </summary>
        public decimal Star { get; set; }
    }

    /// <summary>
    /// Nests a normal block so that the colour sits at itemStyle.normal.color.
    /// </summary>
    public class itemStyle
    {
        public normal normal { get; set; }
    }

    public class normal
    {
        public string color { get; set; }
    }

    /// <summary>
    /// Line width is an int and colour is a string, with no colour format enforced.
    /// </summary>
    public class lineStyle
    {
        public int width { get; set; }

        public string color { get; set; }
    }
}
