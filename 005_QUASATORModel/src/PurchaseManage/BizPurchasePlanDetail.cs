/*
 * Describes one line of a purchase plan: the product, quantity, price and vendor, plus display
 * fields such as names, specs, stock and sales figures. The backed properties only store their
 * fields. The trailing auto-properties keep numbers and dates as strings, so readers must parse
 * them.
 */
namespace QUASATOR.Model.PurchaseManage
{
    /// <summary>
    /// *BizPurchasePlanDetail(采购计划明细)
    /// </summary>
    public class BizPurchasePlanDetail
    {
        private string _recordid;
        /// <summary>
        /// PRecordID holds a parent key as a string; nothing here checks it against a plan's
        /// RecordID.
        /// </summary>
        private string _precordid;
        private string _productcode;
        /// <summary>
        /// Qty is a non-nullable int, so an unset line reads 0, whereas Price stays null until set.
        /// </summary>
        private int _qty;
        private decimal? _price;
        private string _currencycode;
        private string _vendorid;
        private string _fnsku;
        private string _sellerid;
        private string _merchantsku;
        private string _remark;
        /// <summary>
        /// Nullable count, so null and 0 are distinct values here.
        /// </summary>
        private int? _hturncount;

        public string CName { get; set; }//产品名称

        public string EName { get; set; }//产品英文名

        public string RecordID
        {
            set { _recordid = value; }
            get { return _recordid; }
        }
        public string PRecordID
        {
            set { _precordid = value; }
            get { return _precordid; }
        }
        public string ProductCode
        {
            set { _productcode = value; }
            get { return _productcode; }
        }
        public int Qty
        {
            set { _qty = value; }
            get { return _qty; }
        }
        /// <summary>
        /// A null Price means no price was set, which differs from a price of 0.
        /// </summary>
        public decimal? Price
        {
            set { _price = value; }
            get { return _price; }
        }
        public string CurrencyCode
        {
            set { _currencycode = value; }
            get { return _currencycode; }
        }
        public string VendorID
        {
            set { _vendorid = value; }
            get { return _vendorid; }
        }
        public string FNSKU
        {
            set { _fnsku = value; }
            get { return _fnsku; }
        }
        public string SellerID
        {
            set { _sellerid = value; }
            get { return _sellerid; }
        }
        public string MerchantSKU
        {
            set { _merchantsku = value; }
            get { return _merchantsku; }
        }
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        public int? HturnCount
        {
            set { _hturncount = value; }
            get { return _hturncount; }
        }

        public string Specs { get; set; }//规格
        public string Color { get; set; }//颜色
        public string ParentProductCode { get; set; }//父商品编码
        /// <summary>
        /// BuyPrice is a string alongside the decimal Price, and this class does not synchronise
        /// the two.
        /// </summary>
        public string BuyPrice { get; set; }//采购价
        public string VendorName { get; set; }//供应商名称
        public string Brand { get; set; }//牌子

        public string Model { get; set; }//机型
        public string PackingQty { get; set; }//外箱装量

        public string VendorSKU { get; set; }//供应商编码

        public string ProductRecord { get; set; }//产品档案码

        public string ImageUrl1 { get; set; }

        /// <summary>
        /// Expected delivery date kept as text, not parsed.
        /// </summary>
        public string ExpectDate { get; set; }//期望交货日 

        public string PoNumber { get; set; }//PO号

        /// <summary>
        /// StoreQty, OnRoadQty and SurpCount are numeric-looking values stored as strings.
        /// </summary>
        public string StoreQty { get; set; }//仓库日均销量

        public string Name { get; set; }//发货计划名称

        public string OnRoadQty { get; set; }//在途量

        public string SurpCount { get; set; }//保留日销

    }
}
