/*
 * Plain record of an ASIN with its parent ASIN, marketplace, title, image, timestamps and rating
 * figures.
 */
using System;

namespace QUASATOR.Model.ListingMonitor
{
    public class Amazon_ASIN
    {
        public Amazon_ASIN()
        { }
        #region Model
        public int ID { get; set; }
        public string ASIN { get; set; }
        public string PASIN { get; set; }
        public string MarketPlaceName { get; set; }
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public DateTime? AddTime { get; set; }
        /// <summary>
        /// IsParent and IsValid are nullable ints, so null stays distinct from any stored number.
        /// </summary>
        public int? IsParent { get; set; }
        public DateTime? LastTime { get; set; }
        public int? IsValid { get; set; }
        public int? TotalRatings { get; set; }
        public decimal? ShowStar { get; set; }

        #endregion Model
    }
}
