/*
 * Loads an Amazon SP-API seller account from the database, keeps its access token fresh and
 * returns it with a ready service client. Amazon_BSMAccount is the row entity plus fields used
 * only at runtime, and Amazon_BSMAccountBusiness holds the SQL and HTTP work.
 * GetAccountAndServiceUrlBySellerId drives the flow: GetModelBySellerId reads the joined row, and
 * the stored secrets are AES-256 decrypted. When the token is older than 40 minutes, Refresh_Token
 * posts a refresh_token grant through GetRefreshToken and saves the result via
 * UpdateAccessTokenTime. Only then is the AmazonSPAPIServiceClient built. Every query passes
 * tokenResponse.DBconnstr through ToDBConneactionDESDecrype on each call, so that field must be in
 * the form the function accepts.
 */
using AmazonSPAPISDK;
using AmazonSPAPISDK.Util;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using QUASATOR.DAL;
using QUASATOR.Common;
using QUASATOR.Model.Response;
using AmazonSPAPISDK.Response;

namespace QUASATOR.Business
{
    /// <summary>
    /// 亚马逊BSM账号实体
    /// </summary>
    public class Amazon_BSMAccount
    {
        /// <summary>
        /// 加密Key(必须是32位)
        /// </summary>
        public const string aes256Key = "PLACEHOLDER_AES256_KEY_32_CHARS_";

        /// <summary>
        /// Token endpoint that Refresh_Token posts the refresh_token grant to; the reply is read as
        /// an AuthorizationResponse.
        /// </summary>
        public const string AuthUrl = "https://api.amazon.com/auth/o2/token";
        public const string AuthJumpUrl = "https://auth.example/AccountAuth/AmazonBSMAuthorization.aspx";
        public const string AppID = "YOUR_APP_ID";
        public const string client_id = "YOUR_CLIENT_ID";
        public const string client_secret = "YOUR_CLIENT_SECRET";
        public const string SysAccessKeyId = "YOUR_ACCESS_KEY_ID";
        public const string SysSecretKey = "YOUR_SECRET_KEY";

        /// <summary>
        /// API 调用时需要在User-Agent header中填写下面指定字符串
        /// </summary>
        public const string BsmUserAgent = "PridaVio/1.2.1 (Language=C#)";


        /// <summary>
        /// Backing fields for the column properties below, which DataTableEntityConvert.FillModel
        /// fills from a joined row in GetModelBySellerId.
        /// </summary>
        private int _id;
        private string _recordid;
        private string _merchantid;
        private string _clientid;
        /// <summary>
        /// _clientsecret and _secretkey hold the encrypted values read from the table until
        /// GetAccountAndServiceUrlBySellerId decrypts them in place with aes256Key.
        /// </summary>
        private string _clientsecret;
        private string _accesskeyid;
        private string _secretkey;
        /// <summary>
        /// _refreshtoken goes into the refresh grant as read, without decryption; _accesstoken is
        /// overwritten by each successful refresh.
        /// </summary>
        private string _refreshtoken;
        private string _tokentype;
        private string _accesstoken;
        private int? _expiresin;
        /// <summary>
        /// Local DateTime.Now stamp of the last refresh; a null stamp, or one older than 40
        /// minutes, makes GetAccountAndServiceUrlBySellerId refresh before it builds the client.
        /// </summary>
        private DateTime? _lastupdateaccesstokentime;
        /// <summary>
        /// A newly constructed account starts with IsValid "1" until something assigns another
        /// value.
        /// </summary>
        private string _isvalid = "1";
        private DateTime? _inputdate;
        private string _inputuserid;
        private DateTime? _updatedate;
        private string _updateuserid;

        public Amazon_BSMAccount()
        { }

        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }
        public string RecordID
        {
            set { _recordid = value; }
            get { return _recordid; }
        }
        public string MerchantId
        {
            set { _merchantid = value; }
            get { return _merchantid; }
        }
        public string ClientID
        {
            set { _clientid = value; }
            get { return _clientid; }
        }
        public string ClientSecret
        {
            set { _clientsecret = value; }
            get { return _clientsecret; }
        }
        public string AccessKeyId
        {
            set { _accesskeyid = value; }
            get { return _accesskeyid; }
        }
        public string SecretKey
        {
            set { _secretkey = value; }
            get { return _secretkey; }
        }
        public string RefreshToken
        {
            set { _refreshtoken = value; }
            get { return _refreshtoken; }
        }
        public string TokenType
        {
            set { _tokentype = value; }
            get { return _tokentype; }
        }
        public string AccessToken
        {
            set { _accesstoken = value; }
            get { return _accesstoken; }
        }
        public int? ExpiresIn
        {
            set { _expiresin = value; }
            get { return _expiresin; }
        }
        public DateTime? LastUpdateAccessTokenTime
        {
            set { _lastupdateaccesstokentime = value; }
            get { return _lastupdateaccesstokentime; }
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
        public DateTime? UpdateDate
        {
            set { _updatedate = value; }
            get { return _updatedate; }
        }
        public string UpdateUserID
        {
            set { _updateuserid = value; }
            get { return _updateuserid; }
        }
        public string IsValid
        {
            set { _isvalid = value; }
            get { return _isvalid; }
        }


        /// <summary>
        /// 站点ID
        /// </summary>
        public string MarketplaceId { get; set; }

        /// <summary>
        /// 站点名字
        /// </summary>
        public string MarketplaceName { get; set; }

        /// <summary>
        /// Aws地区
        /// </summary>
        public string AwsRegion { get; set; }

        /// <summary>
        /// Sp-Api地址
        /// </summary>
        public string ServiceUrl { get; set; }

        /// <summary>
        /// 受限制数据令牌
        /// </summary>
        public string RestrictedDataToken { get; set; }

        /// <summary>
        /// 受限制数据令牌过期时间
        /// </summary>
        public DateTime? RestrictedDataTokenExpiresTime { get; set; }

        /// <summary>
        /// Sp-api请求对象
        /// </summary>
        public AmazonSPAPISDK.AmazonSPAPIServiceClient Service { get; set; }

    }

    /// <summary>
    /// 亚马逊Bsm账号业务类
    /// </summary>
    public class Amazon_BSMAccountBusiness : BaseBussiness
    {
        /// <summary>
        /// Assigns MainDBConn to the inherited tokenResponse, so every query in this class runs
        /// against that connection string after ToDBConneactionDESDecrype.
        /// </summary>
        public Amazon_BSMAccountBusiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }

        /// <summary>
        /// Uses the caller's token, and with it the caller's connection string, for every query.
        /// </summary>
        public Amazon_BSMAccountBusiness(TokenResponse token)
        {
            tokenResponse = token;
        }

        /// <summary>
        /// 获取帐号是否已经有存在过
        /// </summary>
        /// <param name="MerchantId"></param>
        /// <returns></returns>
        public bool Exists(string MerchantId)
        {
            // Builds a count query for the merchant; UserDbHelperSQL.Exists runs it and turns the
            // result into the bool.
            StringBuilder strWhere = new StringBuilder();
            strWhere.Append("select count(1) from Amazon_BSMAccount");
            strWhere.Append(" where MerchantId=@MerchantId ");
            SqlParameter[] parameters = {
					new SqlParameter("@MerchantId", SqlDbType.VarChar,30)};
            // The parameter is declared VarChar(30), so ADO.NET sends a non-Unicode string and
            // cuts a longer MerchantId to 30 characters.
            parameters[0].Value = MerchantId;
            return UserDbHelperSQL.Exists(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strWhere.ToString(), parameters);
        }


        /// <summary>
        /// 刷新Token
        /// </summary>
        public void Refresh_Token(Amazon_BSMAccount account)
        {
            // Form-encoded refresh_token grant body. Values are concatenated as they are, so
            // ClientSecret must already be decrypted, which GetAccountAndServiceUrlBySellerId does
            // before it calls this method.
            string postData = "grant_type=refresh_token&client_id=" + account.ClientID + "&refresh_token=" + account.RefreshToken + "&client_secret=" + account.ClientSecret;

            var jsonResult = GetRefreshToken(Amazon_BSMAccount.AuthUrl, postData);
            var obj = JsonConvert.DeserializeObject<AmazonSPAPISDK.Response.AuthorizationResponse>(jsonResult);
            // A reply without access_token, such as an error body, fails here, and the raw reply
            // is appended to the message.
            if (obj == null || obj.access_token == null)
            {
                throw new Exception("刷新Token失败！" + jsonResult);
            }

            // Only AccessToken and the local refresh time change, while TokenType and ExpiresIn
            // keep their read values. The row is updated before returning, so the next lookup sees
            // the new token.
            account.AccessToken = obj.access_token;
            account.LastUpdateAccessTokenTime = DateTime.Now;
            UpdateAccessTokenTime(account);
        }


        /// <summary>
        /// Posts postData as a form-urlencoded body and returns the response text whatever the HTTP
        /// status; Refresh_Token's access_token check is what turns an error reply into an
        /// exception. An exception thrown by Execute is rewrapped as SystemException, with the
        /// original kept as the inner exception.
        /// </summary>
        public static string GetRefreshToken(string url, string postData)
        {
            var client = new RestClient(new Uri(url));
            var request = new RestRequest(Method.POST);
            request.AddParameter("application/x-www-form-urlencoded", postData, ParameterType.RequestBody);
            try
            {
                var response = client.Execute(request);
                string jsonResult = response.Content;
                return jsonResult;
            }
            catch (Exception ex)
            {
                throw new SystemException("Error getting Refresh Token", ex);
            }
        }

        /// <summary>
        /// 更新访问令牌刷新时间
        /// </summary>
        /// <param name="account"></param>
        public void UpdateAccessTokenTime(Amazon_BSMAccount account)
        {
            StringBuilder strSql = new StringBuilder();

            // Matches on MerchantId, so every row sharing that MerchantId gets the same token and
            // timestamp.
            strSql.Append(" update Amazon_BSMAccount set AccessToken=@AccessToken,LastUpdateAccessTokenTime=@LastUpdateAccessTokenTime");
            strSql.Append(" where MerchantId=@MerchantId  ");
            SqlParameter[] parameters = {
                    new SqlParameter("@MerchantId",account.MerchantId),
                    new SqlParameter("@AccessToken",account.AccessToken),
                    new SqlParameter("@LastUpdateAccessTokenTime",account.LastUpdateAccessTokenTime)
            };

            UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
        }

        /// <summary>
        /// 更新受限数据令牌
        /// </summary>
        /// <param name="merchantId"></param>
        /// <param name="restrictedDataToken"></param>
        /// <param name="restrictedDataTokenExpiresTime"></param>
        public void UpdateRDToken(string merchantId, string restrictedDataToken, DateTime? restrictedDataTokenExpiresTime)
        {
            StringBuilder strSql = new StringBuilder();

            // Stores a restricted data token and its expiry on every row with merchantId; no
            // in-memory account is changed by this call.
            strSql.Append(" update Amazon_BSMAccount set RestrictedDataToken=@RestrictedDataToken,RestrictedDataTokenExpiresTime=@RestrictedDataTokenExpiresTime");
            strSql.Append(" where MerchantId=@MerchantId  ");
            SqlParameter[] parameters = {
                    new SqlParameter("@MerchantId",merchantId),
                   new SqlParameter("@RestrictedDataToken",restrictedDataToken),
                    new SqlParameter("@RestrictedDataTokenExpiresTime",restrictedDataTokenExpiresTime)
            };

            UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
        }

        public Amazon_BSMAccount GetModelBySellerId(string SellerID)
        {
            StringBuilder strSql = new StringBuilder();
            // The join on MerchantId brings in MarketplaceId and MarketplaceName, which later
            // select the endpoint; a seller without a credential row yields no row.
            strSql.Append("select a.*,b.MarketplaceId,b.MarketplaceName " +
                "From Amazon_BSMAccount a inner join Amazon_Account b on a.MerchantId=b.MerchantId ");
            strSql.Append(" where b.SellerID=@SellerID");
            SqlParameter[] parameters = {
					new SqlParameter("@SellerID", SellerID)
			};

            DataSet ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
            // Only the first row is mapped; with no match the method returns null for the caller
            // to handle.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataTableEntityConvert<Amazon_BSMAccount>.FillModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取账号和地址
        /// </summary>
        /// <param name="ProfileId"></param>
        /// <returns></returns>
        public Amazon_BSMAccount GetAccountAndServiceUrlBySellerId(string ProfileId)
        {
            // The argument is matched against Amazon_Account.SellerID.
            var account = GetModelBySellerId(ProfileId);
            if (account == null)
            {
                throw new Exception("尚未添加Message发送授权！");
            }

            //获取地址
            string AwsRegion = "";
            // The helper returns the SP-API endpoint for the marketplace name and writes the AWS
            // region into AwsRegion through the ref parameter.
            account.ServiceUrl = SPAPIServiceHelper.GetSPServiceUrlAndAwsRegin(account.MarketplaceName, ref AwsRegion);
            account.AwsRegion = AwsRegion;
            // Both values are stored encrypted and are decrypted here, before any refresh, because
            // Refresh_Token sends ClientSecret and the client is given SecretKey.
            account.ClientSecret = DefaultFunction.AES256Decrypt(account.ClientSecret, Amazon_BSMAccount.aes256Key);
            account.SecretKey = DefaultFunction.AES256Decrypt(account.SecretKey, Amazon_BSMAccount.aes256Key);
            // Refreshes when there is no stamp or the stamp is more than 40 minutes old. At 10:00
            // the cut-off is 09:20, so a 09:15 stamp triggers a refresh and a 09:25 stamp reuses
            // the stored AccessToken.
            if (account.LastUpdateAccessTokenTime == null ||
               account.LastUpdateAccessTokenTime < DateTime.Now.AddMinutes(-40))
            {
                // Must run before the client is created, so that the client receives the new
                // AccessToken.
                Refresh_Token(account);//刷新Token
            }
            //生成Client
            account.Service = new AmazonSPAPIServiceClient(
                account.ServiceUrl, account.AccessKeyId, account.AwsRegion, account.SecretKey, account.AccessToken);
            // The returned account carries the decrypted secrets and the client; nothing is cached
            // here, so each call repeats the query, the decryption and the age check.
            return account;
        }

    }

    /// <summary>
    /// AmazonAccount Entity
    /// </summary>
    public class Amazon_AccountNew
    {

        /// <summary>
        /// 卖家ID
        /// </summary>
        public string SellerID { get; set; }

        /// <summary>
        /// BSM AccessKeyId
        /// </summary>
        public string AccessKeyId { get; set; }

        /// <summary>
        /// BSM SecretKey
        /// </summary>
        public string SecretAccessKey { get; set; }

        /// <summary>
        /// MerchantId
        /// </summary>
        public string MerchantId { get; set; }

        /// <summary>
        /// AmazonMarketPlaceID
        /// </summary>
        public string MarketplaceId { get; set; }

        /// <summary>
        /// 亚马逊站点名称
        /// </summary>
        public string MarketplaceName { get; set; }

        /// <summary>
        /// MWS授权码
        /// </summary>
        public string MWSAuthToken { get; set; }

        /// <summary>
        /// 授权类型
        /// </summary>
        public string AuthType { get; set; }

        /// <summary>
        /// 最新的FBA库存报告时间
        /// </summary>
        public DateTime? FBAInventoryReportTime { get; set; }

        /// <summary>
        /// ServiceUrl
        /// </summary>
        public string ServiceUrl { get; set; }

        /// <summary>
        /// CorStoreID
        /// </summary>
        public string CorStoreID { get; set; }

        /// <summary>
        /// 佣金比例最新更新时间
        /// </summary>
        public DateTime? CommissionRateUpdateTime { get; set; }

        /// <summary>
        /// SP认证账号信息
        /// </summary>
        public Amazon_BSMAccount SPAuthAccount { get; set; }
    }
}
