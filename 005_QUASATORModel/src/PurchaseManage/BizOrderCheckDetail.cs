namespace QUASATOR.Model.PurchaseManage
{
    /// <summary>
    /// *BizOrderCheckDetail(*BizOrderCheckDetail)实体类
    /// </summary>
    public class BizOrderCheckDetail
    {
        
        /// <summary>
        /// As in BizOrderCheck, each field comment describes the field declared above it.
        /// </summary>
        private string _recordid;

        //主键
        //可为空,默认值=0
        private string _precordid;

        //主单主键（采购验货单）
        //可为空,默认值=0
        private string _ionumber;
        //信箱单编号（采购验货单）
        //可为空,默认值=0

        private string _iodtlrecordid;//单据明细主键int
        /// <summary>
        /// Brand starts as an empty string rather than null, so reading it never returns null
        /// unless null is assigned.
        /// </summary>
        private string _brand="";//品牌
        //可为空,默认值=0
        private string _ponumber;
        //采购单号
        //可为空,默认值=0
        private string _productcode;
        //商品编码
        //可为空,默认值=0
        private string _orderdtlrecordid;
        //参照采购单明细主键
        //可为空,默认值=0 
        private string _lotno;
        //批次
        //可为空,默认值=0
        private int? _qty;
        //验货数量
        //可为空,默认值=0
        private int? _okqty;
        //合格数量
        //可为空,默认值=20
        private int? _ngqty;
        //不良品数量
        //可为空,默认值=0
        private decimal? _price;
        //单价
        //可为空,默认值=0.0000
        private string _currency;
        //币个
        //可为空,默认值=0
        private string _storeid;
        //仓库
        //可为空,默认值=0
        private string _remark;
        //备注
        //可为空,默认值=0
        private int? _autosendqty;
        /// <summary>
        /// Compared with Price, this holds the unit price before purchase.
        /// </summary>
        private decimal? _prebuyprice;
        //采购前单价
        //可为空,默认值=0
        private int? _qtylost;
        /// <summary>
        /// Only Brand has an initial value; every other field starts as null.
        /// </summary>
        public BizOrderCheckDetail()
        {

        }
        
        /// <summary>
        /// 主键
        ///可为空,默认值=0
        /// </summary>
        public string RecordID
        {
            set { _recordid = value; }
            get { return _recordid; }
        }
        /// <summary>
        /// 主单主键（采购验货单）
        ///可为空,默认值=0
        /// </summary>
        public string PRecordID
        {
            set { _precordid = value; }
            get { return _precordid; }
        }
        /// <summary>
        /// 信箱单编号（采购验货单）
        ///可为空,默认值=0
        /// </summary>
        public string IONumber
        {
            set { _ionumber = value; }
            get { return _ionumber; }
        }
        /// <summary>
        /// 单据明细主键int
        ///可为空,默认值=0
        /// </summary>
        public string IODtlRecordID
        {
            set { _iodtlrecordid = value; }
            get { return _iodtlrecordid; }
        }
        /// <summary>
        /// 采购单号
        ///可为空,默认值=0
        /// </summary>
        public string PONumber
        {
            set { _ponumber = value; }
            get { return _ponumber; }
        }
        /// <summary>
        /// 商品编码
        ///可为空,默认值=0
        /// </summary>
        public string ProductCode
        {
            set { _productcode = value; }
            get { return _productcode; }
        }
        /// <summary>
        /// 参照采购单明细主键
        ///可为空,默认值=0 
        /// </summary>
        public string OrderDtlRecordID
        {
            set { _orderdtlrecordid = value; }
            get { return _orderdtlrecordid; }
        }
        /// <summary>
        /// 批次
        ///可为空,默认值=0
        /// </summary>
        public string LotNO
        {
            set { _lotno = value; }
            get { return _lotno; }
        }
        /// <summary>
        /// 验货数量
        ///可为空,默认值=0
        /// </summary>
        public int? Qty
        {
            set { _qty = value; }
            get { return _qty; }
        }
        /// <summary>
        /// 合格数量
        ///可为空,默认值=20
        /// </summary>
        public int? OkQty
        {
            set { _okqty = value; }
            get { return _okqty; }
        }
        /// <summary>
        /// 不良品数量
        ///可为空,默认值=0
        /// </summary>
        public int? NgQty
        {
            set { _ngqty = value; }
            get { return _ngqty; }
        }
        /// <summary>
        /// 单价
        ///可为空,默认值=0.0000
        /// </summary>
        public decimal? Price
        {
            set { _price = value; }
            get { return _price; }
        }
        /// <summary>
        /// 币个
        ///可为空,默认值=0
        /// </summary>
        public string Currency
        {
            set { _currency = value; }
            get { return _currency; }
        }
        /// <summary>
        /// 仓库
        ///可为空,默认值=0
        /// </summary>
        public string StoreID
        {
            set { _storeid = value; }
            get { return _storeid; }
        }
        /// <summary>
        /// 备注
        ///可为空,默认值=0
        /// </summary>
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        public int? AutoSendQty
        {
            set { _autosendqty = value; }
            get { return _autosendqty; }
        }
        /// <summary>
        /// 品牌
        /// </summary>
        public string Brand
        {
            set { _brand = value; }
            get { return _brand; }
        }
        /// <summary>
        /// 采购前单价
        ///可为空,默认值=0
        /// </summary>
        public decimal? prebuyprice
        {
            set { _prebuyprice = value; }
            get { return _prebuyprice; }
        }
        public int? QtyLost
        {
            set { _qtylost = value; }
            get { return _qtylost; }
        }

        /// <summary>
        /// The totals from here on are held as strings, so they need parsing before they can be
        /// summed or compared.
        /// </summary>
        public string POkQty { get; set; }//总合格数

        public string PNgQty { get; set; }//不合格数

        public string CName { get; set; }//产品名称

        public string EName { get; set; }//产品名称

        public string MerchantSKU { get; set; }

        public string FnSKU { get; set; }

        public string StoreCode { get; set; }

        public string ReceivedQty { get; set; }

        public string LeftReceivedQty { get; set; }

        public string ReleaseAmount { get; set; }//放行金额

        public string OrderAmount { get; set; }//订单金额

        public string OrderRecordID { get; set; }
    }
}
