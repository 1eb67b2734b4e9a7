using AmazonSPAPISDK.BaseEntity;

namespace AmazonSPAPISDK.Response
{
    /// <summary>
    /// Information about the fees for an item in an inbound shipment.
    /// </summary>
    public class BoxContentsFeeDetails
    {
        /// <summary>
        /// Number of units the per-unit fee is charged on.
        /// </summary>
        public int TotalUnits { get; set; }
        /// <summary>
        /// An amount of money, including units in the form of currency.
        /// </summary>
        public Amount FeePerUnit { get; set; }
        /// <summary>
        /// An amount of money, including units in the form of currency.
        /// </summary>
        public Amount TotalFee { get; set; }
    }

    /// <summary>
    /// Money type for box content fees; its amount field is Value, not Amount as in MoneyType.
    /// </summary>
    public class Amount
    {
        public string CurrencyCode { get; set; }
        public decimal Value { get; set; }
    }
}
