/*
 * Links one listing record, identified by RecordID together with its site and seller, to a SKU and
 * product code. It also holds an optional quantity, a remark, update information, an item index
 * and a relation type string. Every property reads and writes its own private field through this,
 * with no checks. The class is marked Serializable, so field-based formatters copy the private
 * fields below.
 */
using System;

namespace QUASATOR.Model.Listing
{
    /// <summary>
    /// Listing绑定SKU
    /// </summary>
    [Serializable]
    public class ListingSkuRelational
    {
        /// <summary>
        /// The empty constructor leaves ID and ItemIndex at 0 and every other field null.
        /// </summary>
        public ListingSkuRelational() { }

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get { return this._id; }
            set { this._id = value; }

        }

        /// <summary>
        /// RecordID
        /// </summary>
        public string RecordID
        {
            // RecordID is a string, not an int like ID, so it can hold any identifier text.
            get { return this._recordid; }
            set { this._recordid = value; }

        }

        /// <summary>
        /// Site
        /// </summary>
        public string Site
        {
            get { return this._site; }
            set { this._site = value; }

        }

        /// <summary>
        /// SellerID
        /// </summary>
        public string SellerID
        {
            get { return this._sellerid; }
            set { this._sellerid = value; }

        }

        /// <summary>
        /// SKU
        /// </summary>
        public string SKU
        {
            get { return this._sku; }
            set { this._sku = value; }

        }

        /// <summary>
        /// ProductCode
        /// </summary>
        public string ProductCode
        {
            get { return this._productcode; }
            set { this._productcode = value; }

        }

        /// <summary>
        /// Qty
        /// </summary>
        public Nullable<int> Qty
        {
            // Qty is nullable, so a link with no stored quantity stays apart from one with a
            // quantity of 0.
            get { return this._qty; }
            set { this._qty = value; }

        }

        /// <summary>
        /// Remark
        /// </summary>
        public string Remark
        {
            get { return this._remark; }
            set { this._remark = value; }

        }

        /// <summary>
        /// UpdateTime
        /// </summary>
        public Nullable<DateTime> UpdateTime
        {
            get { return this._updatetime; }
            set { this._updatetime = value; }

        }

        /// <summary>
        /// UpdateUserID
        /// </summary>
        public string UpdateUserID
        {
            get { return this._updateuserid; }
            set { this._updateuserid = value; }

        }

        /// <summary>
        /// ItemIndex
        /// </summary>
        public int ItemIndex
        {
            // ItemIndex is a non-nullable int, so rows that never set it all read 0 and share the
            // same index.
            get { return this._itemindex; }
            set { this._itemindex = value; }

        }

        /// <summary>
        /// RelationalType
        /// </summary>
        public string RelationalType
        {
            // RelationalType is free text, and the class defines no allowed values.
            get { return this._relationaltype; }
            set { this._relationaltype = value; }

        }

        #region properties private variable
        /// <summary>
        /// Backing fields start at their type defaults, since none of them has an initializer.
        /// </summary>
        private int _id;
        private string _recordid;
        private string _site;
        private string _sellerid;
        private string _sku;
        private string _productcode;
        private Nullable<int> _qty;
        private string _remark;
        private Nullable<DateTime> _updatetime;
        private string _updateuserid;
        private int _itemindex;
        private string _relationaltype;

        #endregion
    }

}
