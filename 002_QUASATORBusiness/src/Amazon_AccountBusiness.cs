/*
 * Loads Amazon seller authorization records from the database, turns them into ready-to-use
 * marketplace API clients, and uses the SP-API catalog search to fill in ASIN titles, main images
 * and parent links. The account loaders join Amazon_Account to Amazon_BSMAccount on MerchantId and
 * decrypt the stored secrets. When the SP-API access token was last updated more than 30 minutes
 * ago, they hand the account to Amazon_BSMAccountBusiness.Refresh_Token. A caller then passes the
 * loaded account to initAccess or InitAccountAuthorization. These attach an
 * AmazonSPAPIServiceClient to SPAuthAccount, or set SPAuthAccount to null, so they must run before
 * any GetAsinAttributeSPAPI overload, which reads account.SPAuthAccount.Service. Every query uses
 * the inherited tokenResponse.DBconnstr, and the same tokenResponse is passed on to
 * Amazon_BSMAccountBusiness.
 */
using MarketplaceWebService;
using Newtonsoft.Json;
using QUASATOR.Common;
using QUASATOR.DAL;
using AmazonSPAPISDK;
using AmazonSPAPISDK.BaseEntity;
using AmazonSPAPISDK.Response;
using AmazonSPAPISDK.Util;
using QUASATOR.Model.ListingMonitor;
using QUASATOR.Model.SystemManage;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace QUASATOR.Business
{
    /// <summary>
    /// Relies on members inherited from BaseBussiness: tokenResponse, MainDBConn,
    /// GetMarketPlaceIdByMarketPlaceName and the static GetWebserviceURLByMarketPlaceName. No
    /// instance state is kept between calls beyond tokenResponse, so each method re-reads the
    /// database or works only on the objects passed in.
    /// </summary>
    public class Amazon_AccountBusiness : BaseBussiness
    {
        /// <summary>
        /// Used only by initAccess, where it is sent together with applicationVersion in the
        /// user-agent header of the marketplace web service client.
        /// </summary>
        private static string applicationName = "SellingExpress";
        private static string applicationVersion = "2011-1-1";

        /// <summary>
        /// The default constructor points the inherited tokenResponse at the main database
        /// connection string.
        /// </summary>
        public Amazon_AccountBusiness()
        {
            // DBconnstr is stored as given. Every query in this class passes it through
            // DefaultFunction.ToDBConneactionDESDecrype before connecting.
            tokenResponse.DBconnstr = MainDBConn;
        }

        /// <summary>
        /// Uses the caller's token, so all queries run against that token's DBconnstr. Token
        /// refreshes and restricted data token updates made through Amazon_BSMAccountBusiness also
        /// use this token.
        /// </summary>
        public Amazon_AccountBusiness(TokenResponse token)
        {

            this.tokenResponse = token;
        }
        /// <summary>
        /// 根据卖家编号取得授权对象 
        /// </summary>
        /// <param name="SellerID">卖家编号</param>
        /// <returns></returns>
        public Amazon_AccountNew GetAccount(string SellerID)
        {
            // Starts empty and is returned as-is when no valid row matches, so callers get a
            // non-null object with unset fields rather than null.
            Amazon_AccountNew result = new Amazon_AccountNew();
            // The left join keeps sellers that have no Amazon_BSMAccount row. In that case the
            // BSM-prefixed columns come back as DBNull, which later reads as "" and skips the
            // SP-API block.
            StringBuilder StrSql = new StringBuilder(@"select b.*,c.ClientID BSMClientID,c.ClientSecret BSMClientSecret,c.AccessKeyId BSMAccessKeyId,c.SecretKey BSMSecretKey,c.RefreshToken BSMRefreshToken,c.AccessToken BSMAccessToken,c.LastUpdateAccessTokenTime,c.RestrictedDataTokenExpiresTime,c.RestrictedDataToken   
from Amazon_Account b left join Amazon_BSMAccount c on b.MerchantId=c.MerchantId 
where b.SellerID=@SellerID and b.IsValid=1 ");
            SqlParameter[] parms = { new SqlParameter("@SellerID", SellerID) };
            // Runs a parameterized query over the decrypted connection string. Only the first
            // table of the returned DataSet is read.
            DataSet ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), StrSql.ToString(),parms);
            // Only the first row is mapped. If several rows match, for example several
            // Amazon_BSMAccount rows sharing a MerchantId, the rest are ignored.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                result.AccessKeyId = dr["AccessKeyId"].ToString();
                result.AuthType =dr["AuthType"].ToString();
                // DBNull.ToString() returns an empty string, so this check skips NULL timestamps.
                // DateTime.Parse then uses the current culture to read the text form of the value.
                if (dr["CommissionRateUpdateTime"].ToString() != "")
                {
                    result.CommissionRateUpdateTime =DateTime.Parse(dr["CommissionRateUpdateTime"].ToString());
                }
                if (dr["FBAInventoryReportTime"].ToString() != "")
                {
                    result.FBAInventoryReportTime =DateTime.Parse(dr["FBAInventoryReportTime"].ToString());
                }
                result.MarketplaceId = dr["MarketplaceId"].ToString();
                result.MarketplaceName =dr["MarketplaceName"].ToString();
                result.MerchantId = dr["MerchantId"].ToString();
                result.MWSAuthToken =dr["MWSAuthToken"].ToString();
                result.SecretAccessKey = dr["SecretAccessKey"].ToString();
                result.SellerID = dr["SellerID"].ToString();
                result.CorStoreID = dr["CorStoreID"].ToString();
                // The MWS endpoint is derived from the marketplace name, not stored in the row.
                result.ServiceUrl = CurrencyHelper.GetWebserviceURLByMarketPlaceName(result.MarketplaceName);
                // Only accounts with AuthType "2" have their SecretAccessKey DES-decrypted with
                // the "ScretKey" setting. Any other AuthType keeps the column value unchanged.
                if (result.AuthType == "2")
                {
                    result.SecretAccessKey = DefaultFunction.DESDecrypt(result.SecretAccessKey, SettingConfigHelper.GetSettingConfig("ScretKey"));
                }
                //sp-api授权
                if (dr["BSMClientID"].ToString() != "" && dr["BSMClientSecret"].ToString() != "")
                {
                    // The SP-API sub-account is created only when both client id and client secret
                    // are present. Otherwise SPAuthAccount keeps whatever value a new
                    // Amazon_AccountNew gives it.
                    result.SPAuthAccount = new Amazon_BSMAccount();
                    result.SPAuthAccount.ClientID = dr["BSMClientID"].ToString();
                    result.SPAuthAccount.ClientSecret = dr["BSMClientSecret"].ToString();
                    if (!string.IsNullOrEmpty(result.SPAuthAccount.ClientSecret))
                    {
                        // The client secret and the secret key are stored AES-256 encrypted and
                        // are decrypted here, so the object holds plain values from this point on.
                        result.SPAuthAccount.ClientSecret = SPAPIServiceHelper.AES256Decrypt(result.SPAuthAccount.ClientSecret);
                    }
                    result.SPAuthAccount.AccessKeyId = dr["BSMAccessKeyId"].ToString();
                    result.SPAuthAccount.SecretKey = dr["BSMSecretKey"].ToString();
                    if (!string.IsNullOrEmpty(result.SPAuthAccount.SecretKey))
                    {
                        result.SPAuthAccount.SecretKey = SPAPIServiceHelper.AES256Decrypt(result.SPAuthAccount.SecretKey);
                    }
                    result.SPAuthAccount.RefreshToken = dr["BSMRefreshToken"].ToString();
                    result.SPAuthAccount.AccessToken = dr["BSMAccessToken"].ToString();
                    if (!string.IsNullOrEmpty(dr["LastUpdateAccessTokenTime"].ToString()))
                    {
                        result.SPAuthAccount.LastUpdateAccessTokenTime = DateTime.Parse(dr["LastUpdateAccessTokenTime"].ToString());
                    }
                    string awsRegin = "";
                    // The helper returns the SP-API endpoint and writes the matching AWS region
                    // into awsRegin through the ref argument. Both come from the marketplace name.
                    result.SPAuthAccount.ServiceUrl = SPAPIServiceHelper.GetSPServiceUrlAndAwsRegin(result.MarketplaceName, ref awsRegin);
                    result.SPAuthAccount.AwsRegion = awsRegin;
                    // Triggers a token refresh when no update time is recorded or the last update
                    // is older than 30 minutes. With the clock at 10:00, an update at 09:25 is
                    // before 09:30 and refreshes, while one at 09:45 does not.
                    if (result.SPAuthAccount.LastUpdateAccessTokenTime == null || result.SPAuthAccount.LastUpdateAccessTokenTime < DateTime.Now.AddMinutes(-30))
                    {
                        // Refresh_Token receives the same SPAuthAccount instance that is returned,
                        // so any change it makes to that object is visible to the caller.
                        new Amazon_BSMAccountBusiness(this.tokenResponse).Refresh_Token(result.SPAuthAccount);
                    }

                    // The restricted data token is copied from the row without any check here. Its
                    // expiry is tested later in RefreshRestrictedDataToken, and only when
                    // InitAccountAuthorization is called with isRdtToken set.
                    result.SPAuthAccount.RestrictedDataToken = dr["RestrictedDataToken"].ToString();
                    if (!string.IsNullOrEmpty(dr["RestrictedDataTokenExpiresTime"].ToString()))
                    {
                        result.SPAuthAccount.RestrictedDataTokenExpiresTime = DateTime.Parse(dr["RestrictedDataTokenExpiresTime"].ToString());
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 根据卖家编号、市场名称取得授权对象 
        /// </summary>
        /// <param name="SellerID">卖家编号</param>
        /// <param name="MarketPlaceName">市场名称</param>
        /// <returns></returns>
        public Amazon_AccountNew GetAccount(string SellerID, string MarketPlaceName)
        {
            // Works like the single-argument overload but with optional filters. "top 1" returns
            // at most one row, and with no ORDER BY, which matching row is returned is left to the
            // database.
            Amazon_AccountNew result = new Amazon_AccountNew();
            StringBuilder StrSql = new StringBuilder(@"select top 1 b.*,c.ClientID BSMClientID,c.ClientSecret BSMClientSecret,c.AccessKeyId BSMAccessKeyId,c.SecretKey BSMSecretKey,c.RefreshToken BSMRefreshToken,c.AccessToken BSMAccessToken,c.LastUpdateAccessTokenTime,c.RestrictedDataTokenExpiresTime,c.RestrictedDataToken   
from Amazon_Account b left join Amazon_BSMAccount c on b.MerchantId=c.MerchantId 
where  b.IsValid=1 ");
            // Each filter is added only for a non-empty argument. With both arguments empty, the
            // query returns any valid account.
            if (!string.IsNullOrEmpty(SellerID))
            {
                StrSql.Append(" and b.SellerID=@SellerID");
            }
            if (!string.IsNullOrEmpty(MarketPlaceName))
            {
                StrSql.Append(" and b.MarketPlaceName=@MarketPlaceName");
            }
            // Both parameters are always supplied, even when their filter was not appended. An
            // unreferenced parameter does not affect the query.
            SqlParameter[] parms = { new SqlParameter("@SellerID", SellerID), new SqlParameter("@MarketPlaceName", MarketPlaceName) };
            DataSet ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), StrSql.ToString(),parms);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                // Maps the row exactly as the single-argument overload does: optional timestamps,
                // DES decryption for AuthType "2", and SP-API decryption plus the 30-minute
                // refresh rule.
                DataRow dr = ds.Tables[0].Rows[0];
                result.AccessKeyId = dr["AccessKeyId"].ToString();
                result.AuthType = dr["AuthType"].ToString();
                if (dr["CommissionRateUpdateTime"].ToString() != "")
                {
                    result.CommissionRateUpdateTime =DateTime.Parse(dr["CommissionRateUpdateTime"].ToString());
                }
                if (dr["FBAInventoryReportTime"].ToString() != "")
                {
                    result.FBAInventoryReportTime =DateTime.Parse(dr["FBAInventoryReportTime"].ToString());
                }
                result.MarketplaceId = dr["MarketplaceId"].ToString();
                result.MarketplaceName =dr["MarketplaceName"].ToString();
                result.MerchantId = dr["MerchantId"].ToString();
                result.MWSAuthToken =dr["MWSAuthToken"].ToString();
                result.SecretAccessKey =dr["SecretAccessKey"].ToString();
                result.SellerID =dr["SellerID"].ToString();
                result.CorStoreID = dr["CorStoreID"].ToString();
                result.ServiceUrl = CurrencyHelper.GetWebserviceURLByMarketPlaceName(result.MarketplaceName);
                if (result.AuthType == "2")
                {
                    result.SecretAccessKey = DefaultFunction.DESDecrypt(result.SecretAccessKey, SettingConfigHelper.GetSettingConfig("ScretKey"));
                }
                //sp-api授权
                if (dr["BSMClientID"].ToString() != "" && dr["BSMClientSecret"].ToString() != "")
                {
                    result.SPAuthAccount = new Amazon_BSMAccount();
                    result.SPAuthAccount.ClientID = dr["BSMClientID"].ToString();
                    result.SPAuthAccount.ClientSecret = dr["BSMClientSecret"].ToString();
                    if (!string.IsNullOrEmpty(result.SPAuthAccount.ClientSecret))
                    {
                        result.SPAuthAccount.ClientSecret = SPAPIServiceHelper.AES256Decrypt(result.SPAuthAccount.ClientSecret);
                    }
                    result.SPAuthAccount.AccessKeyId = dr["BSMAccessKeyId"].ToString();
                    result.SPAuthAccount.SecretKey = dr["BSMSecretKey"].ToString();
                    if (!string.IsNullOrEmpty(result.SPAuthAccount.SecretKey))
                    {
                        result.SPAuthAccount.SecretKey = SPAPIServiceHelper.AES256Decrypt(result.SPAuthAccount.SecretKey);
                    }
                    result.SPAuthAccount.RefreshToken = dr["BSMRefreshToken"].ToString();
                    result.SPAuthAccount.AccessToken = dr["BSMAccessToken"].ToString();
                    if (!string.IsNullOrEmpty(dr["LastUpdateAccessTokenTime"].ToString()))
                    {
                        result.SPAuthAccount.LastUpdateAccessTokenTime = DateTime.Parse(dr["LastUpdateAccessTokenTime"].ToString());
                    }
                    string awsRegin = "";
                    result.SPAuthAccount.ServiceUrl = SPAPIServiceHelper.GetSPServiceUrlAndAwsRegin(result.MarketplaceName, ref awsRegin);
                    result.SPAuthAccount.AwsRegion = awsRegin;
                    // Same rule as the other loaders: no recorded update time, or an update older
                    // than 30 minutes before now, sends the account to Refresh_Token.
                    if (result.SPAuthAccount.LastUpdateAccessTokenTime == null || result.SPAuthAccount.LastUpdateAccessTokenTime < DateTime.Now.AddMinutes(-30))
                    {
                        new Amazon_BSMAccountBusiness(this.tokenResponse).Refresh_Token(result.SPAuthAccount);
                    }

                    result.SPAuthAccount.RestrictedDataToken = dr["RestrictedDataToken"].ToString();
                    if (!string.IsNullOrEmpty(dr["RestrictedDataTokenExpiresTime"].ToString()))
                    {
                        result.SPAuthAccount.RestrictedDataTokenExpiresTime = DateTime.Parse(dr["RestrictedDataTokenExpiresTime"].ToString());
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Picks one recently active MWS-authorized account for a marketplace. Unlike the
        /// GetAccount methods, it returns null when nothing matches and does not load SP-API
        /// credentials.
        /// </summary>
        public Amazon_Account GetLocalSystemAccountInfo(string MarketPalceName)
        {
            BaseBLL<Object> basebll = new BaseBLL<Object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // The marketplace name is turned into a marketplace id by the inherited lookup, and
            // the SQL below filters on that id.
            string MarketPlaceId = GetMarketPlaceIdByMarketPlaceName(MarketPalceName);
            // The id is put straight into the SQL text with single quotes doubled, and a null id
            // becomes "". GETDATE()-3 means three days ago, so an account qualifies when its FBA
            // or removal order update is under three days old, or its current FBA order update is
            // under two days old. The most recently updated account is chosen.
            string sqlStr = string.Format(@" select top 1 * from amazon_account where IsValid='1' and AuthType='2' and MWSAuthToken!='' and MarketplaceId='{0}'
                           and (FBAOrdersUpdateTime>GETDATE()-3 or RemovalOrderUpdateTime>GETDATE()-3 or CurFBAOrderUpdateTime>GETDATE()-2 ) 
                           order by FBAOrdersUpdateTime desc,CurFBAOrderUpdateTime desc,RemovalOrderUpdateTime desc
                           
               ", (MarketPlaceId ?? "").Replace("'", "''"));
            DataTable dtAccount = basebll.QueryDataTable(sqlStr);
            if (dtAccount != null && dtAccount.Rows.Count > 0)
            {
                DataRow row = dtAccount.Rows[0];
                Amazon_Account account = new Amazon_Account();
                account.AccessKeyId = row["AccessKeyId"].ToString();
                // The query admits only AuthType '2' rows, so the secret is always DES-decrypted
                // here.
                account.SecretAccessKey = DefaultFunction.DESDecrypt(row["SecretAccessKey"].ToString(), SettingConfigHelper.GetSettingConfig("ScretKey"));
                account.MerchantId = row["MerchantId"].ToString();
                account.MarketplaceId = row["MarketplaceId"].ToString();
                account.MarketplaceName = row["MarketplaceName"].ToString();
                // The token is trimmed so that surrounding whitespace stored in the column is not
                // passed to the service.
                account.MWSAuthToken = row["MWSAuthToken"].ToString().Trim();
                return account;
            }
            else
            {
                // Null here, not an empty object, is how callers learn that no recently active
                // account exists for the marketplace.
                return null;
            }

        }

        /// <summary>
        /// 根据市场名称取得亚马逊开发者授权账户 
        /// </summary>
        /// <param name="MarketPlaceName">市场名称</param>
        /// <returns></returns>
        public Amazon_AccountNew GetAccountByMarketPlaceName(string MarketPlaceName)
        {
            // Returns an empty object, not null, when no row is found. This matches the GetAccount
            // overloads.
            Amazon_AccountNew result = new Amazon_AccountNew();
            // Converts the name to an id, which is used twice in the query through the same
            // parameter.
            string MarketPlaceId = GetMarketPlaceIdByMarketPlaceName(MarketPlaceName);

            // The subquery chooses the merchant of the most recently updated active MWS account in
            // that marketplace, using the same day windows as GetLocalSystemAccountInfo. The outer
            // query then loads that merchant's valid row for the same marketplace along with its
            // SP-API columns.
            StringBuilder StrSql = new StringBuilder(@"select b.*,c.ClientID BSMClientID,c.ClientSecret BSMClientSecret,c.AccessKeyId BSMAccessKeyId,c.SecretKey BSMSecretKey,c.RefreshToken BSMRefreshToken,c.AccessToken BSMAccessToken,c.LastUpdateAccessTokenTime,c.RestrictedDataTokenExpiresTime,c.RestrictedDataToken   
from Amazon_Account b left join Amazon_BSMAccount c on b.MerchantId=c.MerchantId 
where b.MerchantId=(select top 1 MerchantId from amazon_account where IsValid='1' and AuthType='2' and MWSAuthToken!='' and MarketplaceId=@MarketplaceId
and (FBAOrdersUpdateTime>GETDATE()-3 or RemovalOrderUpdateTime>GETDATE()-3 or CurFBAOrderUpdateTime>GETDATE()-2 ) 
order by FBAOrdersUpdateTime desc,CurFBAOrderUpdateTime desc,RemovalOrderUpdateTime desc) and b.IsValid=1 and b.MarketplaceId=@MarketplaceId
 ");
            SqlParameter[] parms = { new SqlParameter("@MarketplaceId", MarketPlaceId) };
            DataSet ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), StrSql.ToString(),parms);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                result.AccessKeyId = dr["AccessKeyId"].ToString();
                result.AuthType =dr["AuthType"].ToString();
                if (dr["CommissionRateUpdateTime"].ToString() != "")
                {
                    result.CommissionRateUpdateTime =DateTime.Parse(dr["CommissionRateUpdateTime"].ToString());
                }
                if (dr["FBAInventoryReportTime"].ToString() != "")
                {
                    result.FBAInventoryReportTime =DateTime.Parse(dr["FBAInventoryReportTime"].ToString());
                }
                result.MarketplaceId = dr["MarketplaceId"].ToString();
                result.MarketplaceName =dr["MarketplaceName"].ToString();
                result.MerchantId = dr["MerchantId"].ToString();
                result.MWSAuthToken =dr["MWSAuthToken"].ToString();
                result.SecretAccessKey =dr["SecretAccessKey"].ToString();
                result.SellerID =dr["SellerID"].ToString();
                result.CorStoreID =dr["CorStoreID"].ToString();
                // This loader takes the endpoint from the inherited static BaseBussiness helper,
                // where the GetAccount overloads use CurrencyHelper.
                result.ServiceUrl = BaseBussiness.GetWebserviceURLByMarketPlaceName(result.MarketplaceName);

                if (result.AuthType == "2")
                {
                    result.SecretAccessKey = DefaultFunction.DESDecrypt(result.SecretAccessKey, SettingConfigHelper.GetSettingConfig("ScretKey"));
                }
                //sp-api授权
                if (dr["BSMClientID"].ToString() != "" && dr["BSMClientSecret"].ToString() != "")
                {
                    result.SPAuthAccount = new Amazon_BSMAccount();
                    result.SPAuthAccount.ClientID = dr["BSMClientID"].ToString();
                    result.SPAuthAccount.ClientSecret = dr["BSMClientSecret"].ToString();
                    if (!string.IsNullOrEmpty(result.SPAuthAccount.ClientSecret))
                    {
                        result.SPAuthAccount.ClientSecret = SPAPIServiceHelper.AES256Decrypt(result.SPAuthAccount.ClientSecret);
                    }
                    result.SPAuthAccount.AccessKeyId = dr["BSMAccessKeyId"].ToString();
                    result.SPAuthAccount.SecretKey = dr["BSMSecretKey"].ToString();
                    if (!string.IsNullOrEmpty(result.SPAuthAccount.SecretKey))
                    {
                        result.SPAuthAccount.SecretKey = SPAPIServiceHelper.AES256Decrypt(result.SPAuthAccount.SecretKey);
                    }
                    result.SPAuthAccount.RefreshToken = dr["BSMRefreshToken"].ToString();
                    result.SPAuthAccount.AccessToken = dr["BSMAccessToken"].ToString();
                    if (!string.IsNullOrEmpty(dr["LastUpdateAccessTokenTime"].ToString()))
                    {
                        result.SPAuthAccount.LastUpdateAccessTokenTime = DateTime.Parse(dr["LastUpdateAccessTokenTime"].ToString());
                    }
                    string awsRegin = "";
                    result.SPAuthAccount.ServiceUrl = SPAPIServiceHelper.GetSPServiceUrlAndAwsRegin(result.MarketplaceName, ref awsRegin);
                    result.SPAuthAccount.AwsRegion = awsRegin;
                    // The same 30-minute refresh rule applies to accounts chosen by marketplace.
                    if (result.SPAuthAccount.LastUpdateAccessTokenTime == null || result.SPAuthAccount.LastUpdateAccessTokenTime < DateTime.Now.AddMinutes(-30))
                    {
                        new Amazon_BSMAccountBusiness(this.tokenResponse).Refresh_Token(result.SPAuthAccount);
                    }

                    result.SPAuthAccount.RestrictedDataToken = dr["RestrictedDataToken"].ToString();
                    if (!string.IsNullOrEmpty(dr["RestrictedDataTokenExpiresTime"].ToString()))
                    {
                        result.SPAuthAccount.RestrictedDataTokenExpiresTime = DateTime.Parse(dr["RestrictedDataTokenExpiresTime"].ToString());
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// 前台初始化Access
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public MarketplaceWebService.MarketplaceWebService initAccess(Amazon_AccountNew account)
        {
            // Builds the MWS client and, as a side effect, prepares or clears the SP-API client on
            // the same account object. The returned MWS client and account.SPAuthAccount are both
            // needed by later calls.
            if (account != null)
            {
                MarketplaceWebService.MarketplaceWebService service = null;
                MarketplaceWebService.MarketplaceWebServiceConfig config = new MarketplaceWebService.MarketplaceWebServiceConfig();
                config.ServiceURL = account.ServiceUrl;
                // Sends the fixed application name and version, "C#" as the language, and the
                // account's key pair in the user-agent header configuration.
                config.SetUserAgentHeader(
                           applicationName,
                           applicationVersion,
                           "C#",
                           new string[] { account.AccessKeyId, account.SecretAccessKey });

                // The MWS client is created in every case, even when the SP-API part fails below.
                service = new MarketplaceWebServiceClient(account.AccessKeyId, account.SecretAccessKey, config);
                // An SP-API client is built only when a decrypted secret key exists. Callers must
                // check SPAuthAccount for null before using the SP-API.
                if (account.SPAuthAccount != null && !string.IsNullOrEmpty(account.SPAuthAccount.SecretKey))
                {
                    try
                    {
                        account.SPAuthAccount.Service = new AmazonSPAPIServiceClient(account.SPAuthAccount.ServiceUrl, account.SPAuthAccount.AccessKeyId, account.SPAuthAccount.AwsRegion, account.SPAuthAccount.SecretKey, account.SPAuthAccount.AccessToken);
                    }
                    catch (Exception)
                    {
                        // If the client constructor throws, the exception is swallowed and SP-API
                        // access is disabled for this account object.
                        account.SPAuthAccount = null;
                    }
                }
                else
                {
                    account.SPAuthAccount = null;
                }
                return service;
            }
            else
            {

                // A null account raises a general Exception instead of returning a client.
                throw new Exception("尚未添加授权!");
            }
        }

        /// <summary>
        /// Prepares only the SP-API client, with no MWS client, and can also swap the client's
        /// access token for a restricted data token. After a failure of any kind, SPAuthAccount is
        /// null instead of an exception reaching the caller.
        /// </summary>
        public void InitAccountAuthorization(Amazon_AccountNew account, bool isRdtToken = false)
        {
            if (account == null)
            {
                throw new ArgumentNullException("Amazon_AccountNew Object Is Null");
            }
            // The null-conditional operator treats a missing SPAuthAccount the same as a missing
            // secret key, so both lead to SPAuthAccount being null.
            if (!string.IsNullOrEmpty(account.SPAuthAccount?.SecretKey))
            {
                try
                {
                    account.SPAuthAccount.Service = new AmazonSPAPIServiceClient(account.SPAuthAccount.ServiceUrl, account.SPAuthAccount.AccessKeyId, account.SPAuthAccount.AwsRegion, account.SPAuthAccount.SecretKey, account.SPAuthAccount.AccessToken);
                    if (isRdtToken)
                    {
                        // Must run after the client exists, because it overwrites that client's
                        // AccessToken with either the cached or a new restricted data token.
                        RefreshRestrictedDataToken(account.SPAuthAccount.Service, account.MerchantId, account.SPAuthAccount.RestrictedDataToken, account.SPAuthAccount.RestrictedDataTokenExpiresTime);
                    }
                }
                catch (Exception)
                {
                    // This also catches the exception RefreshRestrictedDataToken throws when both
                    // token requests fail. The SP-API part is then dropped rather than keeping a
                    // client without the restricted token.
                    account.SPAuthAccount = null;
                }
            }
            else
            {
                account.SPAuthAccount = null;
            }
        }


        /// <summary>
        /// Keeps a restricted data token on the client, reusing the stored one while it is valid
        /// and otherwise requesting, storing and applying a new one. It works on the client
        /// instance passed in and writes new tokens to the database through
        /// Amazon_BSMAccountBusiness.
        /// </summary>
        private void RefreshRestrictedDataToken(AmazonSPAPIServiceClient amazonSpapiServiceClient, string merchantId, string RestrictedDataToken, DateTime? RestrictedDataTokenExpiresTime)
        {
            // A new token is requested when the stored token is empty, has no expiry, or expired
            // before the current local time. For example, a stored token expiring at 09:50,
            // checked at 10:00, is replaced.
            if (string.IsNullOrEmpty(RestrictedDataToken) || RestrictedDataTokenExpiresTime == null || RestrictedDataTokenExpiresTime.Value < DateTime.Now)
            {
                // Requests a token that covers GET on the orders endpoint with buyer information
                // and shipping address data elements.
                var response = AmazonSPAPIServiceClient.GetRDTToken(amazonSpapiServiceClient, new List<AmazonSPAPISDK.Request.RestrictedResource>()
                {
                    new AmazonSPAPISDK.Request.RestrictedResource()
                    {
                        method="GET",
                        path="/orders/v0/orders",
                        dataElements=new string[]{"buyerInfo","shippingAddress" }
                    }
                });
                // After a failed first request, waits 2 seconds and tries exactly once more with
                // the same resource list.
                if (!response.IsSuccess)
                {
                    Thread.Sleep(2000);
                    response = AmazonSPAPIServiceClient.GetRDTToken(amazonSpapiServiceClient, new List<AmazonSPAPISDK.Request.RestrictedResource>()
                    {
                    new AmazonSPAPISDK.Request.RestrictedResource()
                    {
                        method="GET",
                        path="/orders/v0/orders",
                        dataElements=new string[]{"buyerInfo","shippingAddress" }

                    }
                    });
                }
                if (response.IsSuccess)
                {
                    var createRestrictedDataTokenResponse = response.DataInfo as AmazonSPAPISDK.Response.CreateRestrictedDataTokenResponse;
                    // The expiry is the local time plus the expiresIn seconds from the response. A
                    // request at 10:00 with expiresIn 3600 stores 11:00, which the check above
                    // compares against on later calls.
                    DateTime restrictedDataTokenExpiresTime = DateTime.Now.AddSeconds(createRestrictedDataTokenResponse.expiresIn.Value);
                    string newRestrictedDataToken = createRestrictedDataTokenResponse.restrictedDataToken;
                    // The restricted token replaces the access token on this client, so later
                    // requests through it carry the restricted token.
                    amazonSpapiServiceClient.AccessToken = newRestrictedDataToken;
                    // The new token and its expiry are saved against the merchant, so other loads
                    // of the same merchant can reuse it until it expires.
                    new Amazon_BSMAccountBusiness(this.tokenResponse).UpdateRDToken(merchantId, newRestrictedDataToken, restrictedDataTokenExpiresTime);
                }
                else
                {
                    var errormsg = response.ErrorInfo as ErrorResponseBase;
                    // The error body is serialized into the message. InitAccountAuthorization
                    // catches this and sets SPAuthAccount to null.
                    throw new Exception("刷新RestrictedDataToken失败！"+ JsonConvert.SerializeObject(errormsg));
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(RestrictedDataToken))
                {
                    // The stored token is still valid, so it is applied to the client without a
                    // network call.
                    amazonSpapiServiceClient.AccessToken = RestrictedDataToken;
                }
            }
        }

        /// <summary>
        /// 获取ASIN属性(SP_APi)
        /// </summary>
        /// <param name="table"></param>
        /// <param name="MarketPlaceName"></param>
        public void GetAsinAttributeSPAPI(DataTable table, string MarketPlaceName, Amazon_AccountNew account, List<string> listErrorMessage)
        {
            Regex regex1 = new Regex("<ASIN>(?<results>[\\s\\S]*?)</ASIN>", RegexOptions.IgnoreCase);
            // Any exception inside this block ends the method without reporting it. This includes
            // a null SPAuthAccount or Service, a missing table column, or a failed parse. Rows
            // already updated keep their new values.
            try
            {
                List<Amazon_Review_ASIN> lists = new List<Amazon_Review_ASIN>();
                List<string> ASINList = new List<string>();
                List<string> MarketPlaceIdList = new List<string>();

                // Every row must have ASIN and MarketPlaceName columns. A missing column throws
                // and leaves the table untouched.
                foreach (DataRow dr in table.Rows)
                {
                    Amazon_Review_ASIN model = new Amazon_Review_ASIN();
                    model.ASIN = dr["ASIN"].ToString();
                    model.MarketPlaceName = dr["MarketPlaceName"].ToString();
                    lists.Add(model);
                }
                // Only ASINs whose row marketplace name equals MarketPlaceName exactly are
                // searched. An empty match still sends the request with no keywords.
                ASINList = lists.Where(s => s.MarketPlaceName == MarketPlaceName).ToList().Select(s => s.ASIN).ToList();
                // A null account is checked only after the table has been read, and the method
                // then returns without changing anything.
                if (account == null)
                {
                    return;
                }
                MarketPlaceIdList = new List<string>();
                MarketPlaceIdList.Add(account.MarketplaceId);
                // The ASINs are sent as keywords in the marketplace of the account, not the
                // marketplace named by the parameter. The response is asked to include images,
                // relationships and summaries.
                List<RequestParameter> parameters = new List<RequestParameter>() {
                                                                                   new RequestParameter("marketplaceIds",MarketPlaceIdList,EnumParametersType.Query),
                                                                                   new RequestParameter("keywords",ASINList,EnumParametersType.Query),
                                                                                  new RequestParameter("includedData","images,relationships,summaries",EnumParametersType.Query)};
                // Needs account.SPAuthAccount.Service, which is set by initAccess or
                // InitAccountAuthorization.
                var response = account.SPAuthAccount.Service.MakeRequest(EnumRequestType.searchCatalogItems, typeof(AmazonSPAPISDK.Response.searchCatalogItemsResponse), parameters);
                if (response.IsSuccess)
                {
                    JsonSerializerSettings settings = new JsonSerializerSettings();
                    settings.NullValueHandling = NullValueHandling.Ignore;
                    // The raw HTTP body is deserialized again here, not taken from a typed
                    // response object, and null JSON values are ignored.
                    var responseResult = JsonConvert.DeserializeObject<AmazonSPAPISDK.Response.ItemSearchResults>(response.HttpResult, settings);
                    if (responseResult.items != null && responseResult.items.Count > 0)
                    {
                        foreach (var item in responseResult.items)
                        {
                            string asin = item.asin;
                            string ImageUrl = "";
                            if (item.images != null && item.images.Count > 0)
                            {
                                // Only the first marketplace group of images is looked at, and
                                // ImageUrl stays "" if that group has no image whose variant is
                                // "main".
                                foreach (var itemImagesByMarketplace in item.images)
                                {
                                    foreach (var itemImage in itemImagesByMarketplace.images)
                                    {
                                        // The variant comparison ignores case, so "MAIN" and
                                        // "main" both match.
                                        if (itemImage.variant.ToString().ToLower() == "main")
                                        {
                                            ImageUrl = itemImage.link.ToString();
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            string PASIN = "";

                            int IsParent = 1;
                            // Defaults to parent (IsParent 1, PASIN ""). Only the first
                            // relationship of the first marketplace group is examined.
                            if (item.relationships != null && item.relationships.Count > 0)
                            {
                                foreach (var itemRelationshipsBymarketplace in item.relationships)
                                {
                                    foreach (var itemRelationship in itemRelationshipsBymarketplace.relationships)
                                    {
                                        if (itemRelationship.parentAsins != null)
                                        {
                                            // Only the first parent ASIN is kept. A relationship
                                            // listing parentAsins ["P1","P2"] gives PASIN "P1" and
                                            // IsParent 0.
                                            PASIN = itemRelationship.parentAsins[0].ToString();
                                            IsParent = 0;
                                        }
                                        break;
                                    }
                                    break;
                                }
                            }
                            string Title = string.Empty;
                            // The title is the item name from the first marketplace summary. It
                            // stays empty when there are no summaries.
                            if (item.summaries != null && item.summaries.Count > 0)
                            {
                                foreach (var itemSummaryByMarketplace in item.summaries)
                                {
                                    Title = itemSummaryByMarketplace.itemName;
                                    break;
                                }
                            }
                            if (!string.IsNullOrEmpty(item.asin))
                            {
                                // DataTable.Select compares strings without regard to case by
                                // default. Only the first matching row is updated, so duplicate
                                // ASIN rows after the first keep their old values.
                                DataRow[] rows = table.Select("Asin='" + item.asin + "'");
                                if (rows != null && rows.Length > 0)
                                {
                                    rows[0]["Title"] = Title;
                                    rows[0]["ImageUrl"] = ImageUrl;
                                    // IsParent and PASIN are written only when the column exists
                                    // at a position after the first. Title and ImageUrl are
                                    // written without a check and must exist.
                                    if (table.Columns.IndexOf("IsParent") > 0)
                                    {
                                        rows[0]["IsParent"] = IsParent;
                                    }
                                    if (table.Columns.IndexOf("PASIN") > 0)
                                    {
                                        rows[0]["PASIN"] = PASIN;
                                    }

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 获取ASIN属性(SP_APi)
        /// </summary>
        /// <param name="rance"></param>
        /// <param name="MarketPlaceName"></param>
        public void GetAsinAttributeSPAPI(List<Amazon_Review_ASIN> rance, string MarketPlaceName, Amazon_AccountNew account, List<string> listErrorMessage)
        {
            Regex regex1 = new Regex("<ASIN>(?<results>[\\s\\S]*?)</ASIN>", RegexOptions.IgnoreCase);
            try
            {
                List<Amazon_Review_ASIN> lists = new List<Amazon_Review_ASIN>();
                List<string> ASINList = new List<string>();
                List<string> MarketPlaceIdList = new List<string>();


                // Unlike the DataTable overload, every entry's ASIN is searched, whatever its
                // MarketPlaceName.
                ASINList = rance.Select(s => s.ASIN).ToList();
                if (account == null)
                {
                    // Returns before any request when there is no account, leaving the list
                    // unchanged.
                    return;
                }
                MarketPlaceIdList = new List<string>();
                MarketPlaceIdList.Add(account.MarketplaceId);
                List<RequestParameter> parameters = new List<RequestParameter>() {new RequestParameter("marketplaceIds",MarketPlaceIdList,EnumParametersType.Query),
                                                                                   new RequestParameter("keywords",ASINList,EnumParametersType.Query),
                                                                                  new RequestParameter("includedData","images,relationships,summaries",EnumParametersType.Query)};
                var response = account.SPAuthAccount.Service.MakeRequest(EnumRequestType.searchCatalogItems, typeof(AmazonSPAPISDK.Response.searchCatalogItemsResponse), parameters);
                if (response.IsSuccess)
                {
                    JsonSerializerSettings settings = new JsonSerializerSettings();
                    settings.NullValueHandling = NullValueHandling.Ignore;
                    var responseResult = JsonConvert.DeserializeObject<AmazonSPAPISDK.Response.ItemSearchResults>(response.HttpResult, settings);
                    if (responseResult.items != null && responseResult.items.Count > 0)
                    {
                        foreach (var item in responseResult.items)
                        {
                            string asin = item.asin;
                            string ImageUrl = "";
                            if (item.images != null && item.images.Count > 0)
                            {
                                foreach (var itemImagesByMarketplace in item.images)
                                {
                                    foreach (var itemImage in itemImagesByMarketplace.images)
                                    {
                                        if (itemImage.variant.ToString().ToLower() == "main")
                                        {
                                            ImageUrl = itemImage.link.ToString();
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            string PASIN = "";

                            int IsParent = 1;
                            if (item.relationships != null && item.relationships.Count > 0)
                            {
                                foreach (var itemRelationshipsBymarketplace in item.relationships)
                                {
                                    foreach (var itemRelationship in itemRelationshipsBymarketplace.relationships)
                                    {
                                        if (itemRelationship.parentAsins != null)
                                        {
                                            PASIN = itemRelationship.parentAsins[0].ToString();
                                            IsParent = 0;
                                        }
                                        break;
                                    }
                                    break;
                                }
                            }
                            string Title = string.Empty;
                            if (item.summaries != null && item.summaries.Count > 0)
                            {
                                foreach (var itemSummaryByMarketplace in item.summaries)
                                {
                                    Title = itemSummaryByMarketplace.itemName;
                                    break;
                                }
                            }
                            if (!string.IsNullOrEmpty(item.asin))
                            {
                                // The match is an exact, case-sensitive comparison. Every entry
                                // with that ASIN is updated, so duplicates all receive the same
                                // values.
                                foreach (Amazon_Review_ASIN l in rance)
                                {
                                    if (l.ASIN == asin)
                                    {
                                        l.Title = Title;
                                        l.IsParent = IsParent;
                                        l.PASIN = PASIN;
                                        l.ImageUrl = ImageUrl;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 获取ASIN属性(SP_APi)
        /// </summary>
        /// <param name="MarketPlaceName"></param>
        /// <param name="ASINList"></param>
        public List<Amazon_ASIN> GetAsinAttributeSPAPI(string MarketPlaceName, List<string> ASINList, Amazon_AccountNew account, List<string> listErrorMessage)
        {
            // Returns a new list built from the search results instead of updating input data. The
            // list is empty when the request fails or any exception occurs, including a null
            // account or SPAuthAccount.
            List<Amazon_ASIN> result = new List<Amazon_ASIN>();
            Regex regex1 = new Regex("<ASIN>(?<results>[\\s\\S]*?)</ASIN>", RegexOptions.IgnoreCase);
            try
            {
                List<Amazon_ASIN> lists = new List<Amazon_ASIN>();

                List<string> MarketPlaceIdList = new List<string>();

                MarketPlaceIdList = new List<string>();
                MarketPlaceIdList.Add(account.MarketplaceId);
                List<RequestParameter> parameters = new List<RequestParameter>() {new RequestParameter("marketplaceIds",MarketPlaceIdList,EnumParametersType.Query),
                                                                                   new RequestParameter("keywords",ASINList,EnumParametersType.Query),
                                                                                  new RequestParameter("includedData","images,relationships,summaries",EnumParametersType.Query)};
                var response = account.SPAuthAccount.Service.MakeRequest(EnumRequestType.searchCatalogItems, typeof(AmazonSPAPISDK.Response.searchCatalogItemsResponse), parameters);
                if (response.IsSuccess)
                {
                    JsonSerializerSettings settings = new JsonSerializerSettings();
                    settings.NullValueHandling = NullValueHandling.Ignore;
                    var responseResult = JsonConvert.DeserializeObject<AmazonSPAPISDK.Response.ItemSearchResults>(response.HttpResult, settings);
                    if (responseResult.items != null && responseResult.items.Count > 0)
                    {
                        foreach (var item in responseResult.items)
                        {
                            string asin = item.asin;
                            string ImageUrl = "";
                            if (item.images != null && item.images.Count > 0)
                            {
                                foreach (var itemImagesByMarketplace in item.images)
                                {
                                    foreach (var itemImage in itemImagesByMarketplace.images)
                                    {
                                        if (itemImage.variant.ToString().ToLower() == "main")
                                        {
                                            ImageUrl = itemImage.link.ToString();
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            string PASIN = "";
                            int IsParent = 1;
                            if (item.relationships != null && item.relationships.Count > 0)
                            {
                                foreach (var itemRelationshipsBymarketplace in item.relationships)
                                {
                                    foreach (var itemRelationship in itemRelationshipsBymarketplace.relationships)
                                    {
                                        // Both branches end the inner loop after the first
                                        // relationship. An item without parentAsins is therefore
                                        // marked as a parent, the same default as above.
                                        if (itemRelationship.parentAsins != null)
                                        {
                                            PASIN = itemRelationship.parentAsins[0].ToString();
                                            IsParent = 0;
                                            break;
                                        }
                                        else
                                        {
                                            IsParent = 1;
                                            break;
                                        }
                                       
                                    }
                                    break;
                                }
                            }
                            string Title = string.Empty;
                            if (item.summaries != null && item.summaries.Count > 0)
                            {
                                foreach (var itemSummaryByMarketplace in item.summaries)
                                {
                                    Title = itemSummaryByMarketplace.itemName;
                                    break;
                                }
                            }
                            if (!string.IsNullOrEmpty(item.asin))
                            {
                                Amazon_ASIN temp = new Amazon_ASIN();
                                temp.Title = Title;
                                temp.IsParent = IsParent;
                                temp.PASIN = PASIN;
                                temp.ImageUrl = ImageUrl;
                                temp.ASIN = asin;
                                // Each result is stamped with the marketplace name passed in, even
                                // though the search used the account's marketplace id.
                                temp.MarketPlaceName = MarketPlaceName;
                                result.Add(temp);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Items the search does not return are absent from the result, so its count can be
            // lower than the number of ASINs requested.
            return result;
        }

    }
}
