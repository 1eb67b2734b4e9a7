/*
 * Stores one advertising account profile as a flat, serializable record. It holds identity strings
 * for the merchant, marketplace, profile, country and currency, a token set with its lifetime
 * fields, and audit stamps. It also holds a long series of DateTime stamps, one for each kind of
 * campaign, group, ad, keyword, target, portfolio or report data that gets synced. Every property
 * is a plain get/set over a private field with no validation or derived logic, so any rule that
 * links fields, such as updating AccessToken together with LastUpdateAccessTokenTime, has to be
 * kept by the code that writes them. Three public constants carry client credentials and a
 * redirect address for the authorization step, and ServiceUrl exists in memory only.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model.AmazonPPC
{
    /// <summary>
    /// [Serializable] lets runtime formatters such as BinaryFormatter store instances. Those
    /// formatters write the private fields by name, so renaming a backing field changes the stored
    /// form even if the property name stays the same.
    /// </summary>
    [Serializable]
    public class Amazon_AdAccount
    {

        /// <summary>
        ///AdvertisingAPI账号应用ID
        /// 测试版
        /// </summary>
        public const string client_id = "YOUR_CLIENT_ID";
        /// <summary>
        /// AdvertisingAPI账号应用密钥
        /// 测试版
        /// </summary>
        public const string client_secret = "YOUR_CLIENT_SECRET";

        /// <summary>
        /// 跳转地址
        /// </summary>
        public const string AuthJumpUrl = "https://auth.example/AccountAuth/AmazonAuthorization.aspx";

        /// <summary>
        /// Id stays 0 until it is set, so this class alone cannot tell an Id of 0 apart from a
        /// record that was never saved.
        /// </summary>
        private int _id;

        /// <summary>
        /// RecordID, like every other string in this class, starts as null rather than empty, so
        /// code that compares or trims it must handle null.
        /// </summary>
        private string _recordID;

        private string _merchantId;

        private string _marketplaceId;

        /// <summary>
        /// ProfileId is a string here, as it is in the adjustment, group, history and log records,
        /// so joins across them compare text: a value with extra spaces or leading zeros will not
        /// match its plain form.
        /// </summary>
        private string _profileId;

        private string _countryCode;

        private string _currencyCode;

        /// <summary>
        /// DailyBudget is text, not a number. Nothing parses or checks it, so any arithmetic needs
        /// a parse first, and a value like "12.50" or an empty string is stored exactly as given.
        /// </summary>
        private string _dailyBudget;

        /// <summary>
        /// The time zone is kept as free text with no validation, and nothing in this class turns
        /// it into an offset.
        /// </summary>
        private string _timeZone;

        /// <summary>
        /// The setter overwrites the access token without keeping any earlier value, and TokenType
        /// is stored separately rather than combined with it.
        /// </summary>
        private string _accessToken;

        /// <summary>
        /// RefreshToken is set independently of AccessToken, so replacing one leaves the other as
        /// it was, and the caller decides whether a new refresh token replaces the old one.
        /// </summary>
        private string _refreshToken;

        private string _tokenType;

        /// <summary>
        /// ExpiresIn is an int, while AuthorizationResponse.expires_in is a string. Filling this
        /// from that response therefore needs an int parse, which fails on empty or non-numeric
        /// text.
        /// </summary>
        private int _expiresIn;

        /// <summary>
        /// Nothing here computes expiry, so any check on whether AccessToken is still usable has to
        /// combine this stamp with ExpiresIn. For example, a stamp of 10:00 with ExpiresIn 3600,
        /// read as seconds, gives 11:00.
        /// </summary>
        private DateTime _lastUpdateAccessTokenTime;

        /// <summary>
        /// Each sync stamp is a non-nullable DateTime, so an account that has never been synced
        /// holds DateTime.MinValue. A check such as "stamp older than one hour" is true for an
        /// unset stamp, which makes it look overdue rather than missing.
        /// </summary>
        private DateTime _campaignsUpdateTime;

        private DateTime _adGroupsUpdateTime;

        private DateTime _productAdsUpdateTime;

        private DateTime _keywordsUpdateTime;

        private DateTime _negativeKeywordsUpdateTime;

        private DateTime _camNegativeKeywordsUpdateTime;

        /// <summary>
        /// InputDate and UpdateDate are also non-nullable and read as DateTime.MinValue when left
        /// unset, whereas Amazon_AdGroup keeps InputDate nullable.
        /// </summary>
        private DateTime _inputDate;

        private string _inputUserID;

        private DateTime _updateDate;

        private string _updateUserID;

        /// <summary>
        /// IsValid is a string flag with no initial value, so a new instance holds null;
        /// Amazon_AdGroup, by contrast, starts its IsValid at "1".
        /// </summary>
        private string _isValid;

        /// <summary>
        /// The report stamps from here down are independent fields, one per report kind. Setting
        /// one never moves another, so a run that fills several reports must update each stamp it
        /// finished.
        /// </summary>
        private DateTime _campReportUpdateTime;

        private DateTime _groupReportUpdateTime;

        private DateTime _productReportUpdateTime;

        private DateTime _keywordReportUpdateTime;

        private DateTime _kdSearchTermReportUpdateTime;

        private DateTime _adjustmentUpdateTime;

        /// <summary>
        /// This V2 stamp is separate from _adjustmentUpdateTime, and nothing in this class keeps
        /// the two in step.
        /// </summary>
        private DateTime _adjustmentUpdateTimeV2;

        private DateTime _targetsUpdateTime;

        private DateTime _targetsReportUpdateTime;

        /// <summary>
        /// 定位广告的更新时间
        /// </summary>
        private DateTime _placementReportUpdateTime;

        /// <summary>
        /// SD广告系列、postid数据更新时间
        /// </summary>
        private DateTime _campSdReportUpdateTime;

        /// <summary>
        /// SD广告组更新时间
        /// </summary>
        private DateTime _groupSdReportUpdateTime;

        /// <summary>
        /// SD商品投放报告更新时间
        /// </summary>
        private DateTime _productSdReportUpdateTime;

        /// <summary>
        /// SB广告系列数据更新时间
        /// </summary>
        private DateTime _campaignsForSBUpdateTime;

        /// <summary>
        /// SB广告组数据更新时间
        /// </summary>
        private DateTime _adGroupsForSBUpdateTime;

        /// <summary>
        /// 关键词数据更新时间
        /// </summary>
        private DateTime _keywordsForSBUpdateTime;

        /// <summary>
        /// 否定关键词数据更新时间
        /// </summary>
        private DateTime _negativeKeywordsForSBUpdateTime;

        /// <summary>
        /// 广告系列否定关键词数据更新时间
        /// </summary>
        private DateTime _camNegativeKeywordsForSBUpdateTime;

        /// <summary>
        /// SB广告系列报告更新时间
        /// </summary>
        private DateTime _campReportForSBUpdateTime;

        /// <summary>
        /// SB广告组报告更新时间
        /// </summary>
        private DateTime _groupReportForSBUpdateTime;

        /// <summary>
        /// SB商品定向报告更新时间
        /// </summary>
        private DateTime _productReportForSBUpdateTime;

        /// <summary>
        /// SB关键词报告更新时间
        /// </summary>
        private DateTime _keywordReportForSBUpdateTime;

        /// <summary>
        /// SB搜索词报告更新时间
        /// </summary>
        private DateTime _kdSearchTermReportForSBUpdateTime;

        /// <summary>
        /// SB关键词/商品定向数据同步时间(关键字、商品定向使用统一的信息保留时间)
        /// </summary>
        private DateTime _targetsForSBUpdateTime;

        /// <summary>
        /// SB否定关键词/商品定向数据同步时间
        /// </summary>
        private DateTime _negativeTargetsForSBUpdateTime;

        //同步广告组合数据时间
        private DateTime _portfolioUpdateTime;
        //同步SD商品定位数据时间
        private DateTime _targetsSDReportUpdateTime;

        /// <summary>
        /// 当前同步任务的完成时间
        /// </summary>
        private DateTime _updateTimeTask;

        /// <summary>
        /// 报告-AsinsReportSD
        /// </summary>
        private DateTime _asinsReportSDUpdateTime;

        #region 广告API绑定信息

        /// <summary>
        /// 广告API绑定信息
        /// </summary>
        private string _serviceUrl;

        #endregion

        /// <summary>
        /// Id and the properties after it follow one pattern: the getter returns the backing field
        /// and the setter stores value unchanged, with no null checks, trimming or change tracking.
        /// </summary>
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string RecordID
        {
            get
            {
                return _recordID;
            }
            set
            {
                _recordID = value;
            }
        }

        public string MerchantId
        {
            get
            {
                return _merchantId;
            }
            set
            {
                _merchantId = value;
            }
        }

        public string MarketplaceId
        {
            get
            {
                return _marketplaceId;
            }
            set
            {
                _marketplaceId = value;
            }
        }

        public string ProfileId
        {
            get
            {
                return _profileId;
            }
            set
            {
                _profileId = value;
            }
        }

        public string CountryCode
        {
            get
            {
                return _countryCode;
            }
            set
            {
                _countryCode = value;
            }
        }

        public string CurrencyCode
        {
            get
            {
                return _currencyCode;
            }
            set
            {
                _currencyCode = value;
            }
        }

        public string DailyBudget
        {
            get
            {
                return _dailyBudget;
            }
            set
            {
                _dailyBudget = value;
            }
        }

        public string TimeZone
        {
            get
            {
                return _timeZone;
            }
            set
            {
                _timeZone = value;
            }
        }

        /// <summary>
        /// The token is returned exactly as last assigned, including null when no token has been
        /// stored yet.
        /// </summary>
        public string AccessToken
        {
            get
            {
                return _accessToken;
            }
            set
            {
                _accessToken = value;
            }
        }

        public string RefreshToken
        {
            get
            {
                return _refreshToken;
            }
            set
            {
                _refreshToken = value;
            }
        }

        public string TokenType
        {
            get
            {
                return _tokenType;
            }
            set
            {
                _tokenType = value;
            }
        }

        /// <summary>
        /// The default of 0 cannot be told apart from a token response that reported a lifetime of
        /// 0.
        /// </summary>
        public int ExpiresIn
        {
            get
            {
                return _expiresIn;
            }
            set
            {
                _expiresIn = value;
            }
        }

        /// <summary>
        /// On a freshly built account this reads as DateTime.MinValue, so the token appears to have
        /// been updated at the earliest possible time.
        /// </summary>
        public DateTime LastUpdateAccessTokenTime
        {
            get
            {
                return _lastUpdateAccessTokenTime;
            }
            set
            {
                _lastUpdateAccessTokenTime = value;
            }
        }

        public DateTime CampaignsUpdateTime
        {
            get
            {
                return _campaignsUpdateTime;
            }
            set
            {
                _campaignsUpdateTime = value;
            }
        }

        public DateTime AdGroupsUpdateTime
        {
            get
            {
                return _adGroupsUpdateTime;
            }
            set
            {
                _adGroupsUpdateTime = value;
            }
        }

        public DateTime ProductAdsUpdateTime
        {
            get
            {
                return _productAdsUpdateTime;
            }
            set
            {
                _productAdsUpdateTime = value;
            }
        }

        public DateTime KeywordsUpdateTime
        {
            get
            {
                return _keywordsUpdateTime;
            }
            set
            {
                _keywordsUpdateTime = value;
            }
        }

        public DateTime NegativeKeywordsUpdateTime
        {
            get
            {
                return _negativeKeywordsUpdateTime;
            }
            set
            {
                _negativeKeywordsUpdateTime = value;
            }
        }

        public DateTime CamNegativeKeywordsUpdateTime
        {
            get
            {
                return _camNegativeKeywordsUpdateTime;
            }
            set
            {
                _camNegativeKeywordsUpdateTime = value;
            }
        }

        public DateTime InputDate
        {
            get
            {
                return _inputDate;
            }
            set
            {
                _inputDate = value;
            }
        }

        public string InputUserID
        {
            get
            {
                return _inputUserID;
            }
            set
            {
                _inputUserID = value;
            }
        }

        public DateTime UpdateDate
        {
            get
            {
                return _updateDate;
            }
            set
            {
                _updateDate = value;
            }
        }

        public string UpdateUserID
        {
            get
            {
                return _updateUserID;
            }
            set
            {
                _updateUserID = value;
            }
        }

        /// <summary>
        /// Any check against this flag is a string comparison, so "1", " 1" and "true" are
        /// different values, and this property does not normalize them.
        /// </summary>
        public string IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                _isValid = value;
            }
        }

        /// <summary>
        /// 广告报告更新时间-SPCampaign
        /// </summary>
        public DateTime CampReportUpdateTime
        {
            get
            {
                return _campReportUpdateTime;
            }
            set
            {
                _campReportUpdateTime = value;
            }
        }

        /// <summary>
        /// 广告报告更新时间-SPGroup
        /// </summary>
        public DateTime GroupReportUpdateTime
        {
            get
            {
                return _groupReportUpdateTime;
            }
            set
            {
                _groupReportUpdateTime = value;
            }
        }

        /// <summary>
        /// 广告报告更新时间-SPProduct
        /// </summary>
        public DateTime ProductReportUpdateTime
        {
            get
            {
                return _productReportUpdateTime;
            }
            set
            {
                _productReportUpdateTime = value;
            }
        }

        /// <summary>
        /// 广告报告更新时间-SPKeyword
        /// </summary>
        public DateTime KeywordReportUpdateTime
        {
            get
            {
                return _keywordReportUpdateTime;
            }
            set
            {
                _keywordReportUpdateTime = value;
            }
        }

        /// <summary>
        /// 广告报告更新时间-SPSearchTerm
        /// </summary>
        public DateTime KdSearchTermReportUpdateTime
        {
            get
            {
                return _kdSearchTermReportUpdateTime;
            }
            set
            {
                _kdSearchTermReportUpdateTime = value;
            }
        }

        /// <summary>
        /// 广告报告更新时间-AdAdjustments
        /// </summary>
        public DateTime AdjustmentUpdateTime
        {
            get
            {
                return _adjustmentUpdateTime;
            }
            set
            {
                _adjustmentUpdateTime = value;
            }
        }

        /// <summary>
        /// 更新时间-ADAdjustmentsV2
        /// </summary>
        public DateTime AdjustmentUpdateTimeV2
        {
            // The compact accessor form behaves exactly like the longer properties above: it reads
            // and writes the field directly.
            get { return _adjustmentUpdateTimeV2; }
            set { _adjustmentUpdateTimeV2 = value; }
        }

        /// <summary>
        /// 预购商品数据更新时间
        /// </summary>
        public DateTime TargetsUpdateTime
        {
            get
            {
                return _targetsUpdateTime;
            }
            set
            {
                _targetsUpdateTime = value;
            }
        }

        /// <summary>
        /// 广告报告更新时间-targetsReport
        /// </summary>
        public DateTime TargetsReportUpdateTime
        {
            get
            {
                return _targetsReportUpdateTime;
            }
            set
            {
                _targetsReportUpdateTime = value;
            }
        }

        /// <summary>
        /// 广告报告更新时间-placement
        /// </summary>
        public DateTime PlacementReportUpdateTime
        {
            // The placement, SD and SB stamps from here on are the same kind of plain DateTime
            // slot, each reading as DateTime.MinValue until something assigns it.
            get { return _placementReportUpdateTime; }
            set { _placementReportUpdateTime = value; }
        }


        /// <summary>
        /// 广告报告更新时间-SDCampaign/PostID
        /// </summary>
        public DateTime CampSdReportUpdateTime
        {
            get { return _campSdReportUpdateTime; }
            set { _campSdReportUpdateTime = value; }
        }

        /// <summary>
        /// 广告报告更新时间-SDAdGroup
        /// </summary>
        public DateTime GroupSdReportUpdateTime
        {
            get { return _groupSdReportUpdateTime; }
            set { _groupSdReportUpdateTime = value; }
        }

        /// <summary>
        /// 广告报告更新时间-SDProduct
        /// </summary>
        public DateTime ProductSdReportUpdateTime
        {
            get { return _productSdReportUpdateTime; }
            set { _productSdReportUpdateTime = value; }
        }

        /// <summary>
        /// SB广告系列数据同步时间
        /// </summary>
        public DateTime CampaignsForSBUpdateTime
        {
            get { return _campaignsForSBUpdateTime; }
            set { _campaignsForSBUpdateTime = value; }
        }

        /// <summary>
        /// SB广告组数据同步时间
        /// </summary>
        public DateTime AdGroupsForSBUpdateTime
        {
            get { return _adGroupsForSBUpdateTime; }
            set { _adGroupsForSBUpdateTime = value; }
        }

        /// <summary>
        /// 关键词数据更新时间
        /// </summary>
        public DateTime KeywordsForSBUpdateTime
        {
            get { return _keywordsForSBUpdateTime; }
            set { _keywordsForSBUpdateTime = value; }
        }

        /// <summary>
        /// 否定关键词数据更新时间
        /// </summary>
        public DateTime NegativeKeywordsForSBUpdateTime
        {
            get { return _negativeKeywordsForSBUpdateTime; }
            set { _negativeKeywordsForSBUpdateTime = value; }
        }

        /// <summary>
        /// 广告系列否定关键词数据更新时间
        /// </summary>
        public DateTime CamNegativeKeywordsForSBUpdateTime
        {
            get { return _camNegativeKeywordsForSBUpdateTime; }
            set { _camNegativeKeywordsForSBUpdateTime = value; }
        }

        /// <summary>
        /// SB广告系列报告更新时间
        /// </summary>
        public DateTime CampReportForSBUpdateTime
        {
            get { return _campReportForSBUpdateTime; }
            set { _campReportForSBUpdateTime = value; }
        }

        /// <summary>
        /// SB广告组报告更新时间
        /// </summary>
        public DateTime GroupReportForSBUpdateTime
        {
            get { return _groupReportForSBUpdateTime; }
            set { _groupReportForSBUpdateTime = value; }
        }

        /// <summary>
        /// SB商品定向商品更新时间
        /// </summary>
        public DateTime ProductReportForSBUpdateTime
        {
            get { return _productReportForSBUpdateTime; }
            set { _productReportForSBUpdateTime = value; }
        }

        /// <summary>
        /// SB关键词报告更新时间
        /// </summary>
        public DateTime KeywordReportForSBUpdateTime
        {
            get { return _keywordReportForSBUpdateTime; }
            set { _keywordReportForSBUpdateTime = value; }
        }

        /// <summary>
        /// SB搜索词更新时间
        /// </summary>
        public DateTime KdSearchTermReportForSBUpdateTime
        {
            get { return _kdSearchTermReportForSBUpdateTime; }
            set { _kdSearchTermReportForSBUpdateTime = value; }
        }

        /// <summary>
        /// SB关键词/商品定向数据同步时间(关键字、商品定向使用统一的信息保留时间)
        /// </summary>
        public DateTime TargetsForSBUpdateTime
        {
            // One field serves both keywords and product targets, so writing it after syncing only
            // keywords also marks product targets as synced at that time.
            get { return _targetsForSBUpdateTime; }
            set { _targetsForSBUpdateTime = value; }
        }

        /// <summary>
        /// SB否定关键词/商品定向数据同步时间(否定关键词、商品定向使用统一的信息保留时间)
        /// </summary>
        public DateTime NegativeTargetsForSBUpdateTime
        {
            get { return _negativeTargetsForSBUpdateTime; }
            set { _negativeTargetsForSBUpdateTime = value; }
        }

        /// <summary>
        /// 同步广告组合数据时间
        /// </summary>
        public DateTime PortfolioUpdateTime
        {
            get { return _portfolioUpdateTime; }
            set { _portfolioUpdateTime = value; }
        }

        /// <summary>
        /// 同步SD商品定位数据时间
        /// </summary>
        public DateTime TargetsSDReportUpdateTime
        {
            get { return _targetsSDReportUpdateTime; }
            set { _targetsSDReportUpdateTime = value; }
        }

        /// <summary>
        /// 当前同步任务的开始时间
        /// </summary>
        public DateTime UpdateTimeTask
        {
            // UpdateTimeTask is just one more DateTime slot; nothing in this class sets it or
            // relates it to the stamps for each data kind.
            get { return _updateTimeTask; }
            set { _updateTimeTask = value; }
        }

        /// <summary>
        /// 广告报告更新时间-AsinsReportSD
        /// </summary>
        public DateTime AsinsReportSDUpdateTime
        {
            get { return _asinsReportSDUpdateTime; }
            set { _asinsReportSDUpdateTime = value; }
        }

        /// <summary>
        /// 广告API绑定信息
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string ServiceUrl
        {
            // SqlSugar's IsIgnore keeps ServiceUrl out of table mapping, so inserts and queries
            // neither write nor fill it. After a load it stays null until code assigns it.
            get
            {
                return _serviceUrl;
            }
            set
            {
                _serviceUrl = value;
            }
        }
    }
}
