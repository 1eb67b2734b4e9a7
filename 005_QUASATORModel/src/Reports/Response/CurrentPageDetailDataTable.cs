/*
 * Holds one row of the current-page sales detail table: listing identity, flag display, current
 * price and currency, sales for today, yesterday and the same day last week, FBA stock quantities,
 * and product metadata.
 */
namespace QUASATOR.Model.Reports.Response
{
    public class CurrentPageDetailDataTable
    {
        public string SmallImageUrl { get; set; }
        public string SellerID { get; set; }
        public string PASIN { get; set; }
        public string ASIN { get; set; }
        public string SellerSKU { get; set; }

        /// <summary>
        /// Flagged is an int here, but the sales statistic and summary responses type it as a
        /// string, so mapping between them needs a conversion.
        /// </summary>
        public int Flagged { get; set; }


        public string FlagName { get; set; }

        public System.String bgColor { get; set; }

        /// <summary>
        /// The money and price values in this row are double, not decimal, so sums built from them
        /// can carry binary rounding.
        /// </summary>
        public double CurrentPrice { get; set; }
        public string Currency { get; set; }
        public string CurrencyCode { get; set; }

        public string Title { get; set; }

        public int TodaySaleQty { get; set; }
        public int TodayOrderQty { get; set; }
        public double TodaySaleMoney { get; set; }
        public double TodayPrice { get; set; }


        public int YestodaySaleQty { get; set; }
        public int YestodayOrderQty { get; set; }
        public double YestodaySaleMoney { get; set; }
        public double YestodayPrice { get; set; }


        public int LastWeekSameDaySaleQty { get; set; }
        public int LastWeekSameDayOrderQty { get; set; }
        public double LastWeekSameDaySaleMoney { get; set; }
        public double LastWeekSameDayPrice { get; set; }

        /// <summary>
        /// The six stock quantities are ints that default to 0, so a missing value looks the same
        /// as an empty bucket.
        /// </summary>
        public int Working { get; set; }
        public int Inbound { get; set; }
        public int Fulfillable { get; set; }
        public int Unsellable { get; set; }
        public int Reserved { get; set; }
        public int Receiving { get; set; }
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public string ProductCName { get; set; }
        public string ProductTypeCode { get; set; }
        public string Lister { get; set; }


    }

 
}
