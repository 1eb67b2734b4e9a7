namespace QUASATOR.Model.StoreManage.Response
{
    /// <summary>
    /// One lock-inventory log row, with string fields made ready for display.
    /// </summary>
    public class LockInventoryLogResponse
    {
        /// <summary>
        /// 序号
        /// </summary>
        public string RowNumber { get; set; }
        public string ProductCode { get; set; }
        public string StoreID { get; set; }
        /// <summary>
        /// 单据类型
        /// </summary>
        public string DataType { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public string Qty { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        public string InputDate { get; set; }
        /// <summary>
        /// 店铺名称
        /// </summary>
        public string SellerID { get; set; }
    }

    /// <summary>
    /// Total locked quantity across the filtered log.
    /// </summary>
    public class LockInventoryLogSum
    {
        public string TotalQty { get; set; }
    }
}
