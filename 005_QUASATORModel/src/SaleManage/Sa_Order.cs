/*
 * Holds one sales order row: customer and order identifiers, type and date, payment and shipping
 * amounts, address, audit times and users, status, store and carrier data, and MCF fulfillment
 * options. Each property wraps a private field declared just after it, with no logic, so all
 * behaviour comes from the field defaults. Those defaults give a new order zero amounts, USD
 * currency, the status "unshipped", isNewImport 0 and an addTime set at construction. Only
 * IsShipBlankBox and IsBlockAmazonLogistics are bools; the other flags are strings.
 */
using System;
using SqlSugar;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model.SaleManage
{
    public class Sa_Order
    {
        public Sa_Order()
        { }
        #region Model

        /// <summary>
        /// 订单ID(primary key)
        /// </summary>
        public string order_id
        {
            get { return _order_id; }
            set { _order_id = value; }
        }

        private string _order_id;

        public string CustomerID
        {
            get { return _customerid; }
            set { _customerid = value; }
        }

        private string _customerid;

        /// <summary>
        /// CustomerOrderID, CopyOrderID, MFCFulfillmentAction, IsShipBlankBox and
        /// IsBlockAmazonLogistics share names and types with MCFOrder's members, so those values
        /// copy across without conversion.
        /// </summary>
        public string CustomerOrderID
        {
            get { return _customerorderid; }
            set { _customerorderid = value; }
        }

        private string _customerorderid;

        public string order_type
        {
            get { return _order_type; }
            set { _order_type = value; }
        }

        private string _order_type;

        /// <summary>
        /// order_date is DateTime? here but a string on MCFOrder, so the text form needs converting
        /// to fill it.
        /// </summary>
        public DateTime? order_date
        {
            get { return _order_date; }
            set { _order_date = value; }
        }

        private DateTime? _order_date;

        /// <summary>
        /// 付款方式
        /// </summary>
        public string payment_type
        {
            get { return _payment_type; }
            set { _payment_type = value; }
        }

        private string _payment_type;

        /// <summary>
        /// shipping_service is free text; nothing here matches it to Carrier below.
        /// </summary>
        public string shipping_service
        {
            get { return _shipping_service; }
            set { _shipping_service = value; }
        }

        private string _shipping_service;

        public decimal? payment_amount
        {
            get { return _payment_amount; }
            set { _payment_amount = value; }
        }

        /// <summary>
        /// payment_amount starts at 0, not null, so it is null only if a caller assigns null;
        /// shipping_fee below follows the same rule.
        /// </summary>
        private decimal? _payment_amount = 0m;

        public decimal? shipping_fee
        {
            get { return _shipping_fee; }
            set { _shipping_fee = value; }
        }

        private decimal? _shipping_fee = 0m;

        public string payment_currency
        {
            get { return _payment_currency; }
            set { _payment_currency = value; }
        }

        /// <summary>
        /// A new order assumes USD until payment_currency is set; nothing ties it to the detail
        /// rows' currency, which has no default.
        /// </summary>
        private string _payment_currency = "USD";

        public string customer_name
        {
            get { return _customer_name; }
            set { _customer_name = value; }
        }

        private string _customer_name;

        public string email
        {
            get { return _email; }
            set { _email = value; }
        }

        private string _email;

        /// <summary>
        /// email and payer_email are separate strings and are set independently.
        /// </summary>
        public string payer_email
        {
            get { return _payer_email; }
            set { _payer_email = value; }
        }

        private string _payer_email;

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _name;

        public string street1
        {
            get { return _street1; }
            set { _street1 = value; }
        }

        private string _street1;

        public string street2
        {
            get { return _street2; }
            set { _street2 = value; }
        }

        private string _street2;

        public string city
        {
            get { return _city; }
            set { _city = value; }
        }

        private string _city;

        public string State
        {
            get { return _state; }
            set { _state = value; }
        }

        private string _state;

        public string zip
        {
            get { return _zip; }
            set { _zip = value; }
        }

        private string _zip;

        public string country
        {
            get { return _country; }
            set { _country = value; }
        }

        private string _country;

        public string phone
        {
            get { return _phone; }
            set { _phone = value; }
        }

        private string _phone;

        public string notes
        {
            get { return _notes; }
            set { _notes = value; }
        }

        private string _notes;

        public DateTime addTime
        {
            get { return _addtime; }
            set { _addtime = value; }
        }

        /// <summary>
        /// The initializer runs at each construction, so addTime is the local clock reading when
        /// the object was made, not when it was saved.
        /// </summary>
        private DateTime _addtime = DateTime.Now;

        public string addUser
        {
            get { return _adduser; }
            set { _adduser = value; }
        }
        private string _adduser;

        /// <summary>
        /// updateTime and updateUserID have no defaults and stay null until assigned; checkDate and
        /// checkUserID below behave the same way.
        /// </summary>
        public DateTime? updateTime
        {
            get { return _updatetime; }
            set { _updatetime = value; }
        }

        private DateTime? _updatetime;

        public string updateUserID
        {
            get { return _updateuserid; }
            set { _updateuserid = value; }
        }
        private string _updateuserid;

        public string order_Status
        {
            get { return _order_status; }
            set { _order_status = value; }
        }

        /// <summary>
        /// New orders start with order_Status "unshipped"; nothing here restricts what other values
        /// it may take.
        /// </summary>
        private string _order_status = "unshipped";

        public string SellerID
        {
            get { return _sellerid; }
            set { _sellerid = value; }
        }

        private string _sellerid;

        public int? isNewImport
        {
            get { return _isnewimport; }
            set { _isnewimport = value; }
        }

        /// <summary>
        /// isNewImport starts at 0, so it is null only when assigned null.
        /// </summary>
        private int? _isnewimport = 0;

        public string StoreID
        {
            get { return _storeid; }
            set { _storeid = value; }
        }

        private string _storeid;

        public string NoteItem
        {
            get { return _noteitem; }
            set { _noteitem = value; }
        }

        private string _noteitem;

        /// <summary>
        /// Kship, Location, Carrier and TrackingNumber are plain strings with no format checks.
        /// </summary>
        public string Kship
        {
            get { return _kship; }
            set { _kship = value; }
        }

        private string _kship;

        public string Location
        {
            get { return _location; }
            set { _location = value; }
        }

        private string _location;

        public DateTime? checkDate
        {
            get { return _checkdate; }
            set { _checkdate = value; }
        }

        private DateTime? _checkdate;

        public string checkUserID
        {
            get { return _checkuserid; }
            set { _checkuserid = value; }
        }

        private string _checkuserid;

        /// <summary>
        /// items is a single string; nothing here parses it or ties it to detail rows.
        /// </summary>
        public string items
        {
            get { return _items; }
            set { _items = value; }
        }

        private string _items;

        public string Carrier
        {
            get { return _carrier; }
            set { _carrier = value; }
        }

        private string _carrier;

        /// <summary>
        /// IsValid, IsOutOfStock, Comfirm, IsReShipment and IsMCFUploadTracking are strings, so
        /// each holds whatever text it is given and starts null.
        /// </summary>
        public string IsValid
        {
            get { return _isvalid; }
            set { _isvalid = value; }
        }

        private string _isvalid;

        public string TrackingNumber
        {
            get { return _trackingnumber; }
            set { _trackingnumber = value; }
        }

        private string _trackingnumber;

        /// <summary>
        /// ParentOrderID and CopyOrderID are plain strings; nothing here checks that they name an
        /// existing order.
        /// </summary>
        public string ParentOrderID
        {
            get { return _parentorderid; }
            set { _parentorderid = value; }
        }

        private string _parentorderid;

        public string IsOutOfStock
        {
            get { return _isoutofstock; }
            set { _isoutofstock = value; }
        }

        private string _isoutofstock;

        public string Comfirm
        {
            get { return _Comfirm; }
            set { _Comfirm = value; }
        }

        private string _Comfirm;

        public string CopyOrderID
        {
            get { return _CopyOrderID; }
            set { _CopyOrderID = value; }
        }

        private string _CopyOrderID;

        public string IsReShipment
        {
            get { return _IsReShipment; }
            set { _IsReShipment = value; }
        }

        private string _IsReShipment;

        /// <summary>
        /// IsMCFUploadTracking is a string here but a bool on MCFOrder, so copying from a saved MCF
        /// order needs a conversion between the two types.
        /// </summary>
        public string IsMCFUploadTracking
        {
            get { return _IsMCFUploadTracking; }
            set { _IsMCFUploadTracking = value; }
        }

        private string _IsMCFUploadTracking;

        public string MFCFulfillmentAction
        {
            get { return _MFCFulfillmentAction; }
            set { _MFCFulfillmentAction = value; }
        }

        private string _MFCFulfillmentAction;

        public bool IsShipBlankBox
        {
            get { return _IsShipBlankBox; }
            set { _IsShipBlankBox = value; }
        }

        /// <summary>
        /// IsShipBlankBox and IsBlockAmazonLogistics are bools and read false until set.
        /// </summary>
        private bool _IsShipBlankBox;

        public bool IsBlockAmazonLogistics
        {
            get { return _IsBlockAmazonLogistics; }
            set { _IsBlockAmazonLogistics = value; }
        }

        private bool _IsBlockAmazonLogistics;
        #endregion Model
    }
}
