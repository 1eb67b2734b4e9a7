/*
 * Holds one row of the score index product list: seller, top-level name, product type, maintainer,
 * listing days, CPC metrics, star rating, recent sales, turnover days and a final score.
 */
namespace QUASATOR.Model.Reports.Response
{
    public class GetAmazon_ScoreIndexImportProductListResponse
    {
        public string SellerID{ get; set; }
        public string TopLevelsName { get; set; }
        public string ProductType { get; set; }
        /// <summary>
        /// Every field is a string, including rates, costs and scores, so numbers arrive
        /// preformatted and must be parsed before any arithmetic or numeric sorting.
        /// </summary>
        public string RatingStartValue { get; set; }
        public string MaitainUser { get; set; }
        public string ListDays { get; set; }
        public string CPCcost { get; set; }
        public string CPCACOS { get; set; }
        public string CPCAverageCost { get; set; }
        public string CPCClickRate { get; set; }
        public string CPCConversionRate { get; set; }
        public string CPCattributedConversions1d { get; set; }
        public string CPCSessions { get; set; }
        public string CPCFatherASINConversionRate { get; set; }
        public string StarRating { get; set; }
        public string CPCOperateFeeRate { get; set; }
        public string avgSoldQty_7Days { get; set; }
        public string WeightedavgSold { get; set; }
        public string StoreTurnoverDays { get; set; }

        public string FinalyScroe { get; set; }
    }
}
