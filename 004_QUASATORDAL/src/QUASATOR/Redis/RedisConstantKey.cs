/*
 * Defines Redis key names and key prefixes as string constants, grouped by area. Derived keys are
 * built from base constants by concatenation, so renaming a base changes every key built on it.
 * Values ending in a colon end with the separator already, so a suffix can be appended directly.
 */
namespace QUASATOR.Redis
{
    public class RedisConstantKey
    {
        #region 公司信息Key
        public const string CompanyKey = "CompanyInfo";
        /// <summary>
        /// Constant concatenation is evaluated at compile time, giving "CompanyInfo:All".
        /// </summary>
        public const string CompanyAllKey = CompanyKey + ":All";
        public const string CompanyAbnormalKey = CompanyKey + ":Abnormal";
        public const string SellerAllKey = CompanyKey + ":SellerAll";
        #endregion

        #region Token
        /// <summary>
        /// Unlike CompanyKey, these token values already end with a colon.
        /// </summary>
        public const string TokenKey = "Web:Token:";
        public const string AppTokenKey = "App:Token:";
        public const string AppLoginERROR = "App:LoginError:";
        public const string ServiceTokenKey = "Service:Token:";
        #endregion

        #region 基础设置缓存key
        public const string SystemManager = "SystemManager:";
        public const string SystemManager_PageCustomColumnConfig = SystemManager + "PageCustomColumnConfig";
        public const string SystemManager_SystemPageColumnsSetup = SystemManager + "SystemPageColumnsSetupAll";
        /// <summary>
        /// Ends with "CompanyID:", so appending an ID gives one key per company.
        /// </summary>
        public const string SystemManager_CompanyPageColumnsSetup = SystemManager + "PageColumnsSetupAll:CompanyID:";
        #endregion

        #region 用户信息
        public const string SystemManager_UserListCompanyIDKey = SystemManager + "UserListCompanyID:";
        public const string UserKey = "User:";
        /// <summary>
        /// Has no trailing colon, unlike UserKey.
        /// </summary>
        public const string HashUserKey = "UserHash";
        #endregion

        #region 广告模块
        public const string AdvertModulKey = "AdvertModul:";
        public const string AdvertERPWEB = AdvertModulKey + "ERPWEB:";
        /// <summary>
        /// Two levels of nesting give "AdvertModul:ERPWEB:SuggestedBid:".
        /// </summary>
        public const string AmazonPPCSuggestedBid= AdvertERPWEB + "SuggestedBid:";
        #endregion
    }
}
