/*
 * Holds a receivable row with deposit and settlement end dates, an ASIN, the seller, the currency,
 * and decimal amount and ReverseAmount values.
 */
using System;

namespace QUASATOR.Model.Reports.Response
{
    public class AmazonReceivableReportReponse
    {
        public DateTime depositdate { get; set; }
        public string ASIN { get; set; }
        public string SellerID { get; set; }
        public DateTime settlementenddate { get; set; }
        public string currency { get; set; }
        public decimal amount { get; set; }
        public decimal ReverseAmount { get; set; }
    }
}
