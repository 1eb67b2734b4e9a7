/*
 * Serializable review record for one ASIN and marketplace under a company and seller: reviewer
 * name and id, a verified-purchase flag, title, text, star count, link, notes, remarks and
 * handling status. Every property is a plain get/set over a private field with no checks, so any
 * value is stored as given, including an out-of-range star count or null text.
 */
using System;

namespace QUASATOR.Model.ListingMonitor
{
    /// <summary>
    /// 评论监测
    /// </summary>
    [Serializable]
    public class Amazon_ReviewMonitoring
    {

        public Amazon_ReviewMonitoring()
        { }
        #region Model

        /// <summary>
        /// Because the type is marked Serializable, binary and SOAP formatters write these private
        /// fields by name, so renaming or retyping one changes the serialized form.
        /// </summary>
        private int _id;

        private int _companyid;

        /// <summary>
        /// _date and _adddate are non-nullable DateTime, so an instance that never receives them
        /// holds DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _date;

        private string _asin;

        private string _marketplacename;

        private string _reviewid;

        private string _buyerid;

        private string _name;

        private bool _isrealname;

        private bool _amazonverifiedpurchase;

        private string _title;

        private string _contenttext;

        /// <summary>
        /// _star is a plain int with no bound, so a value such as 0 or 7 is kept as it is.
        /// </summary>
        private int _star;

        private DateTime _adddate;

        private string _notes;

        private string _remark;

        private string _dealstatus;

        private string _amazonremarkstatustype;

        private string _href;

        /// <summary>
        /// _lastupdate is the only nullable date in this class, so it alone can hold null.
        /// </summary>
        private DateTime? _lastupdate;

        /// <summary>
        /// SellerID starts as an empty string, not null, so a string check on a new instance sees
        /// empty text.
        /// </summary>
        private string _sellerid = "";

        /// <summary>
        /// New instances start with Status 0 and IsValid 1. Status is nullable and can still be set
        /// to null later, while IsValid cannot.
        /// </summary>
        private int? _status = 0;
        private int _isvalid = 1;

        public int ID
        {
            set
            {
                this._id = value;
            }
            get
            {
                return this._id;
            }
        }

        public int CompanyID
        {
            set
            {
                this._companyid = value;
            }
            get
            {
                return this._companyid;
            }
        }

        public string SellerID
        {
            set
            {
                this._sellerid = value;
            }
            get
            {
                return this._sellerid;
            }
        }

        public DateTime Date
        {
            set
            {
                this._date = value;
            }
            get
            {
                return this._date;
            }
        }

        public string ASIN
        {
            set
            {
                this._asin = value;
            }
            get
            {
                return this._asin;
            }
        }

        public string MarketPlaceName
        {
            set
            {
                this._marketplacename = value;
            }
            get
            {
                return this._marketplacename;
            }
        }

        /// <summary>
        /// ReviewID and BuyerID are strings, and nothing here checks their format or uniqueness, so
        /// duplicates are possible unless storage prevents them.
        /// </summary>
        public string ReviewID
        {
            set
            {
                this._reviewid = value;
            }
            get
            {
                return this._reviewid;
            }
        }

        public string BuyerID
        {
            set
            {
                this._buyerid = value;
            }
            get
            {
                return this._buyerid;
            }
        }

        public string Name
        {
            set
            {
                this._name = value;
            }
            get
            {
                return this._name;
            }
        }

        /// <summary>
        /// IsRealname and AmazonVerifiedPurchase are bools that read false when a record is built
        /// without them.
        /// </summary>
        public bool IsRealname
        {
            set
            {
                this._isrealname = value;
            }
            get
            {
                return this._isrealname;
            }
        }

        public bool AmazonVerifiedPurchase
        {
            set
            {
                this._amazonverifiedpurchase = value;
            }
            get
            {
                return this._amazonverifiedpurchase;
            }
        }

        public string Title
        {
            set
            {
                this._title = value;
            }
            get
            {
                return this._title;
            }
        }

        public string ContentText
        {
            set
            {
                this._contenttext = value;
            }
            get
            {
                return this._contenttext;
            }
        }

        public int Star
        {
            set
            {
                this._star = value;
            }
            get
            {
                return this._star;
            }
        }

        /// <summary>
        /// AddDate and Date are separate DateTime values, and this class neither relates nor orders
        /// them.
        /// </summary>
        public DateTime AddDate
        {
            set
            {
                this._adddate = value;
            }
            get
            {
                return this._adddate;
            }
        }

        /// <summary>
        /// Status returns the nullable field directly, so a reader must handle null even though a
        /// new instance starts at 0.
        /// </summary>
        public int? Status
        {
            set
            {
                this._status = value;
            }
            get
            {
                return this._status;
            }
        }

        public string Notes
        {
            set
            {
                this._notes = value;
            }
            get
            {
                return this._notes;
            }
        }

        public string Remark
        {
            set
            {
                this._remark = value;
            }
            get
            {
                return this._remark;
            }
        }

        /// <summary>
        /// DealStatus and AmazonRemarkStatusType are free text rather than enums, and nothing here
        /// limits their values.
        /// </summary>
        public string DealStatus
        {
            set
            {
                this._dealstatus = value;
            }
            get
            {
                return this._dealstatus;
            }
        }

        public string AmazonRemarkStatusType
        {
            set
            {
                this._amazonremarkstatustype = value;
            }
            get
            {
                return this._amazonremarkstatustype;
            }
        }

        public string Href
        {
            set
            {
                this._href = value;
            }
            get
            {
                return this._href;
            }
        }
        public DateTime? LastUpdate
        {
            set
            {
                this._lastupdate = value;
            }
            get
            {
                return this._lastupdate;
            }
        }

        /// <summary>
        /// IsValid is an int rather than a bool, so values other than 0 and 1 can be stored.
        /// </summary>
        public int IsValid
        {
            set
            {
                this._isvalid = value;
            }
            get
            {
                return this._isvalid;
            }
        }

        #endregion Model

    }
}
