/*
 * One star value for an ASIN in a marketplace on a given date.
 */
using System;

namespace QUASATOR.Model.ListingMonitor.Response
{
    public class Amazon_Review_ASIN_Star
    {
        public string ASIN { get; set; }
        public string MarketPlaceName { get; set; }

        public int Star { get; set; }

        public DateTime Date { get; set; }
    }
}
