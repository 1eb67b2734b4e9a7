/*
 * Holds one row of an order report as plain get/set properties over private fields, with no logic
 * of its own. Values pass straight through: a setter stores what it is given and the getter
 * returns it unchanged, with no validation, conversion or link between properties. Nothing here
 * enforces a call order, and no state is shared with other classes. Unlike the adjustment and item
 * entities in this namespace, it carries no [Key] or [AutoGrow] markers and does not import the
 * EntitySaveHelper namespace.
 */
using System;

namespace QUASATOR.Model.SaleManage
{
    /// <summary>
    /// Amazon_AllOrdersReport:Amazon_AllOrdersReport实体对象(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class Amazon_AllOrdersReport
    {
        /// <summary>
        /// The empty constructor leaves every field at its CLR default. That is 0 for Id and
        /// Quantity, 0m for each non-nullable money field, false for IsBusinessOrder, and null for
        /// strings and the nullable dates and Itemprice. Code filling an instance must set each
        /// property it needs; anything skipped keeps these defaults.
        /// </summary>
        public Amazon_AllOrdersReport() { }

        #region 私有变量

        /// <summary>
        /// Id is a plain int with no attribute, so nothing in this class marks it as generated or
        /// as the key; a new instance reads 0 until assigned.
        /// </summary>
        private int _id;
        private string _sellerID;
        private string _amazonorderid;
        private string _merchantorderid;
        /// <summary>
        /// Purchasedate and Lastupdateddate are nullable, so an absent date stays null instead of
        /// collapsing to DateTime.MinValue.
        /// </summary>
        private DateTime? _purchasedate;
        private DateTime? _lastupdateddate;
        private string _orderstatus;
        private string _fulfillmentchannel;
        private string _saleschannel;
        private string _url;
        private string _shipservicelevel;
        private string _productname;
        private string _sku;
        private string _asin;
        private string _itemstatus;
        /// <summary>
        /// Quantity accepts any int, including 0 and negatives; no setter checks a range.
        /// </summary>
        private int _quantity;
        private string _currency;
        /// <summary>
        /// Itemprice is the only nullable money field here, so it alone can tell "no value" from
        /// zero. Lifted arithmetic propagates null: Itemprice null plus Itemtax 2.50m gives null,
        /// while Itemprice.GetValueOrDefault() + 2.50m gives 2.50m.
        /// </summary>
        private decimal? _itemprice;
        /// <summary>
        /// These tax, shipping, gift-wrap and discount amounts are non-nullable decimals, so a
        /// missing value reads 0m and cannot be told apart from a real zero.
        /// </summary>
        private decimal _itemtax;
        private decimal _shippingprice;
        private decimal _shippingtax;
        private decimal _giftwrapprice;
        private decimal _giftwraptax;
        /// <summary>
        /// The two promotion discounts are stored with whatever sign the caller supplies; no getter
        /// flips or clamps them.
        /// </summary>
        private decimal _itempromotiondiscount;
        private decimal _shippromotiondiscount;
        private string _shipcity;
        private string _shipstate;
        private string _shippostalcode;
        private string _shipcountry;
        /// <summary>
        /// Promotionids is one string; any list it contains is not split or parsed by this class.
        /// </summary>
        private string _promotionids;
        private string _reportID;
        private DateTime? _lastUpdateTime;
        private string _merchantId;
        private string _amazonOrderItemCode;
        /// <summary>
        /// IsBusinessOrder defaults to false, so a row whose flag was never set reads as false.
        /// </summary>
        private bool _isBusinessOrder;
        /// <summary>
        /// AoInputDate is nullable and, like LastUpdateTime, is never filled in by this class
        /// itself.
        /// </summary>
        private DateTime? _aoInputDate;

        #endregion

        #region 公共属性

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string SellerID
        {
            get { return _sellerID; }
            set { _sellerID = value; }
        }

        public string Amazonorderid
        {
            get { return _amazonorderid; }
            set { _amazonorderid = value; }
        }

        public string Merchantorderid
        {
            get { return _merchantorderid; }
            set { _merchantorderid = value; }
        }

        public DateTime? Purchasedate
        {
            get { return _purchasedate; }
            set { _purchasedate = value; }
        }

        public DateTime? Lastupdateddate
        {
            get { return _lastupdateddate; }
            set { _lastupdateddate = value; }
        }

        public string Orderstatus
        {
            get { return _orderstatus; }
            set { _orderstatus = value; }
        }

        public string Fulfillmentchannel
        {
            get { return _fulfillmentchannel; }
            set { _fulfillmentchannel = value; }
        }

        public string Saleschannel
        {
            get { return _saleschannel; }
            set { _saleschannel = value; }
        }

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        public string Shipservicelevel
        {
            get { return _shipservicelevel; }
            set { _shipservicelevel = value; }
        }

        public string Productname
        {
            get { return _productname; }
            set { _productname = value; }
        }

        public string Sku
        {
            get { return _sku; }
            set { _sku = value; }
        }

        public string Asin
        {
            get { return _asin; }
            set { _asin = value; }
        }

        public string Itemstatus
        {
            get { return _itemstatus; }
            set { _itemstatus = value; }
        }

        public int Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        public string Currency
        {
            get { return _currency; }
            set { _currency = value; }
        }

        public decimal? Itemprice
        {
            get { return _itemprice; }
            set { _itemprice = value; }
        }

        public decimal Itemtax
        {
            get { return _itemtax; }
            set { _itemtax = value; }
        }

        public decimal Shippingprice
        {
            get { return _shippingprice; }
            set { _shippingprice = value; }
        }

        public decimal Shippingtax
        {
            get { return _shippingtax; }
            set { _shippingtax = value; }
        }

        public decimal Giftwrapprice
        {
            get { return _giftwrapprice; }
            set { _giftwrapprice = value; }
        }

        public decimal Giftwraptax
        {
            get { return _giftwraptax; }
            set { _giftwraptax = value; }
        }

        public decimal Itempromotiondiscount
        {
            get { return _itempromotiondiscount; }
            set { _itempromotiondiscount = value; }
        }

        public decimal Shippromotiondiscount
        {
            get { return _shippromotiondiscount; }
            set { _shippromotiondiscount = value; }
        }

        public string Shipcity
        {
            get { return _shipcity; }
            set { _shipcity = value; }
        }

        public string Shipstate
        {
            get { return _shipstate; }
            set { _shipstate = value; }
        }

        public string Shippostalcode
        {
            get { return _shippostalcode; }
            set { _shippostalcode = value; }
        }

        public string Shipcountry
        {
            get { return _shipcountry; }
            set { _shipcountry = value; }
        }

        public string Promotionids
        {
            get { return _promotionids; }
            set { _promotionids = value; }
        }

        public string ReportID
        {
            get { return _reportID; }
            set { _reportID = value; }
        }

        public DateTime? LastUpdateTime
        {
            get { return _lastUpdateTime; }
            set { _lastUpdateTime = value; }
        }

        public string MerchantId
        {
            get { return _merchantId; }
            set { _merchantId = value; }
        }

        public string AmazonOrderItemCode
        {
            get { return _amazonOrderItemCode; }
            set { _amazonOrderItemCode = value; }
        }

        public bool IsBusinessOrder
        {
            get { return _isBusinessOrder; }
            set { _isBusinessOrder = value; }
        }

        public DateTime? AoInputDate
        {
            get { return _aoInputDate; }
            set { _aoInputDate = value; }
        }

        #endregion
    }
}
