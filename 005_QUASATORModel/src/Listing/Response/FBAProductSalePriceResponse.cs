/*
 * Flat result row for FBA sale pricing: listing and product keys, an exchange rate and cost
 * inputs, fee and rate inputs, and then one set of computed values for each of four freight modes.
 */
namespace QUASATOR.Model.Listing.Response
{
    public class FBAProductSalePriceResponse
    {
        public int Id { get; set; }
        public int Id1 { get; set; }
        public string SellerId { get; set; }
        public string SellerSKU { get; set; }
        public string ProductCode { get; set; }
        public string Currency { get; set; }
        public decimal Rate { get; set; }
        /// <summary>
        /// Freight costs for four modes: express, special line, shipping and railway. The same four
        /// modes repeat in every group below.
        /// </summary>
        public decimal ExpressFee { get; set; }
        public decimal SpecialLineFee { get; set; }
        public decimal ShippingFee { get; set; }
        public decimal RailwayFee { get; set; }
        public decimal weight { get; set; }
        public decimal Price { get; set; }
        public decimal PriceRMB { get; set; }
        public decimal BuyPrice { get; set; }
        public decimal OtherCost { get; set; }
        /// <summary>
        /// FC-suffixed values sit beside their plain counterparts, and RMB-suffixed sale prices sit
        /// beside the other sale prices. Rate is the only exchange-rate field here.
        /// </summary>
        public decimal BuyPriceFC { get; set; }
        public decimal CommissionRate { get; set; }
        public decimal FulfillmentFee { get; set; }
        public decimal StorageFee { get; set; }
        public decimal OthersFee { get; set; }
        public decimal TransferFee { get; set; }
        public decimal ExchangeRateLosses { get; set; }
        public decimal AdvertiseFeeRate { get; set; }
        public decimal VATRate { get; set; }
        public decimal ProfitRate { get; set; }
        public string Asin1 { get; set; }
        public string SmallImageUrl { get; set; }
        public string MarketplaceName { get; set; }
        public decimal ExpressFeeFC { get; set; }
        public decimal SpecialLineFeeFC { get; set; }
        public decimal ShippingFeeFC { get; set; }
        public decimal RailwayFeeFC { get; set; }
        /// <summary>
        /// For each mode, a rate, a profit, a sale price and an RMB sale price follow. Every
        /// decimal is non-nullable and reads 0 when unset.
        /// </summary>
        public decimal ExpressProfitRate { get; set; }
        public decimal SpecialLineFeeRate { get; set; }
        public decimal ShippingFeeRate { get; set; }
        public decimal RailwayProfitRate { get; set; }
        public decimal ExpressProfit { get; set; }
        public decimal SpecialLineProfit { get; set; }
        public decimal ShippingProfit { get; set; }
        public decimal RailwayProfit { get; set; }
        public decimal ExpressSalePrice { get; set; }
        public decimal SpecialLineSalePrice { get; set; }
        public decimal ShippingSalePrice { get; set; }
        public decimal RailwaySalePrice { get; set; }
        public decimal ExpressSalePriceRMB { get; set; }
        public decimal SpecialLineSalePriceRMB { get; set; }
        public decimal ShippingSalePriceRMB { get; set; }
        public decimal RailwaySalePriceRMB { get; set; }
    }
}
