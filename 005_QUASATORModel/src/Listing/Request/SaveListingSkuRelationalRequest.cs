/*
 * Saves a batch of rows, each linking a listing SKU and a seller to a product code.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.Listing.Request
{
    public class SaveListingSkuRelationalRequest
    {
        public List<ListingSkuProductRelational> listingSkuRelationals { get; set; }
    }

    public class ListingSkuProductRelational

    {
        public string ListingSKU { get; set; }

        public string ProductCode { get; set; }

        /// <summary>
        /// Qty is text, so it needs parsing before it can be used as a number.
        /// </summary>
        public string Qty { get; set; }

        public string Remark { get; set; }

        public string SellerID { get; set; }
    }
}
