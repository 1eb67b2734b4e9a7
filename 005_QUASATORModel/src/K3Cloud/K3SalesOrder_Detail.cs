/*
 * Holds one sales order line as a serializable data object; each of its nine fields is read and
 * written through a property without checks, and the empty constructor leaves every field at its
 * default.
 */
using System;

namespace QUASATOR.Model.K3Cloud
{
    /// <summary>
    /// 销售明细
    /// </summary>
    [Serializable]
    public class K3SalesOrder_Detail
    {
        public K3SalesOrder_Detail()
        { }
        #region Model
        /// <summary>
        /// An int here, whereas K3SalesOrder.ID is a long.
        /// </summary>
        private int _id;
        private string _precordid;
        private string _productcode;
        private string _sellersku;
        /// <summary>
        /// Price, TaxAmount and Amount are nullable, so null marks a missing figure; Quantity is a
        /// plain int and reads 0 when unset.
        /// </summary>
        private decimal? _price;
        private int _quantity;
        /// <summary>
        /// Defaults to false, and nothing here zeroes the price when it is set.
        /// </summary>
        private bool _isfree;
        private decimal? _taxamount;
        private decimal? _amount;
        public int ID
        {
            set { _id = value; }
            get { return _id; }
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
        public string SellerSku
        {
            set { _sellersku = value; }
            get { return _sellersku; }
        }
        public decimal? Price
        {
            set { _price = value; }
            get { return _price; }
        }
        public int Quantity
        {
            set { _quantity = value; }
            get { return _quantity; }
        }
        public bool IsFree
        {
            set { _isfree = value; }
            get { return _isfree; }
        }
        public decimal? TaxAmount
        {
            set { _taxamount = value; }
            get { return _taxamount; }
        }
        public decimal? Amount
        {
            set { _amount = value; }
            get { return _amount; }
        }
        #endregion Model
    }
}
