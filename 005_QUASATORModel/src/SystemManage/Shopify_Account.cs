/*
 * Serializable record of one Shopify store account: API credentials, access token, validity flag,
 * order sync time and audit fields. Each property reads and writes one private field with no
 * checks, and ShopName and BackShopName are stored independently.
 */
using System;
namespace QUASATOR.Model.SystemManage
{
    /// <summary>
    /// Shopify账户
    /// </summary>
    [Serializable]
    public class Shopify_Account
    {
        #region Model
        /// <summary>
        /// Fields are reached only through their matching properties; the value-typed _id and
        /// _isvalid cannot be null.
        /// </summary>
        private int _id;
        private string _recordid;
        private string _sellerid;
        private string _apikey;
        private string _apisecret;
        private string _accesstoken;
        /// <summary>
        /// A bool, unlike the string validity codes on Amazon_Account; its default false means a
        /// new instance reads as invalid until set.
        /// </summary>
        private bool _isvalid;
        /// <summary>
        /// Nullable, so OrderUpdateTime stays without a value until assigned.
        /// </summary>
        private DateTime? _orderupdatetime;
        private string _inputuser;
        private string _updater;
        private DateTime? _updatetime;
        private string _shopname;
        private DateTime? _inputdate;
        private string _backshopname;
        /// <summary>
        /// Separate from _inputuser and _updater; nothing here sets one from another.
        /// </summary>
        private string _opreationuser;
        /// <summary>
        /// 标识码
        /// </summary>
        public int ID
        {
            // ID reads as 0 when unassigned.
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 记录ID
        /// </summary>
        public string RecordID
        {
            set { _recordid = value; }
            get { return _recordid; }
        }
        /// <summary>
        /// 卖家编号
        /// </summary>
        public string SellerID
        {
            set { _sellerid = value; }
            get { return _sellerid; }
        }
        /// <summary>
        /// API密钥
        /// </summary>
        public string APIKey
        {
            // APIKey, APISecret and AccessToken are stored exactly as assigned, with no
            // transformation on get or set.
            set { _apikey = value; }
            get { return _apikey; }
        }
        /// <summary>
        /// API密匙
        /// </summary>
        public string APISecret
        {
            set { _apisecret = value; }
            get { return _apisecret; }
        }
        /// <summary>
        /// 访问令牌
        /// </summary>
        public string AccessToken
        {
            set { _accesstoken = value; }
            get { return _accesstoken; }
        }
        /// <summary>
        /// 账户是否有效
        /// </summary>
        public bool IsValid
        {
            // Returns the stored flag directly; nothing derives it from whether a token or secret
            // is present.
            set { _isvalid = value; }
            get { return _isvalid; }
        }
        /// <summary>
        /// 订单更新时间
        /// </summary>
        public DateTime? OrderUpdateTime
        {
            set { _orderupdatetime = value; }
            get { return _orderupdatetime; }
        }
        /// <summary>
        /// 录入人
        /// </summary>
        public string InputUser
        {
            set { _inputuser = value; }
            get { return _inputuser; }
        }
        /// <summary>
        /// 修改人
        /// </summary>
        public string Updater
        {
            set { _updater = value; }
            get { return _updater; }
        }
        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime? UpdateTime
        {
            // UpdateTime and Inputdate are nullable, so both read as no value until assigned.
            set { _updatetime = value; }
            get { return _updatetime; }
        }
        /// <summary>
        /// 店铺名字
        /// </summary>
        public string ShopName
        {
            set { _shopname = value; }
            get { return _shopname; }
        }
        /// <summary>
        /// 录入日期
        /// </summary>
        public DateTime? Inputdate
        {
            set { _inputdate = value; }
            get { return _inputdate; }
        }

        /// <summary>
        /// 显示店铺名字
        /// </summary>
        public string BackShopName
        {
            // Kept apart from ShopName; assigning one leaves the other unchanged.
            set { _backshopname = value; }
            get { return _backshopname; }
        }
        /// <summary>
        /// 操作人
        /// </summary>
        public string OpreationUser
        {
            set { _opreationuser = value; }
            get { return _opreationuser; }
        }
        #endregion Model

    }
}
