/*
 * Serializable follow-sell watch row: a company's SKU and ASIN on one marketplace, an offer count,
 * fulfilment and venue text, a shipping fee with its currency, and who updated the row last and
 * when. Most members wrap private backing fields. CompanyID alone is an auto property.
 */
using System;

namespace QUASATOR.Model.ListingMonitor
{
    /// <summary>
    /// 防跟卖列表
    /// </summary>
    [Serializable]
    public class Amazon_PreventFollowSellListNew
    {
        /// <summary>
        /// 防跟卖列表
        /// </summary>
        public Amazon_PreventFollowSellListNew()
        { }

        #region Model

        /// <summary>
        /// Binary and SOAP formatters serialize fields, so these private names make up the
        /// serialized shape, and renaming one breaks the reading of data serialized earlier.
        /// </summary>
        private int _id;

        private string _marketplaceName;

        private string _sku;

        private string _asin;

        /// <summary>
        /// offercount is a plain int, so a count that was never set reads 0, while lastUpdateTime
        /// stays null until it is assigned.
        /// </summary>
        private int _offercount;

        private string _fba;

        private string _sellingvenue;

        private decimal? _shippingfee;

        private string _currency;

        private string _updater;

        private DateTime? _lastupdatetime;

        /// <summary>
        /// 自动编号
        /// </summary>
        public int id
        {
            // The properties keep mixed casing such as id, sku and lastUpdateTime, so renaming one
            // changes the name that any name-based binding sees.
            set { _id = value; }
            get { return _id; }
        }

        /// <summary>
        /// 公司编号
        /// </summary>
        public int CompanyID { get; set; }

        /// <summary>
        /// 市场名称
        /// </summary>
        public string MarketPlaceName
        {
            set { _marketplaceName = value; }
            get { return _marketplaceName; }
        }

        /// <summary>
        /// sku
        /// </summary>
        public string sku
        {
            set { _sku = value; }
            get { return _sku; }
        }

        /// <summary>
        /// asin
        /// </summary>
        public string asin
        {
            set { _asin = value; }
            get { return _asin; }
        }

        /// <summary>
        /// offercount
        /// </summary>
        public int offercount
        {
            set { _offercount = value; }
            get { return _offercount; }
        }

        /// <summary>
        /// fba
        /// </summary>
        public string fba
        {
            set { _fba = value; }
            get { return _fba; }
        }

        /// <summary>
        /// 发货地
        /// </summary>
        public string SellingVenue
        {
            set { _sellingvenue = value; }
            get { return _sellingvenue; }
        }

        /// <summary>
        /// 运费
        /// </summary>
        public decimal? Shippingfee
        {
            // Shippingfee is a nullable decimal, so null means no fee is recorded and stays
            // different from 0.
            set { _shippingfee = value; }
            get { return _shippingfee; }
        }

        /// <summary>
        /// 币种
        /// </summary>
        public string Currency
        {
            set { _currency = value; }
            get { return _currency; }
        }

        /// <summary>
        /// 操作人
        /// </summary>
        public string Updater
        {
            set { _updater = value; }
            get { return _updater; }
        }

        /// <summary>
        /// 最后操作时间
        /// </summary>
        public DateTime? lastUpdateTime
        {
            set { _lastupdatetime = value; }
            get { return _lastupdatetime; }
        }
        #endregion Model
    }
}
