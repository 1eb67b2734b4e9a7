/*
 * Extends a relation row with display extras: a name, a flag code, a flag name, a background
 * colour and F_ZDY_DZ.
 */
namespace QUASATOR.Model.Listing.Response
{
    public class ListingSkuRelationalResponse : ListingSkuRelational
    {
        public string CName { get; set; }

        public int Flagged { get; set; }

        public string FlagName { get; set; }

        public string bgColor { get; set; }

        public string F_ZDY_DZ { get; set; }
    }
}
