/*
 * Holds one row of inventory loader data for a seller: the SKU, a product identifier and its type,
 * price, quantity, condition, shipping and fulfillment options, and bookkeeping such as the input
 * user, feed submission ID and error message. Each of the original properties reads and writes its
 * own private field with no checks. The two properties in the European region are auto-properties,
 * so the compiler supplies their storage. AmazonInventoryLoaderResponse derives from this class
 * and adds an ASIN and a site name.
 */
using System;

namespace QUASATOR.Model.Listing
{
    public class Amazon_InventoryLoader
    {
        /// <summary>
        /// ID is a plain int, so an object that was never given one reads 0 rather than null.
        /// </summary>
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string sku
        {
            get { return _sku; }
            set { _sku = value; }
        }

        public string product_id
        {
            get { return _product_id; }
            set { _product_id = value; }
        }

        public string product_id_type
        {
            get { return _product_id_type; }
            set { _product_id_type = value; }
        }


        /// <summary>
        /// Price is nullable, so a row that leaves price unset stays apart from one set to 0.
        /// </summary>
        public Nullable<decimal> price
        {
            get { return _price; }
            set { _price = value; }
        }
        public string item_condition
        {
            get { return _item_condition; }
            set { _item_condition = value; }
        }


        /// <summary>
        /// Quantity and handling_time are nullable ints for the same reason: null means no value
        /// was stored, not zero.
        /// </summary>
        public Nullable<int> quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }
        /// <summary>
        /// add_delete, status and the shipping option fields are free strings, with no default and
        /// no check on their text.
        /// </summary>
        public string add_delete
        {
            get { return _add_delete; }
            set { _add_delete = value; }
        }

        public string will_ship_internationally
        {
            get { return _will_ship_internationally; }
            set { _will_ship_internationally = value; }
        }

        public string expedited_shipping
        {
            get { return _expedited_shipping; }
            set { _expedited_shipping = value; }
        }


        public string item_note
        {
            get { return _item_note; }
            set { _item_note = value; }
        }

        public string fulfillment_center_id
        {
            get { return _fulfillment_center_id; }
            set { _fulfillment_center_id = value; }
        }


        public string status
        {
            get { return _status; }
            set { _status = value; }
        }

        public string inputUserID
        {
            get { return _inputuserid; }
            set { _inputuserid = value; }
        }

        public Nullable<DateTime> inputDate
        {
            get { return _inputdate; }
            set { _inputdate = value; }
        }

        public Nullable<DateTime> lastupdate
        {
            get { return _lastupdate; }
            set { _lastupdate = value; }
        }

        public string SellerID
        {
            get { return _sellerid; }
            set { _sellerid = value; }
        }

        public string feedSubmissionId
        {
            get { return _feedsubmissionid; }
            set { _feedsubmissionid = value; }
        }

        public string errorMessage
        {
            get { return _errormessage; }
            set { _errormessage = value; }
        }

        public Nullable<int> handling_time
        {
            get { return _handling_time; }
            set { _handling_time = value; }
        }
        #region 欧洲要求多提交2个字段
        /// <summary>
        /// A nullable bool allows three states: true, false, or not given.
        /// </summary>
        public Nullable<bool> batteries_required { set; get; }
        public string supplier_declared_dg_hz_regulation1 { set; get; }
        #endregion

        /// <summary>
        /// Backing fields start at their type defaults: null for strings and nullables, and 0 for
        /// _id.
        /// </summary>
        private int _id;
        private string _sku;
        private string _product_id;
        private string _product_id_type;
        private Nullable<decimal> _price;
        private string _item_condition;
        private Nullable<int> _quantity;
        private string _add_delete;
        private string _will_ship_internationally;
        private string _expedited_shipping;
        private string _item_note;
        private string _fulfillment_center_id;
        private string _status;
        private string _inputuserid;
        private Nullable<DateTime> _inputdate;
        private Nullable<DateTime> _lastupdate;
        private string _sellerid;
        private string _feedsubmissionid;
        private string _errormessage;
        private Nullable<int> _handling_time;
    }
}
