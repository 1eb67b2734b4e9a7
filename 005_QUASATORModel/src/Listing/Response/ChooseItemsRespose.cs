namespace QUASATOR.Model.Listing.Response
{
    /// <summary>
    /// The class name is used exactly as spelled. SellPrice is in CNY, so prices in other
    /// currencies need converting before they are compared with it.
    /// </summary>
    public class ChooseItemsRespose
    {
        /// <summary>
        /// 自增ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 中文标题
        /// </summary>
        public string CName { get; set; }

        /// <summary>
        /// 英文标题
        /// </summary>
        public string EName { get; set; }

        /// <summary>
        /// 规格型号
        /// </summary>
        public string Specs { get; set; }

        /// <summary>
        /// 计量单位
        /// </summary>
        public string UnitCode { get; set; }

        /// <summary>
        /// 销售价（CNY）
        /// </summary>
        public decimal? SellPrice { get; set; }

        /// <summary>
        /// 供应商ID
        /// </summary>
        public string VendorID { get; set; }
    }
}
