namespace QUASATOR.Model.StoreManage
{
    /// <summary>
    /// 根据选择的店铺，并获取该店铺的配送方式
    /// </summary>
    public class ShipingMethodInfo
    {
        /// <summary>
        /// 配送方式名称
        /// </summary>
        public string ShippingMethod { set; get; }
        /// <summary>
        /// 预计入库天数
        /// </summary>
        public int ArrivalDays { set; get; }
        /// <summary>
        /// 是否默认
        /// </summary>
        public bool IsDefault { set; get; }
    }
}
