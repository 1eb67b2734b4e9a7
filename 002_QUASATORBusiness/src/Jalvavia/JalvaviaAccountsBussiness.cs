/*
 * Manages the marketplace seller accounts in Jalvavia_Account. It can add, list, edit, read and
 * soft-delete them. US accounts need a ClientId and ClientSecret, and they are checked by fetching
 * an access token through GetAccessTokenInfo or the SDK authentication endpoint before anything is
 * saved. CA accounts need a ConsumerID, ChannelType and PrivateKey. Secrets are AES-256 encrypted
 * before being written and decrypted again for display. IsValid holds the string "1" for active
 * and "0" for inactive, and reads go through either the inherited baseDal or the repository built
 * on SQLConnString.
 */
using Newtonsoft.Json;
using QUASATOR.Common;
using QUASATOR.DAL.Jalvavia;
using QUASATOR.Model;
using QUASATOR.Model.Jalvavia;
using QUASATOR.Model.Jalvavia.Accounts.Response;
using QUASATOR.Model.Jalvavia.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using QUASATOR.Model.Response;
using Jalvavia.Domain.Response;
using Jalvavia.Sdk.Marketplace;
using Jalvavia.Sdk.Primitive;
using Jalvavia.Sdk.Primitive.Config;
using Jalvavia.Sdk.Marketplace.V3.Api;

namespace QUASATOR.Business.Jalvavia
{
    /// <summary>
    /// 系统管理-沃尔玛账号管理 Bll类
    /// </summary> 
    public class JalvaviaAccountsBussiness : BaseServices<Jalvavia_Account>
    {
        /// <summary>
        /// Repository used for single-record lookups, inserts, updates and the paged query, all on
        /// the connection string exposed as SQLConnString.
        /// </summary>
        private readonly JalvaviaAccountsRepository jalvaviaAccountsRepository;
        /// <summary>
        /// Kept so GetAllJalvaviaAccounts can decide between the admin view and the per-user view
        /// from IsRegister and UserID.
        /// </summary>
        private readonly TokenResponse _tokenResponse;
        public JalvaviaAccountsBussiness(TokenResponse tokenResponse) : base(tokenResponse)
        {
            _tokenResponse = tokenResponse;
            jalvaviaAccountsRepository = new JalvaviaAccountsRepository(SQLConnString);
        }

        /// <summary>
        ///  获取有效的账号信息
        /// </summary>
        public DataTable GetValidSeller()
        {
            // IsValid is stored as a string, so active rows are matched on "1" rather than on a
            // boolean.
            List<Jalvavia_Account> info = baseDal.Query(t => t.IsValid.Equals("1")).ToList();
            // Callers get null, not an empty table, when no account is active, so they must
            // null-check the result.
            if (info == null || info.Count == 0)
                return null;
            return DataTableEntityConvert<Jalvavia_Account>.FillDataTable(info);
        }

        /// <summary>
        /// 添加账号
        /// </summary>
        /// <param name="jalvavia_Account"></param>
        /// <returns></returns>
        public async Task<JsonResult<bool>> AddAccount(Jalvavia_Account jalvavia_Account)
        {
            // The checks run in a fixed order and the first failure returns. Site-specific
            // credential checks only run after SellerID and MarketplaceName are known to be valid.
            if (string.IsNullOrEmpty(jalvavia_Account.SellerID))
            {
                return JsonResult<bool>.Fail(false, 500, msg: "店铺不可为空");
            }
            if (jalvavia_Account.SellerID.Length > 30)
            {
                return JsonResult<bool>.Fail(false, 500, msg: "店铺名不可超过30个字符");
            }
            if (string.IsNullOrEmpty(jalvavia_Account.MarketplaceName))
            {
                return JsonResult<bool>.Fail(false, 500, msg: "站点不可为空");
            }
            // The comparison is on the upper-cased value, so "us" or "Ca" pass. After this point
            // MarketplaceName is US or CA, so exactly one of the two site blocks below runs.
            if (jalvavia_Account.MarketplaceName.ToUpper() != "US" && jalvavia_Account.MarketplaceName.ToUpper() != "CA")
            {
                return JsonResult<bool>.Fail(false, 500, msg: "沃尔玛仅支持US、CA站点");
            }
            if (jalvavia_Account.MarketplaceName.ToUpper() == "US")
            {
                //美国站点
                //校验账号是否存在.存在如果是已授权的不能重复添加

                if (string.IsNullOrEmpty(jalvavia_Account.ClientId) || string.IsNullOrEmpty(jalvavia_Account.ClientSecret))
                {
                    return JsonResult<bool>.Fail(false, 500, msg: "沃尔玛美国站,ClientId、ClientSecret 不可为空");
                }
                if (jalvavia_Account.ClientId.Length > 50)
                {
                    return JsonResult<bool>.Fail(false, 500, msg: "ClientId的长度不可超过50个字符");
                }
                if (jalvavia_Account.ClientSecret.Length > 200)
                {
                    return JsonResult<bool>.Fail(false, 500, msg: "ClientSecret的长度不可超过200个字符");
                }
                /*** 业务人员反馈,说从前端页面看不到做数据删除的按钮,同时还是反馈添加时说 ClientId出现被占用,
                 * 但是数据库中又是是无效的.让后按照他的规则,直接启用 ***/
                var jalvaviaAccount = jalvaviaAccountsRepository.QuerySingle(t => t.ClientId == jalvavia_Account.ClientId);
                // The match is on ClientId alone, across every seller. Any IsValid value other
                // than "1" or "0" falls through to the normal add path below.
                if (jalvaviaAccount != null)
                {
                    if (jalvaviaAccount.IsValid == "1")
                    {
                        return JsonResult<bool>.Fail(false, 500, msg: $"ClientID已存在,请勿重复添加");
                    }
                    else if (jalvaviaAccount.IsValid == "0")
                    {
                        //当存在无效的数据,直接效验账号和密钥的能否正常调用一个沃尔玛接口,如果能调用,则将无效的账号设置为有效并更新授权token
                        var accessTokenInfo = await GetAccessTokenInfo(jalvavia_Account.ClientId, jalvavia_Account.ClientSecret);
                        // On reactivation only IsValid and the token fields of the stored row
                        // change. The submitted SellerID, ClientSecret and other fields are not
                        // saved, and the SellerID duplicate check further down is never reached.
                        if (accessTokenInfo.Code == 200)
                        {
                            var accessToken = accessTokenInfo.Data;
                            jalvaviaAccount.IsValid = "1";
                            jalvaviaAccount.AccessToken = accessToken.AccessToken;
                            jalvaviaAccount.AccessTokenExpiresTime = accessToken.ExpiresDateTime;

                            jalvaviaAccountsRepository.Update(jalvaviaAccount, k => k.ID == jalvaviaAccount.ID);
                            return JsonResult<bool>.Success(true, $"账号{jalvaviaAccount.SellerID}启用成功");
                        }
                        else
                        {
                            return JsonResult<bool>.Fail(false, 500, msg: accessTokenInfo.Msg);
                        }

                    }
                }

                // A new US account must produce a token before it is saved, so bad credentials are
                // rejected without any database write.
                var accountsResponse = await GetAccessTokenInfo(jalvavia_Account.ClientId, jalvavia_Account.ClientSecret);
                if (accountsResponse.Code == 200)
                {
                    var accessToken = accountsResponse.Data;
                    jalvavia_Account.AccessToken = accessToken.AccessToken;
                    jalvavia_Account.AccessTokenExpiresTime = accessToken.ExpiresDateTime;
                }
                else
                {
                    return JsonResult<bool>.Fail(false, 500, msg: accountsResponse.Msg);
                }
            }
            if (jalvavia_Account.MarketplaceName.ToUpper() == "CA")
            {
                if (string.IsNullOrEmpty(jalvavia_Account.ConsumerID) || string.IsNullOrEmpty(jalvavia_Account.ChannelType) || string.IsNullOrEmpty(jalvavia_Account.PrivateKey))
                {
                    return JsonResult<bool>.Fail(false, 500, msg: "沃尔玛加拿大站,ConsumerID、ChannelType、PrivateKey 不可为空");
                }
            }
            //校验账号是否存在.存在不能重复添加
            if (baseDal.IsExist(t => t.SellerID == jalvavia_Account.SellerID))
            {
                return JsonResult<bool>.Fail(false, 500, msg: "账号已存在授权记录");
            }
            //私钥和客户端密钥入库时加密
            if (!string.IsNullOrEmpty(jalvavia_Account.ClientSecret))
            {
                jalvavia_Account.ClientSecret = QUASATOR.Common.AesUtil.Aes256Encrypt(jalvavia_Account.ClientSecret, "YOUR_AES256_KEY_PLACEHOLDER_32CH");
            }
            if (!string.IsNullOrEmpty(jalvavia_Account.PrivateKey))
            {
                jalvavia_Account.PrivateKey = QUASATOR.Common.AesUtil.Aes256Encrypt(jalvavia_Account.PrivateKey, "YOUR_AES256_KEY_PLACEHOLDER_32CH");
            }
            //沃尔玛账号信息入库.沃尔玛是由用户自开发应用,获取密钥token入库.
            if (jalvaviaAccountsRepository.Add(jalvavia_Account) > 0)
            {
                return JsonResult<bool>.Success(false);
            }
            else
            {
                return JsonResult<bool>.Fail(false, 500, msg: "");
            }
        }

        /// <summary>
        ///  获取 沃尔玛工具调用的授权密钥
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="clientSecret"></param>
        /// <returns></returns>
        public async Task<JsonResult<AccessTokenInfo>> GetAccessTokenInfo(string clientId, string clientSecret)
        {
            try
            {
                // Any exception from building the client or requesting the token, such as wrong
                // credentials or a network failure, is caught below and turned into a failed
                // result. Callers check Code == 200 to tell the two outcomes apart.
                var accountsResponse = await new AuthenticationEndpoint(new ApiClient(new BaseConfig(clientId, clientSecret))).GetAccessToken();
                return JsonResult<AccessTokenInfo>.Success(accountsResponse, "调用成功");
            }
            catch (Exception)
            {
                // Data is null on failure, so callers must not read Data unless Code is 200.
                return JsonResult<AccessTokenInfo>.Fail(null, 500, msg: "调用沃尔玛授权接口失败,请填写正确的ClientId、ClientSecret");
            }
        }
        /// <summary>
        /// 账号管理-分页查询店铺信息
        /// </summary>
        public List<JalvaviaAccountResponse> QueryJalvaviaAccountsListByPage(List<string> sellerIds, int pageIndex, int pageSize, ref int totalCount)
        {
            // Maps site codes to display names. The lookup below compares each upper-cased key
            // with the stored MarketplaceName as it is, and a value with no exact match gets the
            // Value of a default KeyValuePair, which is null.
            List<KeyValuePair<string, string>> CnMarketplaceName = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("US", "美国"),
                new KeyValuePair<string, string>("CA", "加拿大"),
                new KeyValuePair<string, string>("MX", "墨西哥")
            };
            // The repository scopes rows with IsRegister and UserID and fills totalCount through
            // ref. Each row is then mapped with its secrets decrypted for display.
            return jalvaviaAccountsRepository.QueryJalvaviaAccountsListByPage(sellerIds, pageIndex, pageSize, this.TokenResponse.IsRegister, this.TokenResponse.UserID, ref totalCount).Select(t =>
              {
                  // Inputdate.Value throws if a stored row has no Inputdate.
                  return new JalvaviaAccountResponse
                  {
                      Id = t.ID,
                      Inputdate = t.Inputdate.Value,
                      InputUser = t.InputUser,
                      MarketplaceName = t.MarketplaceName,
                      SellerID = t.SellerID,
                      StatusText = t.IsValid.Equals("1") ? "有效" : "无效",
                      ChannelType = t.ChannelType,
                      ClientId = t.ClientId,
                      PrivateKey = DecryptStr(t.PrivateKey),
                      ClientSecret = DecryptStr(t.ClientSecret),
                      ConsumerID = t.ConsumerID,
                      CnMarketplaceName = CnMarketplaceName.FirstOrDefault(z => z.Key.ToUpper() == t.MarketplaceName).Value,
                      IsValid = t.IsValid
                  };
              }).ToList();
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="enCrypt"></param>
        /// <returns></returns>
        private string DecryptStr(string enCrypt)
        {
            try
            {
                // Null or empty input, and any decryption exception, both give an empty string. So
                // a value that cannot be decrypted shows up as blank instead of failing the whole
                // page.
                if (string.IsNullOrEmpty(enCrypt))
                    return string.Empty;
                return AesUtil.Aes256Decrypt(enCrypt);
            }
            catch
            {

            }
            return string.Empty;
        }
        /// <summary>
        /// 获取沃尔玛有效 的全部账号信息
        /// </summary>
        /// <returns></returns>
        public List<SelectJalvaviaAccountResponse> GetAllJalvaviaAccounts()
        {
            // Only active accounts are returned in both branches. IsRegister decides whether the
            // list is limited to the current user.
            List<Jalvavia_Account> jalvaviaAccounts = null;
            //如果是管理员,则展示全部状态为有效的账号
            if (_tokenResponse.IsRegister)
                jalvaviaAccounts = baseDal.Query(t => t.IsValid.Equals("1")).ToList();
            else//不是管理员,则筛选自己的账号
                jalvaviaAccounts = baseDal.Query(t => t.IsValid.Equals("1") && global::SqlSugar.SqlFunc.Contains(t.OpreationUser + ",", "," + _tokenResponse.UserID + ",")).ToList();
            // Only SellerID, MarketplaceName and ID are returned, which keeps credentials out of
            // this list.
            return jalvaviaAccounts.Select(t => { return new SelectJalvaviaAccountResponse() { SellerID = t.SellerID, MarketplaceName = t.MarketplaceName, Id = t.ID }; }).ToList();
        }
        /// <summary> 
        /// 更新数据记录
        /// </summary> 
        public async Task<JsonResult<bool>> Edit(int id, string clientId, string isValid, string clientSecret, string consumerID, string channelType, string privateKey)
        {
            // Validation uses the stored MarketplaceName, not anything the caller sends, so an
            // edit cannot change the site.
            var entity = jalvaviaAccountsRepository.QueryByID(id);
            if (entity == null)
                return JsonResult<bool>.Fail(false, 500, msg: "未找到待更新的记录");

            if (entity.MarketplaceName.ToUpper() == "US")
            {
                //美国站点
                if (string.IsNullOrEmpty(clientId) || string.IsNullOrEmpty(clientSecret))
                {
                    return JsonResult<bool>.Fail(false, 500, msg: "沃尔玛美国站,ClientId、ClientSecret 不可为空");
                }
            }
            if (entity.MarketplaceName.ToUpper() == "CA")
            {
                if (string.IsNullOrEmpty(consumerID) || string.IsNullOrEmpty(channelType) || string.IsNullOrEmpty(privateKey))
                {
                    return JsonResult<bool>.Fail(false, 500, msg: "沃尔玛加拿大站,ConsumerID、ChannelType、PrivateKey 不可为空");
                }
            }
            // These stay empty if the stored value is empty or decryption throws. A ClientSecret
            // that fails to decrypt then always counts as changed below, which forces
            // re-encryption and a new token.
            var oldClientSecret = string.Empty;
            var oldPrivateKey = string.Empty;
            // If decrypting ClientSecret throws, PrivateKey is not attempted and oldPrivateKey
            // stays empty.
            try
            {
                if (!string.IsNullOrEmpty(entity.ClientSecret))
                    oldClientSecret = AesUtil.Aes256Decrypt(entity.ClientSecret, "YOUR_AES256_KEY_PLACEHOLDER_32CH");

                if (!string.IsNullOrEmpty(entity.PrivateKey))
                    oldPrivateKey = AesUtil.Aes256Decrypt(entity.PrivateKey, "YOUR_AES256_KEY_PLACEHOLDER_32CH");

            }
            catch
            {
            }

            #region 数据加解密&&授权信息修改
            if (entity.MarketplaceName.ToUpper() == "US")
            {
                var isUpdateAccessToken = false;
                //客户端密钥加密
                if (oldClientSecret != clientSecret)
                {
                    entity.ClientSecret = QUASATOR.Common.AesUtil.Aes256Encrypt(clientSecret, "YOUR_AES256_KEY_PLACEHOLDER_32CH");
                    isUpdateAccessToken = true;
                }
                //客户端更新后,重新获取授权token
                if (entity.ClientId != clientId || isUpdateAccessToken)
                {
                    try
                    {
                        var accessToken = await new AuthenticationEndpoint(new ApiClient(new BaseConfig(clientId, clientSecret))).GetAccessToken();
                        entity.AccessToken = accessToken.AccessToken;
                        entity.AccessTokenExpiresTime = accessToken.ExpiresDateTime;
                    }
                    catch (Exception)
                    {
                        return JsonResult<bool>.Fail(false, 500, msg: "调用沃尔玛授权接口失败,请填写正确的ClientId、ClientSecret");
                    }
                }
            }
            if (entity.MarketplaceName.ToUpper() == "CA")
            {
                //私钥加密
                if (oldPrivateKey != privateKey)
                {
                    entity.PrivateKey = QUASATOR.Common.AesUtil.Aes256Encrypt(privateKey, "YOUR_AES256_KEY_PLACEHOLDER_32CH");
                }
            }
            #endregion

            entity.SellerID = entity.SellerID;
            entity.MarketplaceName = entity.MarketplaceName;
            // ClientId, ConsumerID and ChannelType are overwritten from the arguments for both
            // sites, so empty values passed for the other site's fields clear them.
            entity.ClientId = clientId;
            entity.Updater = TokenResponse.UserID;
            entity.UpdateTime = DateTime.Now;
            entity.ConsumerID = consumerID;
            entity.ChannelType = channelType;

            // Update is keyed on the requested id, so only that record is written.
            if (jalvaviaAccountsRepository.Update(entity, k => k.ID == id))
            {
                return JsonResult<bool>.Success(false);
            }
            else
            {
                return JsonResult<bool>.Fail(false, 500, msg: "");
            }
        }
        /// <summary>
        /// 账号管理-通过ID获取店铺详情
        /// </summary>
        public JalvaviaAccountResponse GetById(int id)
        {
            var jalvavia_account = jalvaviaAccountsRepository.QueryByID(id);
            if (jalvavia_account == null)
                return null;
            var oldClientSecret = string.Empty;
            var oldPrivateKey = string.Empty;
            // Same decryption as in Edit. On any exception the remaining secrets are returned as
            // empty strings, not as ciphertext.
            try
            {
                if (!string.IsNullOrEmpty(jalvavia_account.ClientSecret))
                    oldClientSecret = AesUtil.Aes256Decrypt(jalvavia_account.ClientSecret, "YOUR_AES256_KEY_PLACEHOLDER_32CH");

                if (!string.IsNullOrEmpty(jalvavia_account.PrivateKey))
                    oldPrivateKey = AesUtil.Aes256Decrypt(jalvavia_account.PrivateKey, "YOUR_AES256_KEY_PLACEHOLDER_32CH");

            }
            catch
            {

            }
            // Inputdate.Value throws if the stored row has no Inputdate.
            return new JalvaviaAccountResponse
            {
                Inputdate = jalvavia_account.Inputdate.Value,
                InputUser = jalvavia_account.InputUser,
                MarketplaceName = jalvavia_account.MarketplaceName,
                SellerID = jalvavia_account.SellerID,
                StatusText = jalvavia_account.IsValid.Equals("1") ? "有效" : "无效",
                ClientId = jalvavia_account.ClientId,
                ClientSecret = oldClientSecret,
                ConsumerID = jalvavia_account.ConsumerID,
                PrivateKey = oldPrivateKey,
                ChannelType = jalvavia_account.ChannelType,
                IsValid = jalvavia_account.IsValid,
                Id = jalvavia_account.ID
            };
        }

        /// <summary>
        /// 删除账号(将账号状态设置为无效)
        /// </summary>
        public bool DeleteById(int id)
        {
            // Delete is a soft delete. The row stays with IsValid "0", so AddAccount can later
            // reactivate it by ClientId, while its SellerID still counts as existing.
            var jalvavia_account = jalvaviaAccountsRepository.QueryByID(id);
            if (jalvavia_account == null)
                return false;

            jalvavia_account.IsValid = "0";
            jalvavia_account.Updater = TokenResponse.UserID;
            jalvavia_account.UpdateTime = DateTime.Now;
            return jalvaviaAccountsRepository.Update(jalvavia_account, l => l.ID == id);
        }
    }
}
