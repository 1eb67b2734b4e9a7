/*
 * Two plain data shapes for one listing, keyed by SellerID, ASIN and SKU: one holds text and
 * dimension attributes, the other holds image URLs by slot. There is no logic. The numeric fields
 * are non-nullable decimals, so a value that was never supplied reads as 0.
 */
namespace QUASATOR.Model.Listing
{
    public class AmazonListingAttributes
    {
        public string SellerID { get; set; }
        public string ASIN { get; set; }

        public string SKU { get; set; }

        public string item_name { get; set; }

        public string Brand { get; set; }

        public string BulletPoint1 { get; set; }

        public string BulletPoint2 { get; set; }

        public string BulletPoint3 { get; set; }

        public string BulletPoint4 { get; set; }

        public string BulletPoint5 { get; set; }

        public string CPSIAWarning { get; set; }

        public string ProductDescription { get; set; }

        public string supplier_declared_dg_hz_regulation { get; set; }

        public string batteries_included { get; set; }
        public string SearchTerms { get; set; }

        /// <summary>
        /// Each dimension is a decimal paired with a separate string unit field. The number means
        /// nothing without its unit, and a missing unit stays null while the number defaults to 0.
        /// </summary>
        public decimal PackageWeight { get; set; }

        public string PackageWeigthUnit { get; set; }

        public decimal PackageLength { get; set; }

        public decimal PackageWidth { get; set; }

        public decimal PackageHeight { get; set; }

        public string PackageLengthUnit { get; set; }

        /// <summary>
        /// Shipping weight has its own unit field, separate from the package weight unit.
        /// </summary>
        public decimal ShippingWeight { get; set; }

        public string ShippingWeightUnit { get; set; }

        public decimal Length { get; set; }

        public decimal Width { get; set; }

        public decimal Height { get; set; }

        public string LengthUnit { get; set; }

        public decimal Weight { get; set; }

        public string WeigthUnit { get; set; }

    }

    public class AmazonListingImg
    {
        public string SellerID { get; set; }
        public string SKU { get; set; }

        public string ASIN { get; set; }

        /// <summary>
        /// MAIN plus PT01 through PT12 give thirteen image URL slots, followed by a swatch URL; all
        /// are plain strings.
        /// </summary>
        public string MAIN { get; set; }

        public string PT01 { get; set; }

        public string PT02 { get; set; }

        public string PT03 { get; set; }

        public string PT04 { get; set; }

        public string PT05 { get; set; }

        public string PT06 { get; set; }

        public string PT07 { get; set; }

        public string PT08 { get; set; }

        public string PT09 { get; set; }

        public string PT10 { get; set; }

        public string PT11 { get; set; }

        public string PT12 { get; set; }

        public string SwatchImageURL { get; set; }

    }


}
