/*
 * Detail row of a follow-sell log: one SKU and ASIN per marketplace under LogID, with a buy-box
 * price, offer counts, offer HTML and URL, a status and several int flags.
 */
using System;

namespace QUASATOR.Model.ListingMonitor
{
    public class Amazon_PreventFollowSellLogDtlNew
    {
        public int ID { get; set; }
        public int CompanyID { get; set; }

        public int LogID { get; set; }
        public string MarketPlaceName { get; set; }
        public string sku { get; set; }

        public string asin { get; set; }

        public decimal buyboxprice { get; set; }

        public Boolean belongsToRequester { get; set; }

        public int offerCount { get; set; }

        public string remark { get; set; }

        /// <summary>
        /// warningOfferCount sits next to offerCount, and both are ints that read 0 when unset.
        /// </summary>
        public int warningOfferCount { get; set; }

        public string OfferHtml { get; set; }

        public string OfferUrl { get; set; }

        public DateTime LastTime { get; set; }
        public int Status { get; set; }
        public string SName { get; set; }
        public int Abnormal { get; set; }

        public string Pid { get; set; }
        public int IsSendWeiXin { get; set; }
    }
}
