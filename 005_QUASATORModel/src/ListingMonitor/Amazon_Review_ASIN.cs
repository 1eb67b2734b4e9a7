/*
 * Serializable ASIN tracked for review monitoring under a company and seller: marketplace, parent
 * ASIN, title and image, last review id and date, sync counters, category and last server. The
 * properties are plain get/set wrappers over private fields, and several of those fields start
 * with set defaults.
 */
using System;

namespace QUASATOR.Model.ListingMonitor
{
    /// <summary>
    /// 评论监测
    /// </summary>
    [Serializable]
    public class Amazon_Review_ASIN
    {
        public Amazon_Review_ASIN()
        { }

        #region Model

        /// <summary>
        /// Because of Serializable, binary and SOAP formatters store these fields by name, so
        /// renaming one alters the serialized form.
        /// </summary>
        private int _id;
        private int _companyid;
        private string _sellerid;
        private string _marketplacename;
        private string _asin;
        private DateTime? _lasttime;
        private string _inputuserid;
        private string _lastreviewid;
        /// <summary>
        /// _lastreviewdate is non-nullable, so without assignment it holds DateTime.MinValue, while
        /// _lasttime and _updatetitletime can be null.
        /// </summary>
        private DateTime _lastreviewdate;
        private string _title;
        private string _imageurl;
        private DateTime? _updatetitletime;
        private string _pasin;
        private string _format_strip;
        private string _categoryname;
        private string _lastserver;

        /// <summary>
        /// New instances start with Status 0, SynCount 0, Isfirst -1, IsValid 1, IsParent -1 and
        /// Ratings 0, so code that tests these on a new object sees those values, not null.
        /// </summary>
        private int? _status = 0;
        private int? _syncount = 0;
        private int? _isfirst = -1;
        private int _isvalid = 1;
        /// <summary>
        /// _inputdate takes the local time at construction, so each new instance carries the moment
        /// it was built until that value is overwritten.
        /// </summary>
        private DateTime? _inputdate = DateTime.Now;
        /// <summary>
        /// IsParent is a non-nullable int here, while Amazon_ASIN keeps its IsParent as int?, so
        /// copying between the two needs a rule for null.
        /// </summary>
        private int _isparent = -1;
        private int? _ratings = 0;

        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }

        public int CompanyID
        {
            set { _companyid = value; }
            get { return _companyid; }
        }

        public string SellerID
        {
            set { _sellerid = value; }
            get { return _sellerid; }
        }

        public string MarketPlaceName
        {
            set { _marketplacename = value; }
            get { return _marketplacename; }
        }

        public string ASIN
        {
            set { _asin = value; }
            get { return _asin; }
        }

        public DateTime? LastTime
        {
            set { _lasttime = value; }
            get { return _lasttime; }
        }

        public int? Status
        {
            set { _status = value; }
            get { return _status; }
        }

        /// <summary>
        /// SynCount is nullable despite its 0 default, so readers must allow for a null set later.
        /// </summary>
        public int? SynCount
        {
            set { _syncount = value; }
            get { return _syncount; }
        }

        public int? Isfirst
        {
            set { _isfirst = value; }
            get { return _isfirst; }
        }

        public int IsValid
        {
            set { _isvalid = value; }
            get { return _isvalid; }
        }

        public DateTime? InputDate
        {
            set { _inputdate = value; }
            get { return _inputdate; }
        }

        public string InputUserID
        {
            set { _inputuserid = value; }
            get { return _inputuserid; }
        }

        public string LastReviewId
        {
            set { _lastreviewid = value; }
            get { return _lastreviewid; }
        }

        public DateTime LastReviewDate
        {
            set { _lastreviewdate = value; }
            get { return _lastreviewdate; }
        }

        public string Title
        {
            set { _title = value; }
            get { return _title; }
        }

        public string ImageUrl
        {
            set { _imageurl = value; }
            get { return _imageurl; }
        }

        public DateTime? UpdateTitleTime
        {
            set { _updatetitletime = value; }
            get { return _updatetitletime; }
        }

        public int IsParent
        {
            set { _isparent = value; }
            get { return _isparent; }
        }

        public string PASIN
        {
            set { _pasin = value; }
            get { return _pasin; }
        }

        public string Format_strip
        {
            set { _format_strip = value; }
            get { return _format_strip; }
        }

        public string CategoryName
        {
            set { _categoryname = value; }
            get { return _categoryname; }
        }

        public string LastServer
        {
            set { _lastserver = value; }
            get { return _lastserver; }
        }

        /// <summary>
        /// Ratings is nullable with a 0 default, so both 0 and null are possible values.
        /// </summary>
        public int? Ratings
        {
            set { _ratings = value; }
            get { return _ratings; }
        }

        #endregion Model
    }
}
