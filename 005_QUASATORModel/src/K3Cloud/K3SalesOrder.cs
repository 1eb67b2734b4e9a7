/*
 * Holds one sales order row as a serializable data object: sixteen private fields with get and set
 * properties, plus two auto-properties, RecordID and stype. The explicit parameterless constructor
 * does nothing, so every field starts at its type default.
 */
using System;

namespace QUASATOR.Model.K3Cloud
{
    /// <summary>
    /// 销售单
    /// </summary>
    [Serializable]
    public class K3SalesOrder
    {
        public K3SalesOrder()
        {
        }
        private long _id;
        private string _sellerid;
        private string _productcode;
        private string _sellersku;
        /// <summary>
        /// A non-nullable decimal paired with a separate Currency string; nothing here ties a price
        /// to its currency or checks the currency code.
        /// </summary>
        private decimal _price;
        private int _quantity;
        private string _currency;
        /// <summary>
        /// A non-nullable DateTime, so an unset order date reads as DateTime.MinValue rather than
        /// null; CreateTime and UpdateTime behave the same way.
        /// </summary>
        private DateTime _orderdate;
        private bool _isgenoutbill;
        private int _status;
        private string _errormsg;
        /// <summary>
        /// A nullable long, unlike ID, so null can mark an order with no id, while an unset ID
        /// reads 0.
        /// </summary>
        private long? _orderid;
        private string _ordernumber;
        private string _selleruserid;
        private DateTime _createtime;
        private DateTime _updatetime;
        public long ID
        {
            get { return _id; }
            set { _id = value; }
        }
        public string SellerID
        {
            get { return _sellerid; }
            set { _sellerid = value; }
        }
        public string ProductCode
        {
            get { return _productcode; }
            set { _productcode = value; }
        }
        public string SellerSku
        {
            get { return _sellersku; }
            set { _sellersku = value; }
        }
        public decimal Price
        {
            get { return _price; }
            set { _price = value; }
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
        public DateTime OrderDate
        {
            get { return _orderdate; }
            set { _orderdate = value; }
        }
        public bool IsGenOutBill
        {
            get { return _isgenoutbill; }
            set { _isgenoutbill = value; }
        }
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }
        public string ErrorMsg
        {
            get { return _errormsg; }
            set { _errormsg = value; }
        }
        public long? OrderID
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        public string OrderNumber
        {
            get { return _ordernumber; }
            set { _ordernumber = value; }
        }
        public string SellerUserID
        {
            get { return _selleruserid; }
            set { _selleruserid = value; }
        }
        public DateTime CreateTime
        {
            get { return _createtime; }
            set { _createtime = value; }
        }
        public DateTime UpdateTime
        {
            get { return _updatetime; }
            set { _updatetime = value; }
        }

        /// <summary>
        /// An auto-property with no backing field above; it is a string while ID is a long, and
        /// this class does not link the two.
        /// </summary>
        public string RecordID { get; set; }
        /// <summary>
        /// 0：正常 2:退单
        /// </summary>
        public int stype { get; set; }
    }
}
