/*
 * Holds one order line: SKU, title, quantity and shipped quantity, unit price, line total,
 * shipping fee and currency, plus seller, sale, item-number, combo and payment identifiers. Each
 * property wraps a private field with no logic. The defaults give quantity, shippedQty,
 * payment_amount and shipping_fee a value of 0, while price, currency and the identifiers start
 * null.
 */
using SqlSugar;
using System.ComponentModel.DataAnnotations;
namespace QUASATOR.Model.SaleManage
{
    public class Sa_OrderDtl
    {
        public Sa_OrderDtl()
        { }
        #region Model

        public string RecordID
        {
            get { return _recordid; }
            set { _recordid = value; }
        }
        /// <summary>
        /// RecordID has no default here, unlike the "newid" default on
        /// Amazon_CustomTransactionImport.
        /// </summary>
        private string _recordid;

        public string DtlID
        {
            get { return _dtlid; }
            set { _dtlid = value; }
        }
        private string _dtlid;

        /// <summary>
        /// SellerSKU
        /// </summary>
        public string Productcode
        {
            get { return _productcode; }
            set { _productcode = value; }
        }
        private string _productcode;

        public string item_title
        {
            get { return _item_title; }
            set { _item_title = value; }
        }
        private string _item_title;

        public decimal? quantity
        {
            
            get { return _quantity; }
            set { _quantity = value; }
        }
        /// <summary>
        /// quantity is decimal? here but int? on SaveMFCOrderRequestItem and int on MfcDetail, so
        /// values widen implicitly on the way in and need a cast or rounding on the way out.
        /// </summary>
        private decimal? _quantity = 0m;

        public decimal? shippedQty
        {
            get { return _shippedqty; }
            set { _shippedqty = value; }
        }
        /// <summary>
        /// shippedQty starts at 0; nothing here keeps it at or below quantity.
        /// </summary>
        private decimal? _shippedqty = 0m;

        /// <summary>
        /// 购买商品单价
        /// </summary>
        public decimal? price
        {
            get { return _price; }
            set { _price = value; }
        }
        /// <summary>
        /// price has no initializer, so it is null until set, while the totals below start at 0.
        /// </summary>
        private decimal? _price;

        /// <summary>
        /// 购买商品总价格
        /// </summary>
        public decimal? payment_amount
        {
            get { return _payment_amount; }
            set { _payment_amount = value; }
        }
        /// <summary>
        /// Nothing here derives payment_amount from price and quantity: with price 5 and quantity
        /// 3, it stays 0 until a caller sets 15.
        /// </summary>
        private decimal? _payment_amount = 0m;

        /// <summary>
        /// 运费
        /// </summary>
        public decimal? shipping_fee
        {
            get { return _shipping_fee; }
            set { _shipping_fee = value; }
        }
        private decimal? _shipping_fee = 0m;

        /// <summary>
        /// 币种，如USD、CUY
        /// </summary>
        public string currency
        {
            get { return _currency; }
            set { _currency = value; }
        }
        /// <summary>
        /// currency has no default, unlike payment_currency on Sa_Order, which starts as USD.
        /// </summary>
        private string _currency;

        public string COMBOID
        {
            get { return _comboid; }
            set { _comboid = value; }
        }
        private string _comboid;

        public string seller_id
        {
            get { return _seller_id; }
            set { _seller_id = value; }
        }
        private string _seller_id;

        public string sale_id
        {
            get { return _sale_id; }
            set { _sale_id = value; }
        }
        private string _sale_id;

        public string Item_number
        {
            get { return _item_number; }
            set { _item_number = value; }
        }
        private string _item_number;

        public string notes
        {
            get { return _notes; }
            set { _notes = value; }
        }
        private string _notes;

        public string OriginOrderID
        {
            get { return _originorderid; }
            set { _originorderid = value; }
        }
        private string _originorderid;

        public string PaypalPaymentID
        {
            get { return _paypalpaymentid; }
            set { _paypalpaymentid = value; }
        }
        private string _paypalpaymentid;
        #endregion Model

    }
}
