/*
 * The fee-estimate result extends AmazonProduct with an amount, a raw detail JSON string, a
 * commission rate and a fulfilment fee. A separate shape holds the buy box price, the price and
 * the shipping as doubles.
 */
using QUASATOR.Model.Listing.Request;

namespace QUASATOR.Model.Listing.Response
{
    public class AmazonProductFeesEstimateResponse : AmazonProduct
    {
        public decimal? Amount { get; set; }
        public string DetailJson { get; set; }

        public decimal CommissionRate { get; set; }

        public decimal FulfillmentFee { get; set; }
    }

public class AmazonBuyboxByProduct
  {
    public string Asin { get; set; }
    public string SellerID { get; set; }
    public double BuyBoxPrice { get; set; }
    public double Price { get; set; }

    public double Shipping { get; set; }

  }
}
