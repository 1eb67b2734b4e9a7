namespace QUASATOR.Models.StoreManage.Response
{
    /// <summary>
    /// FBA库存查询返回结果
    /// </summary>
    public class FBAInventoryResponse
    {
        /// <summary>
        /// One row per SKU and seller, with Amazon counts next to local warehouse counts; the two
        /// sets come from different sources and need not agree.
        /// </summary>
        public int ID { get; set; }
        public string asin { get; set; }
        public string Sku { get; set; }
        /// <summary>
        /// fnSku
        /// </summary>
        public string fnsku { get; set; }
        /// <summary>
        /// Lookups need SellerID together with Sku, because the same Sku can appear under several
        /// sellers.
        /// </summary>
        public string SellerID { get; set; }
        public string productName { get; set; }
        public string ProductCode { get; set; }
        /// <summary>
        /// 站点
        /// </summary>
        public string MarketplaceName { get; set; }

        /// <summary>
        /// The afn counts are separate buckets. The five age bands split stock by age and are
        /// expected to sum to the aged stock, which may be less than afnTotalQuantity.
        /// </summary>
        public int afnInboundShippedQuantity { get; set; }
        /// <summary>
        /// afnFulfillableQuantity
        /// </summary>
        public int afnFulfillableQuantity { get; set; }
        /// <summary>
        ///  库存数量
        /// </summary>
        public int StoreQty { get; set; }
        /// <summary>
        ///  采购在途
        /// </summary>
        public int PurOnroad { get; set; }
        /// <summary>
        ///  售出
        /// </summary>
        public int SoldQty { get; set; }
        /// <summary>
        ///  调拨
        /// </summary>
        public int AllotQty { get; set; }
        public int afnUnsellableQuantity { get; set; }
        public int afnInboundWorkingQuantity { get; set; }
        public int afnReservedQuantity { get; set; }
        public int afnInboundReceivingQuantity { get; set; }
        /// <summary>
        /// 产品主图
        /// </summary>
        public string SmallImageUrl { get; set; }
        /// <summary>
        /// afnTotalQuantity
        /// </summary>
        public int afnTotalQuantity { get; set; }
        /// <summary>
        /// 0-90天库龄件数
        /// </summary>
        public int invage0to90days { get; set; }
        /// <summary>
        /// 91-180天库龄件数
        /// </summary>
        public int invage91to180days { get; set; }
        /// <summary>
        /// 181-270天库龄件数
        /// </summary>
        public int invage181to270days { get; set; }
        /// <summary>
        /// 271-365天库龄件数
        /// </summary>
        public int invage271to365days { get; set; }
        /// <summary>
        /// 365+ 天库龄件数
        /// </summary>
        public int invage365plusdays { get; set; }
        /// <summary>
        /// 产品负责人
        /// </summary>
        public string Lister { get; set; }
        /// <summary>
        /// FBA在途数量
        /// </summary>
        public int FBARoadQty { get; set; }
    }
}
