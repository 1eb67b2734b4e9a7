/*
 * Extends the listing entity with display fields: image and product-code HTML, flag name and
 * colour, linked local products, business price tiers, buy-box prices and fee estimates.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.Listing.Response
{
    public class AmazonListingResponse : Amazon_Listing
    {
        public string Img { get; set; }
        public string DeptCode { get; set; }
        public string NewRemark { get; set; }
        public string MarketplaceName { get; set; }
        public string HtmlProductcode { get; set; }
        public string imgHtml { get; set; } 

        public string CName { get; set; }

        /// <summary>
        /// A per-row privilege boolean that is carried with each listing rather than once for the
        /// whole response.
        /// </summary>
        public bool UserPrivilege301802 { get; set; }

        public string FlagName { get; set; }

        public string bgColor { get; set; }

        /// <summary>
        /// 关联的本地产品
        /// </summary>
        public List<AmazonListingProduct> AmazonListingProduct { get; set; }

        /// <summary>
        /// Business price and its quantity tiers, as text for display. A tier price carries a
        /// trailing "%" unless quantityPriceType is "fixed".
        /// </summary>
        public string BusinessPrice { get; set; }
        /// <summary>
        /// The tier quantities and prices are five numbered pairs of strings, so a sixth tier needs
        /// new properties here, and each value arrives as text rather than as a number.
        /// </summary>
        public string quantityPriceType { get; set; }
        public string minquantity1 { get; set; }
        public string minquantity2 { get; set; }
        public string minquantity3 { get; set; }
        public string minquantity4 { get; set; }
        public string minquantity5 { get; set; }
        public string quantityPrice1 { get; set; }
        public string quantityPrice2 { get; set; }
        public string quantityPrice3 { get; set; }
        public string quantityPrice4 { get; set; }
        public string quantityPrice5 { get; set; }

        /// <summary>
        /// These are nullable, so a missing price stays null rather than reading as zero.
        /// </summary>
        public decimal? BuyBoxPrice { get; set; }
        public decimal? BuyPrice { get; set; }
        public decimal? BuyShipping { get; set; }

        /// <summary>
        /// 亚马逊费用预估总额及明细
        /// </summary>
        public decimal? FeesEstimate { get; set; }
        public List<FeesEstimate> FeesEstimates { get; set; }
    }
}
