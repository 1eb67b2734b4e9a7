/*
 * Defines three account models for the Amazon seller integration: Amazon_Account, one seller's
 * marketplace credentials, sync timestamps and authorization mode; Amazon_AccountNew, a flat view
 * of the same credentials that nests an Amazon_BSMAccount in SPAuthAccount; and Amazon_BSMAccount,
 * which combines class-level constants with per-account client credentials, token state and an
 * SP-API service client. None of the classes validate or compute anything; every property stores
 * what is assigned. Only Amazon_Account is marked Serializable, so field-based serializers include
 * all of its private fields.
 */
using System;
namespace QUASATOR.Model.SystemManage
{
	/// <summary>
	/// 账号
	/// </summary>
	[Serializable]
	public class Amazon_Account
	{
		/// <summary>
		/// Empty constructor; fields keep type defaults, so IsValid starts null while UpdateTime
		/// and InputDate start at DateTime.MinValue.
		/// </summary>
		public Amazon_Account()
		{}
		#region Model
		/// <summary>
		/// Each private field here is reached only through its own property, with no conversion on
		/// get or set.
		/// </summary>
		private string _recordid;
		private string _sellerid;
		private string _accesskeyid;
		private string _secretaccesskey;
		private string _merchantid;
		private string _marketplaceid;
		/// <summary>
		/// Nullable, so LastUpdateTime can stay unset, whereas _updatetime below is a plain
		/// DateTime.
		/// </summary>
		private DateTime? _lastupdatetime;
		private string _updater;
		/// <summary>
		/// Plain DateTime, so UpdateTime can never be null and reads as DateTime.MinValue until
		/// assigned.
		/// </summary>
		private DateTime _updatetime;
		/// <summary>
		/// Validity is a string code rather than a bool; any text is accepted, and only the values
		/// listed on IsValid have a stated meaning.
		/// </summary>
		private string _isvalid;
		private DateTime? _FBAShipmentUpdateTime;

        /// <summary>
        /// Nullable and independent of the other timestamps; nothing in this class sets it.
        /// </summary>
        public DateTime? FBAShipmentUpdateTime
        {
            get { return _FBAShipmentUpdateTime; }
            set { _FBAShipmentUpdateTime = value; }
        }
		/// <summary>
		/// 是否有效的授权
        ///0:无效
        ///1：有效
		/// </summary>
		public string IsValid
		{
			set{ _isvalid=value;}
			get{return _isvalid;}
		}
		/// <summary>
		/// 记录ID
		/// </summary>
		public string RecordID
		{
			set{ _recordid=value;}
			get{return _recordid;}
		}
		/// <summary>
		/// 卖家编号
		/// </summary>
		public string SellerID
		{
			set{ _sellerid=value;}
			get{return _sellerid;}
		}
		/// <summary>
		/// 访问密匙ID
		/// </summary>
		public string AccessKeyId
		{
			set{ _accesskeyid=value;}
			get{return _accesskeyid;}
		}
		/// <summary>
		/// 机密访问密匙
		/// </summary>
		public string SecretAccessKey
		{
			set{ _secretaccesskey=value;}
			get{return _secretaccesskey;}
		}
		/// <summary>
		/// 交易员ID
		/// </summary>
		public string MerchantId
		{
			set{ _merchantid=value;}
			get{return _merchantid;}
		}
		/// <summary>
		/// 市场编号
		/// </summary>
		public string MarketplaceId
		{
			set{ _marketplaceid=value;}
			get{return _marketplaceid;}
		}
		/// <summary>
		/// 报告3 系统上次更新本地数据的时间（UTC 时区）
		/// </summary>
		public DateTime? LastUpdateTime
		{
			set{ _lastupdatetime=value;}
			get{return _lastupdatetime;}
		}
		/// <summary>
		/// 修改人
		/// </summary>
		public string Updater
		{
			set{ _updater=value;}
			get{return _updater;}
		}
		/// <summary>
		/// 修改时间
		/// </summary>
		public DateTime UpdateTime
		{
			set{ _updatetime=value;}
			get{return _updatetime;}
		}
        /// <summary>
        /// Backing field declared next to its property rather than with the other fields at the
        /// top; InputDate and MarketplaceName follow the same pattern.
        /// </summary>
        private string inputUser;
        public string InputUser
        {
            get { return inputUser; }
            set { inputUser = value; }
        }

        /// <summary>
        /// Non-nullable, so an unassigned InputDate reads as DateTime.MinValue.
        /// </summary>
        private DateTime inputDate;

        public DateTime InputDate
        {
            get { return inputDate; }
            set { inputDate = value; }
        }
        /// <summary>
        /// 市场简称
        /// </summary>
        public string MarketplaceName { get => marketplaceName; set => marketplaceName = value; }
        /// <summary>
        /// Declared after the expression-bodied MarketplaceName property that uses it, which C#
        /// allows because member order does not matter.
        /// </summary>
        private string marketplaceName;
        /// <summary>
        /// 亚马逊FBA首次海外传输汇率
        /// </summary>
        public decimal? FBAFirstTransRate { get; set; }
        /// <summary>
        /// 亚马逊FBA首次海外传输汇率初始化时间
        /// </summary>
        public DateTime? FBAFirstTransInitTime { get; set; }
        /// <summary>
        /// 店铺编号
        /// </summary>
        public string CorStoreID { get; set; }
        #region RestoreKeys
        /// <summary>
        /// 认领密钥(还原密钥、企业开发人员密钥)
        /// </summary>
        public string MWSAuthToken { get; set; }
        /// <summary>
        /// 授权方式
        /// 0：密钥
        /// 1：还原
        /// </summary>
        public string AuthType { get; set; }
       
        #endregion
        /// <summary>
        /// 请求类型
        /// 0:报告
        /// 1：订单
        /// </summary>
        public string RequestType { get; set; }
        #endregion Model

    }


    /// <summary>
    /// 账户模型(包含BSM授权信息)
    /// </summary>
    public class Amazon_AccountNew
    {
        /// <summary>
        /// Repeats the credential columns of Amazon_Account as auto-properties; nothing here copies
        /// values between the two classes.
        /// </summary>
        public string SellerID { get; set; }
        public string AccessKeyId { get; set; }
        public string SecretAccessKey { get; set; }
        public string MerchantId { get; set; }
        public string MarketplaceId { get; set; }
        public string MarketplaceName { get; set; }
        public string MWSAuthToken { get; set; }
        public string AuthType { get; set; }
        /// <summary>
        /// FBAInventoryReportTime and CommissionRateUpdateTime exist only on this class, not on
        /// Amazon_Account; both are nullable.
        /// </summary>
        public DateTime? FBAInventoryReportTime { get; set; }
        /// <summary>
        /// ServiceUrl appears both here and on the nested SPAuthAccount; the two are separate
        /// values and nothing keeps them equal.
        /// </summary>
        public string ServiceUrl { get; set; }
        public string CorStoreID { get; set; }
        public DateTime? CommissionRateUpdateTime { get; set; }
        /// <summary>
        /// Nested client and token state for the same account; it stays null until assigned.
        /// </summary>
        public Amazon_BSMAccount SPAuthAccount { get; set; }
    }

    /// <summary>
    /// Mixes const strings, shared by every instance and compiled into any code that reads them,
    /// with per-account client credentials, token state and an SP-API service client.
    /// </summary>
    public class Amazon_BSMAccount
    {
        #region 常量属性
        /// <summary>
        /// 加密因子，请注意保密
        /// </summary>
        public const string aes256Key = "YOUR_AES256_KEY";

        /// <summary>
        /// 认领密钥授权URL
        /// </summary>
        public const string AuthUrl = "https://api.amazon.com/auth/o2/token";
        /// <summary>
        /// 认领密钥跳转地址
        /// </summary>
        public const string AuthJumpUrl = "https://www.pridavio.example/AccountAuth/AmazonBSMAuthorization.aspx";
        /// <summary>
        /// SP API认领应用程序ID
        /// </summary>
        public const string AppID = "YOUR_SP_API_APP_ID";
        /// <summary>
        /// 认领密钥ClientID
        /// </summary>
        public const string client_id = "YOUR_LWA_CLIENT_ID";
        /// <summary>
        /// 认领密钥ClientSecret
        /// </summary>
        public const string client_secret = "YOUR_LWA_CLIENT_SECRET";
        /// <summary>
        /// 系统AccessKeyId
        /// </summary>
        public const string SysAccessKeyId = "YOUR_AWS_ACCESS_KEY_ID";
        /// <summary>
        /// 系统密钥
        /// </summary>
        public const string SysSecretKey = "YOUR_AWS_SECRET_KEY";
        /// <summary>
        /// BSM提交调用User-Agent
        /// </summary>
        public const string BsmUserAgent= "PridaVio/1.2.1 (Language=C#)";
        #endregion

        #region Model
        /// <summary>
        /// Backing fields for the model; only _isvalid has an initializer, the rest keep type
        /// defaults.
        /// </summary>
        private int _id;
        private string _recordid;
        private string _merchantid;
        private string _clientid;
        private string _clientsecret;
        private string _accesskeyid;
        private string _secretkey;
        private string _refreshtoken;
        private string _tokentype;
        private string _accesstoken;
        /// <summary>
        /// Token lifetime is nullable, and no code here combines it with _lastupdateaccesstokentime
        /// to decide expiry.
        /// </summary>
        private int? _expiresin;
        private DateTime? _lastupdateaccesstokentime;
        private DateTime? _inputdate;
        private string _inputuserid;
        private DateTime? _updatedate;
        private string _updateuserid;
        /// <summary>
        /// Starts as "1", so a new object reads as valid until set to "0", unlike Amazon_Account
        /// whose IsValid starts null.
        /// </summary>
        private string _isvalid = "1";

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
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
        /// 交易员ID
        /// </summary>
        public string MerchantId
        {
            set { _merchantid = value; }
            get { return _merchantid; }
        }
        /// <summary>
        /// ClientID
        /// </summary>
        public string ClientID
        {
            set { _clientid = value; }
            get { return _clientid; }
        }
        /// <summary>
        /// ClientSecret
        /// </summary>
        public string ClientSecret
        {
            set { _clientsecret = value; }
            get { return _clientsecret; }
        }
        /// <summary>
        /// 访问密匙ID
        /// </summary>
        public string AccessKeyId
        {
            set { _accesskeyid = value; }
            get { return _accesskeyid; }
        }
        /// <summary>
        /// 机密访问密匙
        /// </summary>
        public string SecretKey
        {
            set { _secretkey = value; }
            get { return _secretkey; }
        }
        /// <summary>
        /// 刷新Token
        /// </summary>
        public string RefreshToken
        {
            set { _refreshtoken = value; }
            get { return _refreshtoken; }
        }
        /// <summary>
        /// 访问Token类型
        /// </summary>
        public string TokenType
        {
            set { _tokentype = value; }
            get { return _tokentype; }
        }
        /// <summary>
        /// 访问Token
        /// </summary>
        public string AccessToken
        {
            set { _accesstoken = value; }
            get { return _accesstoken; }
        }
        /// <summary>
        /// 访问Token有效期
        /// </summary>
        public int? ExpiresIn
        {
            set { _expiresin = value; }
            get { return _expiresin; }
        }
        /// <summary>
        /// 最近更新访问Token时间
        /// </summary>
        public DateTime? LastUpdateAccessTokenTime
        {
            // Separate from AccessToken; assigning a new token does not update this time, so both
            // need assigning.
            set { _lastupdateaccesstokentime = value; }
            get { return _lastupdateaccesstokentime; }
        }
        /// <summary>
        /// 录入时间
        /// </summary>
        public DateTime? InputDate
        {
            set { _inputdate = value; }
            get { return _inputdate; }
        }
        /// <summary>
        /// 创建操作人
        /// </summary>
        public string InputUserID
        {
            set { _inputuserid = value; }
            get { return _inputuserid; }
        }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime? UpdateDate
        {
            set { _updatedate = value; }
            get { return _updatedate; }
        }
        /// <summary>
        /// 更新操作人
        /// </summary>
        public string UpdateUserID
        {
            set { _updateuserid = value; }
            get { return _updateuserid; }
        }
        /// <summary>
        /// 是否有效的授权
        ///0:无效
        ///1：有效
        /// </summary>
        public string IsValid
        {
            // Accepts any string, including null, which replaces the initial "1".
            set { _isvalid = value; }
            get { return _isvalid; }
        }
        /// <summary>
        /// 市场编号
        /// </summary>
        public string MarketplaceId { get; set; }
        /// <summary>
        /// 市场简称
        /// </summary>
        public string MarketplaceName { get; set; }
        /// <summary>
        /// 市场区域
        /// </summary>
        public string AwsRegion { get; set; }
        /// <summary>
        /// 服务主机Url
        /// </summary>
        public string ServiceUrl { get; set; }
        /// <summary>
        /// 受限制的数据Token
        /// </summary>
        public string RestrictedDataToken { get; set; }
        /// <summary>
        /// 受限制的数据Token到期时间
        /// </summary>
        public DateTime? RestrictedDataTokenExpiresTime { get; set; }
        /// <summary>
        /// SP-API Service Client(用于调用SP-API接口时)
        /// </summary>
        public AmazonSPAPISDK.AmazonSPAPIServiceClient Service { get; set; }
        #endregion Model

    }
}
