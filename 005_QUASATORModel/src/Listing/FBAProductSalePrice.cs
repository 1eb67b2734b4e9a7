/*
 * Stores one seller SKU's cost and rate inputs, with the listing currency and audit fields.
 */
using System;

namespace QUASATOR.Model.Listing
{
    /// <summary>
    /// FBA 自发货得利润计算
    /// </summary>
    public class FBAProductSalePrice
    {
        public int Id { get; set; }

        public string SellerId { get; set; }

        public string SellerSKU { get; set; }

        public string ListingCurrency { get; set; }

        /// <summary>
        /// The fee and rate fields are non-nullable decimals, so unset values read 0 and a missing
        /// fee cannot be told apart from a zero one.
        /// </summary>
        public decimal StorageFee { get; set; }

        public decimal OthersFee { get; set; }

        public decimal TransferFee { get; set; }

        public decimal ExchangeRateLosses { get; set; }

        public decimal AdvertiseFeeRate { get; set; }

        public decimal VATRate { get; set; }

        public decimal ProfitRate { get; set; }

        public string AddUser { get; set; }

        public DateTime AddDateTime { get; set; }

        public string UpdatedUser { get; set; }

        /// <summary>
        /// UpdateTime and AddDateTime default to DateTime.MinValue when unset.
        /// </summary>
        public DateTime UpdateTime { get; set; }
    }
}
