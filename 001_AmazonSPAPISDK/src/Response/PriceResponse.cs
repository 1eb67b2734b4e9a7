/*
 * Pricing lookup result: a list of Payload entries, each holding an ASIN, a status, a SellerSKU
 * and a Product. Product gathers competitive prices with offer counts per condition, marketplace
 * identifiers, sales ranks and offers. Competitive prices use LandedPrice, ListingPrice and
 * Shipping, which are identical currency-plus-double pairs. Offer BuyingPrice uses MoneyTypeInfo
 * with decimal amounts, so the two price paths differ in numeric type.
 */
using System.Collections.Generic;

namespace AmazonSPAPISDK.Response
{
    public class PricingResponse
    {
        public List<Payload> payload { get; set; }
    }

    public class LandedPrice
    {
        public string CurrencyCode { get; set; }
        /// <summary>
        /// double cannot hold every decimal amount exactly; for example 0.1 + 0.2 gives
        /// 0.30000000000000004, so converting to decimal before summing keeps cents intact.
        /// </summary>
        public double Amount { get; set; }
    }

    public class ListingPrice
    {
        public string CurrencyCode { get; set; }
        public double Amount { get; set; }
    }

    public class Shipping
    {
        public string CurrencyCode { get; set; }
        public double Amount { get; set; }
    }

    public class Price
    {
        public LandedPrice LandedPrice { get; set; }
        public ListingPrice ListingPrice { get; set; }
        public Shipping Shipping { get; set; }
    }

    public class CompetitivePrices
    {
        /// <summary>
        /// bool defaults to false, so a missing flag reads the same as a price that does not belong
        /// to the requester.
        /// </summary>
        public bool belongsToRequester { get; set; }
        public string condition { get; set; }
        public string subcondition { get; set; }
        public Price Price { get; set; }
        public string CompetitivePriceId { get; set; }
    }

    public class NumberOfOfferListings
    {
        public string condition { get; set; }
        /// <summary>
        /// Count of offer listings for one condition string; reads 0 when absent.
        /// </summary>
        public int Count { get; set; }
    }

    public class CompetitivePricing
    {
        public List<CompetitivePrices> CompetitivePrices { get; set; }
        public List<NumberOfOfferListings> NumberOfOfferListings { get; set; }
    }

    public class MarketplaceASIN
    {
        public string MarketplaceId { get; set; }
        public string ASIN { get; set; }
    }

    public class Identifiers
    {
        public MarketplaceASIN MarketplaceASIN { get; set; }
    }

    public class SalesRankings
    {
        public string ProductCategoryId { get; set; }
        public int Rank { get; set; }

    }

    public class Offers
    {
        public string SellerSKU { get; set; }
        public string ItemSubCondition { get; set; }
        public string ItemCondition { get; set; }
        public string FulfillmentChannel { get; set; }
        public BuyingPrice BuyingPrice { get; set; }
    
    }

    public class BuyingPrice
    {
        public MoneyTypeInfo ListingPrice { get; set; }
        public MoneyTypeInfo LandedPrice { get; set; }
        public MoneyTypeInfo Shipping { get; set; }
   
    }

    public class MoneyTypeInfo
    {
        public string CurrencyCode { get; set; }
        /// <summary>
        /// decimal here, unlike the double Amount on LandedPrice, ListingPrice and Shipping.
        /// </summary>
        public decimal Amount { get; set; }
  
    }

    public class Product
    {
        public CompetitivePricing CompetitivePricing { get; set; }
        public Identifiers Identifiers { get; set; }
        public List<SalesRankings> SalesRankings { get; set; }
        public List<Offers> Offers { get; set; }
    }

    public class Payload
    {
        public string ASIN { get; set; }
        public Product Product { get; set; }
        /// <summary>
        /// status is a free string; Product stays null unless set, so it must be checked before
        /// walking into pricing.
        /// </summary>
        public string status { get; set; }
        public string SellerSKU { get; set; }
    }    
}
