/*
 * One list row: marketplace, SKU and ASIN with offer count, fba, selling venue, shipping fee and
 * currency, plus title, category, WeChat reminder settings, seller name and lister.
 */
namespace QUASATOR.Model.ListingMonitor.Response
{
    public class Amazon_PreventFollowSellListNewResponse
    {
        public int id { get; set; }
        public int CompanyID { get; set; }

        public string MarketPlaceName { get; set; }
        public string sku { get; set; }

        public string asin { get; set; }

        public int offercount { get; set; }
        public string fba { get; set; }
        public string SellingVenue { get; set; }
        /// <summary>
        /// Held as a float rather than as a decimal like the prices in the other rows.
        /// </summary>
        public float Shippingfee { get; set; }
        public string Currency { get; set; }
        public string Updater { get; set; }
        public string lastUpdateTime { get; set; }

        public string ImageUrl { get; set; }

        public string Title { get; set; }
        public string UpdateTitleTime { get; set; }

        public string CategoryName { get; set; }
        public string WechatLoginOpenIdList { get; set; }

        public string WechatUserName { get; set; }

        public string RemindStartTime { get; set; }

        public string RemindEndTime { get; set; }

        /// <summary>
        /// RemindInterval is an int here, while the save requests send it as a string.
        /// </summary>
        public int RemindInterval { get; set; }
        public string SellerName { get; set; }
        public string Lister { get; set; }


    }
}
