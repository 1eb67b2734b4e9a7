namespace QUASATOR.Model.Listing
{
    /// <summary>
    /// 发货级别
    /// </summary>
    public class FBAShippingLevel
    {
        /// <summary>
        /// 快递
        /// </summary>
        public decimal ExpressFee { get; set; }

        /// <summary>
        /// 专线
        /// </summary>
        public decimal SpecialLineFee { get; set; }

        /// <summary>
        /// 挂号小包
        /// </summary>
        public decimal ShippingFee { get; set; }

        /// <summary>
        /// 铁路
        /// </summary>
        public decimal RailwayFee { get; set; }
    }
}
