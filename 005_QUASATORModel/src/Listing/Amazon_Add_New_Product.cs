/*
 * Plain serializable model with no ORM attributes, holding one queued listing edit. Its properties
 * fall into groups: keys and status, title and brand, prices and sale window, image URLs,
 * description and bullet points, sizes and weights with units, and search terms. Only the group
 * that the DataType names needs values. Nullable numbers and dates let the other groups stay
 * unset.
 */
using System;

namespace QUASATOR.Model.Listing
{
    /// <summary>
    /// model: Amazon_Add_New_Product, one queued edit of a listing (DataType info, price, images,
    /// description, moreDetail or searchTerms); Status stays 'Submit' until the upload finishes.
    /// </summary>
    [Serializable]
    public class Amazon_Add_New_Product
    {
        /// <summary>
        /// ID is a plain int here; nothing in this class marks it as a key or identity.
        /// </summary>
        public int ID { get; set; }
        public string SellerID { get; set; }
        public string SKU { get; set; }
        /// <summary>
        /// Status and DataType are free strings, so their allowed values are not checked by this
        /// class.
        /// </summary>
        public string Status { get; set; }
        public string DataType { get; set; }
        public string AddUser { get; set; }
        public DateTime? AddTime { get; set; }
        public DateTime? UpdateTime { get; set; }

        public string Title { get; set; }
        public string Brand { get; set; }

        public decimal? ItemPrice { get; set; }
        /// <summary>
        /// SalePrice is paired with SaleStartDate and SaleEndDate; all three are nullable and can
        /// be left unset together.
        /// </summary>
        public decimal? SalePrice { get; set; }
        public DateTime? SaleStartDate { get; set; }
        public DateTime? SaleEndDate { get; set; }

        /// <summary>
        /// Besides the main and swatch images there are eight numbered slots, OtherImageURL1 to
        /// OtherImageURL8.
        /// </summary>
        public string MainImageURL { get; set; }
        public string SwatchImageURL { get; set; }
        public string OtherImageURL1 { get; set; }
        public string OtherImageURL2 { get; set; }
        public string OtherImageURL3 { get; set; }
        public string OtherImageURL4 { get; set; }
        public string OtherImageURL5 { get; set; }
        public string OtherImageURL6 { get; set; }
        public string OtherImageURL7 { get; set; }
        public string OtherImageURL8 { get; set; }

        public string Description { get; set; }
        public string BulletPoint1 { get; set; }
        public string BulletPoint2 { get; set; }
        public string BulletPoint3 { get; set; }
        public string BulletPoint4 { get; set; }
        public string BulletPoint5 { get; set; }
        public string CPSIAWarning { get; set; }

        /// <summary>
        /// Each measurement is a nullable decimal with its unit in a separate string; width and
        /// height have no unit fields of their own, only length and weight do.
        /// </summary>
        public decimal? ShippingWeight { get; set; }
        public string ShippingWeightUnit { get; set; }
        public decimal? ItemLength { get; set; }
        public string ItemLengthUnit { get; set; }
        public decimal? ItemWidth { get; set; }
        public decimal? ItemHeight { get; set; }
        public decimal? ItemWeight { get; set; }
        public string ItemWeightUnit { get; set; }
        public decimal? PackageLength { get; set; }
        public string PackageLengthUnit { get; set; }
        public decimal? PackageWidth { get; set; }
        public decimal? PackageHeight { get; set; }
        public decimal? PackageWeight { get; set; }
        public string PackageWeightUnit { get; set; }

        /// <summary>
        /// Only one search-terms field exists, holding all terms for the listing.
        /// </summary>
        public string SearchTerms1 { get; set; }
    }
}
