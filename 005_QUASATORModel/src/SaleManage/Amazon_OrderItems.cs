/*
 * Holds one order line as settable properties: identifiers, quantities, price and tax amounts,
 * discounts, a first-ship fee with its source and time, and assorted flags. Setters store values
 * unchanged; nothing ties quantities, prices or discounts together. Both OrderID and OrderItemId
 * carry [Key] from the EntitySaveHelper namespace, and Id carries [AutoGrow]. A line is therefore
 * identified by the pair of strings rather than by either one alone.
 */
using System;
using QUASATOR.Model;
using QUASATOR.Model.EntitySaveHelper;

namespace QUASATOR.Model.SaleManage
{
    /// <summary>
    /// Amazon_OrderItems:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class Amazon_OrderItems
    {

        /// <summary>
        /// With the empty constructor, the non-nullable decimals (Price, Tax, shipping amounts,
        /// FBAFirstShipFee) start at 0m. OrderedQuantity, ShippedQuantity and IsTest start at 0,
        /// CustomIsExport at false, and the nullable amounts and dates at null.
        /// </summary>
        public Amazon_OrderItems()
        { }


        #region Model
        /// <summary>
        /// Id carries [AutoGrow] but not [Key]; the two [Key] properties are OrderID and
        /// OrderItemId.
        /// </summary>
        private int _id;
        /// <summary>
        /// OrderID and OrderItemId both carry [Key]. Two rows with the same OrderID but different
        /// OrderItemId values differ by key, while a duplicate pair does not.
        /// </summary>
        private string _orderID;
        private string _asin;
        private string _orderItemId;
        private string _sellerSKU;
        private string _title;
        /// <summary>
        /// Price and Tax are non-nullable, so an unset price reads 0m and cannot be told apart from
        /// a free item.
        /// </summary>
        private decimal _price;
        private string _currency;
        private decimal _tax;
        /// <summary>
        /// OrderedQuantity and ShippedQuantity are independent ints. Nothing stops ShippedQuantity
        /// from exceeding OrderedQuantity or either from going negative.
        /// </summary>
        private int _orderedQuantity;
        private int _shippedQuantity;
        /// <summary>
        /// ShippingDiscount is non-nullable but ShippingDiscountTax is nullable. An unset discount
        /// reads 0m, while its unset tax reads null.
        /// </summary>
        private decimal _shippingDiscount;
        private decimal _shippingPrice;
        private decimal _shippingTax;
        private string _updater;
        private DateTime? _updateTime;
        /// <summary>
        /// Gift wrap, promotion discount and COD amounts are nullable. For example, GiftWrapPrice
        /// null + GiftWrapTax 0.30m gives null under lifted arithmetic, not 0.30m.
        /// </summary>
        private decimal? _giftWrapPrice;
        private decimal? _giftWrapTax;
        private decimal? _promotionDiscount;
        private decimal? _cODFee;
        private decimal? _cODFeeDiscount;
        /// <summary>
        /// FBAFirstShipFee is a non-nullable decimal, so it reads 0m until set. Its source ID and
        /// update time, by contrast, stay null, and can show whether the fee was ever filled in.
        /// </summary>
        private decimal _fBAFirstShipFee;
        private string _fBAFirstShipFeeSourceID;
        private DateTime? _fBAFirstShipFeeUpdateTime;
        /// <summary>
        /// FirstShipFeeType is a free string with no link to FBAFirstShipFeeSourceID enforced here.
        /// </summary>
        private string _firstShipFeeType;
        private string _customizedURL;
        private DateTime? _dInputDate;
        /// <summary>
        /// CustomIsExport is a bool defaulting to false. IsTest is an int, so it accepts any
        /// integer rather than only 0 and 1.
        /// </summary>
        private bool _customIsExport;
        private int _isTest;
        /// <summary>
        /// PromotionDiscountTax is nullable and stands apart from PromotionDiscount; neither is
        /// derived from the other.
        /// </summary>
        private decimal? _promotionDiscountTax;
        private decimal? _shippingDiscountTax;

        /// <summary>
        /// Id
        /// </summary>
        [AutoGrow]
        public int Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// OrderID
        /// </summary>
        [Key]
        public string OrderID
        {
            set { _orderID = value; }
            get { return _orderID; }
        }
        /// <summary>
        /// Asin
        /// </summary>
        public string Asin
        {
            set { _asin = value; }
            get { return _asin; }
        }
        /// <summary>
        /// OrderItemId
        /// </summary>
        [Key]
        public string OrderItemId
        {
            set { _orderItemId = value; }
            get { return _orderItemId; }
        }
        /// <summary>
        /// SellerSKU
        /// </summary>
        public string SellerSKU
        {
            set { _sellerSKU = value; }
            get { return _sellerSKU; }
        }
        /// <summary>
        /// Title
        /// </summary>
        public string Title
        {
            set { _title = value; }
            get { return _title; }
        }
        /// <summary>
        /// Price
        /// </summary>
        public decimal Price
        {
            set { _price = value; }
            get { return _price; }
        }
        /// <summary>
        /// Currency
        /// </summary>
        public string Currency
        {
            set { _currency = value; }
            get { return _currency; }
        }
        /// <summary>
        /// Tax
        /// </summary>
        public decimal Tax
        {
            set { _tax = value; }
            get { return _tax; }
        }
        /// <summary>
        /// OrderedQuantity
        /// </summary>
        public int OrderedQuantity
        {
            set { _orderedQuantity = value; }
            get { return _orderedQuantity; }
        }
        /// <summary>
        /// ShippedQuantity
        /// </summary>
        public int ShippedQuantity
        {
            set { _shippedQuantity = value; }
            get { return _shippedQuantity; }
        }
        /// <summary>
        /// ShippingDiscount
        /// </summary>
        public decimal ShippingDiscount
        {
            set { _shippingDiscount = value; }
            get { return _shippingDiscount; }
        }
        /// <summary>
        /// ShippingPrice
        /// </summary>
        public decimal ShippingPrice
        {
            set { _shippingPrice = value; }
            get { return _shippingPrice; }
        }
        /// <summary>
        /// ShippingTax
        /// </summary>
        public decimal ShippingTax
        {
            set { _shippingTax = value; }
            get { return _shippingTax; }
        }
        /// <summary>
        /// Updater
        /// </summary>
        public string Updater
        {
            set { _updater = value; }
            get { return _updater; }
        }
        /// <summary>
        /// UpdateTime
        /// </summary>
        public DateTime? UpdateTime
        {
            set { _updateTime = value; }
            get { return _updateTime; }
        }
        /// <summary>
        /// GiftWrapPrice
        /// </summary>
        public decimal? GiftWrapPrice
        {
            set { _giftWrapPrice = value; }
            get { return _giftWrapPrice; }
        }
        /// <summary>
        /// GiftWrapTax
        /// </summary>
        public decimal? GiftWrapTax
        {
            set { _giftWrapTax = value; }
            get { return _giftWrapTax; }
        }
        /// <summary>
        /// PromotionDiscount
        /// </summary>
        public decimal? PromotionDiscount
        {
            set { _promotionDiscount = value; }
            get { return _promotionDiscount; }
        }
        /// <summary>
        /// CODFee
        /// </summary>
        public decimal? CODFee
        {
            set { _cODFee = value; }
            get { return _cODFee; }
        }
        /// <summary>
        /// CODFeeDiscount
        /// </summary>
        public decimal? CODFeeDiscount
        {
            set { _cODFeeDiscount = value; }
            get { return _cODFeeDiscount; }
        }
        /// <summary>
        /// FBAFirstShipFee
        /// </summary>
        public decimal FBAFirstShipFee
        {
            set { _fBAFirstShipFee = value; }
            get { return _fBAFirstShipFee; }
        }
        /// <summary>
        /// FBAFirstShipFeeSourceID
        /// </summary>
        public string FBAFirstShipFeeSourceID
        {
            set { _fBAFirstShipFeeSourceID = value; }
            get { return _fBAFirstShipFeeSourceID; }
        }
        /// <summary>
        /// FBAFirstShipFeeUpdateTime
        /// </summary>
        public DateTime? FBAFirstShipFeeUpdateTime
        {
            set { _fBAFirstShipFeeUpdateTime = value; }
            get { return _fBAFirstShipFeeUpdateTime; }
        }
        /// <summary>
        /// FirstShipFeeType
        /// </summary>
        public string FirstShipFeeType
        {
            set { _firstShipFeeType = value; }
            get { return _firstShipFeeType; }
        }
        /// <summary>
        /// CustomizedURL
        /// </summary>
        public string CustomizedURL
        {
            set { _customizedURL = value; }
            get { return _customizedURL; }
        }
        /// <summary>
        /// DInputDate
        /// </summary>
        public DateTime? DInputDate
        {
            set { _dInputDate = value; }
            get { return _dInputDate; }
        }
        /// <summary>
        /// CustomIsExport
        /// </summary>
        public bool CustomIsExport
        {
            set { _customIsExport = value; }
            get { return _customIsExport; }
        }
        /// <summary>
        /// IsTest
        /// </summary>
        public int IsTest
        {
            set { _isTest = value; }
            get { return _isTest; }
        }
        /// <summary>
        /// PromotionDiscountTax
        /// </summary>
        public decimal? PromotionDiscountTax
        {
            set { _promotionDiscountTax = value; }
            get { return _promotionDiscountTax; }
        }
        /// <summary>
        /// ShippingDiscountTax
        /// </summary>
        public decimal? ShippingDiscountTax
        {
            set { _shippingDiscountTax = value; }
            get { return _shippingDiscountTax; }
        }
        #endregion Model

    }
}
