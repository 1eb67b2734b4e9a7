/*
 * Holds one detail row under a log entry: the seller, SKU and ASIN, buyboxprice,
 * belongsToRequester text, offerCount and warningOfferCount, a remark, and offer HTML and URL
 * strings. LogID can hold the long ID of an Amazon_PreventFollowSellLog, but the class itself does
 * not check that link. Two response types extend it with a site name, and the remind response also
 * adds an update time and a second offer count.
 */
using System;

namespace QUASATOR.Model.Listing
{
    [Serializable]
    public class Amazon_PreventFollowSellLogDtl
    {
        #region 构造函数

        public Amazon_PreventFollowSellLogDtl()
        { }

        #endregion

        #region Public Properties

        public long ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// LogID is a non-nullable long, so a row that was never linked reads 0.
        /// </summary>
        public long LogID
        {
            get { return _logid; }
            set { _logid = value; }
        }

        public string sellerID
        {
            get { return _sellerid; }
            set { _sellerid = value; }
        }

        public string sku
        {
            get { return _sku; }
            set { _sku = value; }
        }

        public string asin
        {
            get { return _asin; }
            set { _asin = value; }
        }

        public Nullable<decimal> buyboxprice
        {
            get { return _buyboxprice; }
            set { _buyboxprice = value; }
        }

        /// <summary>
        /// belongsToRequester is a string, not a bool, so any text can be stored in it.
        /// </summary>
        public string belongsToRequester
        {
            get { return _belongstorequester; }
            set { _belongstorequester = value; }
        }

        public Nullable<int> offerCount
        {
            get { return _offercount; }
            set { _offercount = value; }
        }

        public string remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        /// <summary>
        /// offerCount and warningOfferCount are independent nullable ints, and nothing here
        /// compares them.
        /// </summary>
        public Nullable<int> warningOfferCount
        {
            get { return _warningoffercount; }
            set { _warningoffercount = value; }
        }

        public string OfferHtml
        {
            get { return _offerhtml; }
            set { _offerhtml = value; }
        }

        public string OfferUrl
        {
            get { return _offerurl; }
            set { _offerurl = value; }
        }

        #endregion


        #region Private Variables

        private long _id;
        private long _logid;
        private string _sellerid;
        private string _sku;
        private string _asin;
        private Nullable<decimal> _buyboxprice;
        private string _belongstorequester;
        private Nullable<int> _offercount;
        private string _remark;
        private Nullable<int> _warningoffercount;
        private string _offerhtml;
        private string _offerurl;

        #endregion
    }


}
