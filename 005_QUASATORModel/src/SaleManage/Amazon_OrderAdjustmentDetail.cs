/*
 * Holds one line-level row of an order adjustment as settable properties, with a breakdown of the
 * adjusted money into principal, shipping, tax, fees, promotions and other components. Every
 * setter stores its value as given; nothing adds the components up or checks their signs. The
 * integer ID carries [AutoGrow] and the string RecordID carries [Key], both from the
 * EntitySaveHelper namespace. The row holds no object reference to another entity, so relating it
 * to others works only through string values such as PRecordID, OrderID and AmazonOrderItemCode.
 * The file needs no System import because no field is a DateTime.
 */
using QUASATOR.Model;
using QUASATOR.Model.EntitySaveHelper;

namespace QUASATOR.Model.SaleManage
{
    /// <summary>
    /// Amazon_OrderAdjustmentDetail:
    /// </summary>
    public class Amazon_OrderAdjustmentDetail
    {
        /// <summary>
        /// The constructor sets nothing, so Principal starts at 0m, ID at 0, strings at null, and
        /// every nullable amount and QuantityCancelled at null.
        /// </summary>
        public Amazon_OrderAdjustmentDetail()
        { }
        #region Model
        /// <summary>
        /// ID (marked [AutoGrow]) and RecordID (marked [Key]) are independent; setting one does not
        /// change the other.
        /// </summary>
        private int _id;
        private string _recordid;
        /// <summary>
        /// PRecordID is a bare string with no navigation property, so any matching against another
        /// record's identifier happens outside this class.
        /// </summary>
        private string _precordid;
        private string _orderid;
        private string _amazonorderitemcode;
        private string _sellersku;
        private string _merchantorderitemid;
        private string _merchantadjustmentitemid;
        private string _adjustmentreason;
        /// <summary>
        /// Principal is the only non-nullable amount, so it reads 0m when unset while the other
        /// components read null. Lifted arithmetic spreads null: Principal 10m + Shipping null +
        /// Tax 1m gives null. Using GetValueOrDefault() on the nullable parts gives 11m.
        /// </summary>
        private decimal _principal;
        /// <summary>
        /// Each of these components is decimal?, so a missing component stays null instead of
        /// becoming zero; totals must handle nulls explicitly.
        /// </summary>
        private decimal? _shipping;
        private decimal? _tax;
        private decimal? _shippingtax;
        private decimal? _restockingfee;
        private decimal? _restockingfeetax;
        /// <summary>
        /// Gift-wrap, surcharge, return shipping, goodwill, export charge, COD and other amounts
        /// accept any value, positive or negative, with no clamping.
        /// </summary>
        private decimal? _giftwrap;
        private decimal? _giftwraptax;
        private decimal? _surcharge;
        private decimal? _returnshipping;
        private decimal? _goodwill;
        private decimal? _exportcharge;
        private decimal? _cod;
        private decimal? _codtax;
        private decimal? _other;
        /// <summary>
        /// FreeReplacementReturnShipping, PromotionPrincipal and PromotionShipping are separate
        /// from Principal and ReturnShipping; nothing here nets them against those fields.
        /// </summary>
        private decimal? _freereplacementreturnshipping;
        private decimal? _promotionprincipal;
        private decimal? _promotionshipping;
        /// <summary>
        /// CurrencyID is the only currency value on the row; none of the amount fields carry their
        /// own.
        /// </summary>
        private string _currencyid;
        /// <summary>
        /// QuantityCancelled is int?, so null ("not given") stays distinct from 0. Negative counts
        /// are accepted as well.
        /// </summary>
        private int? _quantitycancelled;
        /// <summary>
        /// ID
        /// </summary>
        [AutoGrow]
        public int ID
        {
            // Setters come before getters here; the order has no effect, and each setter only
            // stores its value.
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// RecordID
        /// </summary>
        [Key]
        public string RecordID
        {
            set { _recordid = value; }
            get { return _recordid; }
        }
        /// <summary>
        /// PRecordID
        /// </summary>
        public string PRecordID
        {
            set { _precordid = value; }
            get { return _precordid; }
        }
        /// <summary>
        /// OrderID
        /// </summary>
        public string OrderID
        {
            set { _orderid = value; }
            get { return _orderid; }
        }
        /// <summary>
        /// AmazonOrderItemCode
        /// </summary>
        public string AmazonOrderItemCode
        {
            set { _amazonorderitemcode = value; }
            get { return _amazonorderitemcode; }
        }
        /// <summary>
        /// SellerSKU
        /// </summary>
        public string SellerSKU
        {
            set { _sellersku = value; }
            get { return _sellersku; }
        }
        /// <summary>
        /// MerchantOrderItemID
        /// </summary>
        public string MerchantOrderItemID
        {
            set { _merchantorderitemid = value; }
            get { return _merchantorderitemid; }
        }
        /// <summary>
        /// MerchantAdjustmentItemID
        /// </summary>
        public string MerchantAdjustmentItemID
        {
            set { _merchantadjustmentitemid = value; }
            get { return _merchantadjustmentitemid; }
        }
        /// <summary>
        /// AdjustmentReason
        /// </summary>
        public string AdjustmentReason
        {
            set { _adjustmentreason = value; }
            get { return _adjustmentreason; }
        }
        /// <summary>
        /// Principal
        /// </summary>
        public decimal Principal
        {
            set { _principal = value; }
            get { return _principal; }
        }
        /// <summary>
        /// Shipping
        /// </summary>
        public decimal? Shipping
        {
            set { _shipping = value; }
            get { return _shipping; }
        }
        /// <summary>
        /// Tax
        /// </summary>
        public decimal? Tax
        {
            set { _tax = value; }
            get { return _tax; }
        }
        /// <summary>
        /// ShippingTax
        /// </summary>
        public decimal? ShippingTax
        {
            set { _shippingtax = value; }
            get { return _shippingtax; }
        }
        /// <summary>
        /// RestockingFee
        /// </summary>
        public decimal? RestockingFee
        {
            set { _restockingfee = value; }
            get { return _restockingfee; }
        }
        /// <summary>
        /// RestockingFeeTax
        /// </summary>
        public decimal? RestockingFeeTax
        {
            set { _restockingfeetax = value; }
            get { return _restockingfeetax; }
        }
        /// <summary>
        /// GiftWrap
        /// </summary>
        public decimal? GiftWrap
        {
            set { _giftwrap = value; }
            get { return _giftwrap; }
        }
        /// <summary>
        /// GiftWrapTax
        /// </summary>
        public decimal? GiftWrapTax
        {
            set { _giftwraptax = value; }
            get { return _giftwraptax; }
        }
        /// <summary>
        /// Surcharge
        /// </summary>
        public decimal? Surcharge
        {
            set { _surcharge = value; }
            get { return _surcharge; }
        }
        /// <summary>
        /// ReturnShipping
        /// </summary>
        public decimal? ReturnShipping
        {
            set { _returnshipping = value; }
            get { return _returnshipping; }
        }
        /// <summary>
        /// Goodwill
        /// </summary>
        public decimal? Goodwill
        {
            set { _goodwill = value; }
            get { return _goodwill; }
        }
        /// <summary>
        /// ExportCharge
        /// </summary>
        public decimal? ExportCharge
        {
            set { _exportcharge = value; }
            get { return _exportcharge; }
        }
        /// <summary>
        /// COD
        /// </summary>
        public decimal? COD
        {
            set { _cod = value; }
            get { return _cod; }
        }
        /// <summary>
        /// CODTax
        /// </summary>
        public decimal? CODTax
        {
            set { _codtax = value; }
            get { return _codtax; }
        }
        /// <summary>
        /// Other
        /// </summary>
        public decimal? Other
        {
            set { _other = value; }
            get { return _other; }
        }
        /// <summary>
        /// FreeReplacementReturnShipping
        /// </summary>
        public decimal? FreeReplacementReturnShipping
        {
            set { _freereplacementreturnshipping = value; }
            get { return _freereplacementreturnshipping; }
        }
        /// <summary>
        /// PromotionPrincipal
        /// </summary>
        public decimal? PromotionPrincipal
        {
            set { _promotionprincipal = value; }
            get { return _promotionprincipal; }
        }
        /// <summary>
        /// PromotionShipping
        /// </summary>
        public decimal? PromotionShipping
        {
            set { _promotionshipping = value; }
            get { return _promotionshipping; }
        }
        /// <summary>
        /// CurrencyID
        /// </summary>
        public string CurrencyID
        {
            set { _currencyid = value; }
            get { return _currencyid; }
        }
        /// <summary>
        /// QuantityCancelled
        /// </summary>
        public int? QuantityCancelled
        {
            set { _quantitycancelled = value; }
            get { return _quantitycancelled; }
        }
        #endregion Model

    }
}
