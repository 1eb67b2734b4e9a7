/*
 * Holds thirty-one strings as a plain data object, each read and written through a property that
 * stores and returns its field unchanged. Every member is a string, including those named for
 * dates, quantities, prices and totals, so this class does no parsing, formatting, arithmetic or
 * validation. Each value is null until set, and nothing here links one field to another.
 */
namespace QUASATOR.Model.Entitys
{
    /// <summary>
    /// 实体类Amazon_InvTitleSetting 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class Amazon_InvTitleSetting
    {
        #region Model
        /// <summary>
        /// This class does not enforce uniqueness for this value or check it against any list of
        /// marketplaces.
        /// </summary>
        private string _marketplaceName;
        /// <summary>
        /// Invoice, Vat and InvoiceNumber have no Title suffix, yet they are stored exactly like
        /// the Title fields further down.
        /// </summary>
        private string _invoice;
        private string _vat;
        private string _invoiceNumber;
        /// <summary>
        /// A string, not a DateTime: whatever text is set comes back unchanged, with no parsing,
        /// culture handling or range check.
        /// </summary>
        private string _date;
        private string _billTo;
        private string _description;
        /// <summary>
        /// Held as text like the price and amount fields below, so any arithmetic on these values
        /// needs a conversion by the caller, and that conversion can fail on non-numeric text.
        /// </summary>
        private string _quantity;
        private string _price;
        private string _shipping;
        private string _amount;
        /// <summary>
        /// Kept separate from Purchase, as ShippingExVAT is from Shipping; the class computes no
        /// relation between the amounts with and without VAT.
        /// </summary>
        private string _purchaseExVAT;
        private string _shippingExVAT;
        private string _purchase;
        /// <summary>
        /// No total here is derived from the other fields: VATTotal and GrandTotal hold whatever
        /// string is assigned, even if it disagrees with the parts.
        /// </summary>
        private string _vATTotal;
        private string _grandTotal;
        /// <summary>
        /// A plain string with no length limit; a multi-character symbol or an empty value is
        /// stored as given.
        /// </summary>
        private string _currencySymbol;
        /// <summary>
        /// Every field name from here to the end ends in Title; these fields are stored exactly
        /// like the ones above and are null until set.
        /// </summary>
        private string _vATNumberTitle;
        private string _unitPriceExclVATTitle;
        private string _unitPriceInclVATTitle;
        private string _subTotalInclVATTitle;
        private string _subTotalExclVATTitle;
        private string _vATSubTotalTitle;
        private string _orderDateTitle;
        private string _orderNoTitle;
        private string _invDateTitle;
        private string _deliveryTitle;
        private string _shippingChargeTitle;
        private string _giftWrapTitle;
        private string _promotionsTitle;
        private string _vATRateTitle;
        public string MarketplaceName
        {
            set { _marketplaceName = value; }
            get { return _marketplaceName; }
        }
        public string Invoice
        {
            set { _invoice = value; }
            get { return _invoice; }
        }
        public string Vat
        {
            set { _vat = value; }
            get { return _vat; }
        }
        public string InvoiceNumber
        {
            set { _invoiceNumber = value; }
            get { return _invoiceNumber; }
        }
        public string Date
        {
            set { _date = value; }
            get { return _date; }
        }
        public string BillTo
        {
            set { _billTo = value; }
            get { return _billTo; }
        }
        public string Description
        {
            set { _description = value; }
            get { return _description; }
        }
        public string Quantity
        {
            set { _quantity = value; }
            get { return _quantity; }
        }
        public string Price
        {
            set { _price = value; }
            get { return _price; }
        }
        public string Shipping
        {
            set { _shipping = value; }
            get { return _shipping; }
        }
        public string Amount
        {
            set { _amount = value; }
            get { return _amount; }
        }
        public string PurchaseExVAT
        {
            set { _purchaseExVAT = value; }
            get { return _purchaseExVAT; }
        }
        public string ShippingExVAT
        {
            set { _shippingExVAT = value; }
            get { return _shippingExVAT; }
        }
        public string Purchase
        {
            set { _purchase = value; }
            get { return _purchase; }
        }
        public string VATTotal
        {
            set { _vATTotal = value; }
            get { return _vATTotal; }
        }
        public string GrandTotal
        {
            set { _grandTotal = value; }
            get { return _grandTotal; }
        }
        public string CurrencySymbol
        {
            set { _currencySymbol = value; }
            get { return _currencySymbol; }
        }
        public string VATNumberTitle
        {
            set { _vATNumberTitle = value; }
            get { return _vATNumberTitle; }
        }
        public string UnitPriceExclVATTitle
        {
            set { _unitPriceExclVATTitle = value; }
            get { return _unitPriceExclVATTitle; }
        }
        public string UnitPriceInclVATTitle
        {
            set { _unitPriceInclVATTitle = value; }
            get { return _unitPriceInclVATTitle; }
        }
        public string SubTotalInclVATTitle
        {
            set { _subTotalInclVATTitle = value; }
            get { return _subTotalInclVATTitle; }
        }
        public string SubTotalExclVATTitle
        {
            set { _subTotalExclVATTitle = value; }
            get { return _subTotalExclVATTitle; }
        }
        public string VATSubTotalTitle
        {
            set { _vATSubTotalTitle = value; }
            get { return _vATSubTotalTitle; }
        }
        public string OrderDateTitle
        {
            set { _orderDateTitle = value; }
            get { return _orderDateTitle; }
        }
        public string OrderNoTitle
        {
            set { _orderNoTitle = value; }
            get { return _orderNoTitle; }
        }
        public string InvDateTitle
        {
            set { _invDateTitle = value; }
            get { return _invDateTitle; }
        }
        public string DeliveryTitle
        {
            set { _deliveryTitle = value; }
            get { return _deliveryTitle; }
        }
        public string ShippingChargeTitle
        {
            set { _shippingChargeTitle = value; }
            get { return _shippingChargeTitle; }
        }
        public string GiftWrapTitle
        {
            set { _giftWrapTitle = value; }
            get { return _giftWrapTitle; }
        }
        public string PromotionsTitle
        {
            set { _promotionsTitle = value; }
            get { return _promotionsTitle; }
        }
        public string VATRateTitle
        {
            set { _vATRateTitle = value; }
            get { return _vATRateTitle; }
        }
        #endregion Model

    }
}
