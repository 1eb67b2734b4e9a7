namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone
{
    /// <summary>
    /// 库存信息
    /// </summary>
    public class FBAInventoryDto
    {
        /// <summary>
        /// Fulfillable：仓库中可用量。
        /// </summary>
        public int Fulfillable { get; set; }
        /// <summary>
        /// Unsellable：亚马逊仓库中不可销售量
        /// </summary>
        public int Unsellable { get; set; }
        /// <summary>
        /// working | shipped | receiving等状态的库存量
        /// </summary>
        public int Working { get; set; }
        /// <summary>
        /// FnSku：发往亚马逊但是未签收的量
        /// </summary>
        public int Inbound { get; set; }
        /// <summary>
        /// FnSku：订单预定量；
        ///（pending 待调整）；
        ///（processing 已确认待出货）
        ///（pendingPickPack调整中、）；
        ///（pendingPick已调整待出库、）；
        ///（packed已出库待运输、）
        /// </summary>
        public int Reserved { get; set; }
        /// <summary>
        /// FnSku：收货中的量。
        /// </summary>
        public int Receiving { get; set; }
    }
}
