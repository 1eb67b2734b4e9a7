/*
 * Buyer details attached to an order: contact strings, a purchase order number and optional tax
 * info made of name/value TaxClassification pairs. MarketplaceTaxInfo reuses the same pair type,
 * so one classification list shape serves both buyer and marketplace.
 */
using System.Collections.Generic;

namespace AmazonSPAPISDK.Response
{
    public class BuyerInfo
    {
        public string BuyerEmail { get; set; }
        public string BuyerName { get; set; }
        public string BuyerCounty { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public BuyerTaxInfo BuyerTaxInfo { get; set; }
    }


    public class BuyerTaxInfo
    {
        public string CompanyLegalName { get; set; }

        public string TaxingRegion { get; set; }
        public List<TaxClassification> TaxClassifications { get; set; }

    }

    public class TaxClassification
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class MarketplaceTaxInfo
    {
        public List<TaxClassification> TaxClassifications { get; set; }


    }



}
