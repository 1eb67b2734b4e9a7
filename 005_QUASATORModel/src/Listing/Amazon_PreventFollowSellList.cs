/*
 * Defines two records for a seller's SKU and ASIN with an offer count.
 * Amazon_PreventFollowSellList keeps the row with fba text, selling venue, shipping fee, currency,
 * updater and last update time. PreventFollowSellFailureList holds a row paired with an error
 * text. The first class's properties each pass straight through to a private field, while the
 * second uses auto-properties. AmazonPreventFollowSellListResponse extends the first class with a
 * site name and a fulfillment channel.
 */
using System;
namespace QUASATOR.Model.Listing
{
    [Serializable]
    public class Amazon_PreventFollowSellList
    {
        #region 构造函数

        public Amazon_PreventFollowSellList()
        {
        }

        #endregion

        #region Public Properties

        public int id
        {
            get { return _id; }
            set { _id = value; }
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

        /// <summary>
        /// offercount is a non-nullable int, so an unset row reads 0.
        /// </summary>
        public int offercount
        {
            get { return _offercount; }
            set { _offercount = value; }
        }

        public string fba
        {
            get { return _fba; }
            set { _fba = value; }
        }

        public string SellingVenue
        {
            get { return _sellingvenue; }
            set { _sellingvenue = value; }
        }

        /// <summary>
        /// Shippingfee is nullable, and its amount is read together with the Currency string.
        /// </summary>
        public Nullable<decimal> Shippingfee
        {
            get { return _shippingfee; }
            set { _shippingfee = value; }
        }

        public string Currency
        {
            get { return _currency; }
            set { _currency = value; }
        }

        public string Updater
        {
            get { return _updater; }
            set { _updater = value; }
        }

        public Nullable<DateTime> lastUpdateTime
        {
            get { return _lastupdatetime; }
            set { _lastupdatetime = value; }
        }
        #endregion


        #region Private Variables

        private int _id;
        private string _sellerid;
        private string _sku;
        private string _asin;
        private int _offercount;
        private string _fba;
        private string _sellingvenue;
        private Nullable<decimal> _shippingfee;
        private string _currency;
        private string _updater;
        private Nullable<DateTime> _lastupdatetime;

        #endregion
    }
    public class PreventFollowSellFailureList
    {
        public string sku { get; set; }
        public string asin { get; set; }
        /// <summary>
        /// offercount is a string here, unlike the int above, so text that is not a number can
        /// still be carried beside Errorinfo.
        /// </summary>
        public string offercount { get; set; }
        public string Errorinfo { get; set; }
    }
}
