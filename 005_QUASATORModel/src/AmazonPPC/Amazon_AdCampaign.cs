/*
 * Holds one advertising campaign as plain data: its identifiers, seller and profile, type,
 * targeting and state, budget and dates, bidding settings, creative and landing-page details, and
 * who entered or last changed it. Every property reads and writes its own private field with no
 * checks or conversion, so a caller reads back exactly what it assigned. Unset value-type members
 * keep their defaults: 0 for the numbers, false for the flags and DateTime.MinValue for the dates.
 * Unset strings stay null.
 */
using System;

namespace QUASATOR.Model.AmazonPPC
{
    /// <summary>
    /// Campaign
    /// </summary>
    public class Amazon_AdCampaign
    {

        /// <summary>
        /// Numeric row identity, 0 until assigned, kept apart from RecordID, which is the string
        /// identifier.
        /// </summary>
        private int _id;
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 唯一标识
        /// </summary>
        private string _recordID;
        /// <summary>
        /// String identifier of the campaign; an adjustment rule detail whose data source is a
        /// campaign points here through its AdRecordID, which its comment ties to this value.
        /// </summary>
        public string RecordID
        {
            get { return _recordID; }
            set { _recordID = value; }
        }

        /// <summary>
        /// 卖家帐户ID
        /// </summary>
        private string _sellerID;
        /// <summary>
        /// Seller account as text, the same form as SellerID in PageBaseReq and
        /// QueryCampaignResponse.
        /// </summary>
        public string SellerID
        {
            get { return _sellerID; }
            set { _sellerID = value; }
        }

        /// <summary>
        /// 广告概要文件ID
        /// </summary>
        private string _profileId;
        public string ProfileId
        {
            get { return _profileId; }
            set { _profileId = value; }
        }

        /// <summary>
        /// 活动ID
        /// </summary>
        private long _campaignId;
        /// <summary>
        /// Held as a long, while CampaignReq, BindCampaignReq and the query responses carry
        /// CampaignId as a string, so copying between them needs a parse or ToString.
        /// </summary>
        public long CampaignId
        {
            get { return _campaignId; }
            set { _campaignId = value; }
        }

        /// <summary>
        /// 活动名
        /// </summary>
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 活动类型
        /// </summary>
        private string _campaignType;
        /// <summary>
        /// Campaign type is free text here, whereas OperateCampaignReq uses CampaignTypeEnum; this
        /// class does no mapping between the two.
        /// </summary>
        public string CampaignType
        {
            get { return _campaignType; }
            set { _campaignType = value; }
        }

        /// <summary>
        /// 针对定位
        /// </summary>
        private string _targetingType;
        /// <summary>
        /// Stored as text although CampaignReq uses TargetingTypeEnum for the same setting.
        /// </summary>
        public string TargetingType
        {
            get { return _targetingType; }
            set { _targetingType = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        private string _state;
        /// <summary>
        /// No fixed set of values is enforced here; CampaignReq passes state as StatusEnum.
        /// </summary>
        public string State
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// 每日预算
        /// </summary>
        private decimal _dailyBudget= 0;
        /// <summary>
        /// Initialised to 0 and not nullable, so a campaign whose budget was never set reads as 0.
        /// CampaignReq.DailyBudget is a nullable decimal, so a null there must become some value
        /// before it lands here.
        /// </summary>
        public decimal DailyBudget
        {
            get { return _dailyBudget; }
            set { _dailyBudget = value; }
        }

        /// <summary>
        /// 开始日期
        /// </summary>
        private DateTime _startDate;
        /// <summary>
        /// An unset start date reads as DateTime.MinValue. CampaignReq and QueryCampaignResponse
        /// carry start and end dates as strings, so values are parsed or formatted when copied
        /// across.
        /// </summary>
        public DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        /// <summary>
        /// 截止时间
        /// </summary>
        private DateTime _endDate;
        /// <summary>
        /// Same as StartDate: an unassigned end date is DateTime.MinValue, which sorts before every
        /// real date, not null.
        /// </summary>
        public DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        /// <summary>
        /// 溢价竞价
        /// </summary>
        private bool _premiumBidAdjustment;
        /// <summary>
        /// Defaults to false, so premium bid adjustment reads as off unless set.
        /// </summary>
        public bool PremiumBidAdjustment
        {
            get { return _premiumBidAdjustment; }
            set { _premiumBidAdjustment = value; }
        }

        /// <summary>
        /// 创建日期
        /// </summary>
        private DateTime _creationDate;
        /// <summary>
        /// Creation and last-update times are DateTime values here, whereas TargetsExResponse
        /// receives such times as millisecond strings and formats them itself.
        /// </summary>
        public DateTime CreationDate
        {
            get { return _creationDate; }
            set { _creationDate = value; }
        }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        private DateTime _lastUpdatedDate;
        public DateTime LastUpdatedDate
        {
            get { return _lastUpdatedDate; }
            set { _lastUpdatedDate = value; }
        }

        /// <summary>
        /// 投放状态
        /// </summary>
        private string _servingStatus;
        public string ServingStatus
        {
            get { return _servingStatus; }
            set { _servingStatus = value; }
        }

        /// <summary>
        /// 输入时间
        /// </summary>
        private DateTime _inputDate;
        /// <summary>
        /// Input and update stamps are non-nullable in this class, so unset ones read as
        /// DateTime.MinValue; Amazon_AdKeywords makes InputDate nullable instead.
        /// </summary>
        public DateTime InputDate
        {
            get { return _inputDate; }
            set { _inputDate = value; }
        }

        /// <summary>
        /// 输入人
        /// </summary>
        private string _inputUserID;
        public string InputUserID
        {
            get { return _inputUserID; }
            set { _inputUserID = value; }
        }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        private DateTime _updateDate;
        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set { _updateDate = value; }
        }

        /// <summary>
        /// 最后修改人
        /// </summary>
        private string _updateUserID;
        public string UpdateUserID
        {
            get { return _updateUserID; }
            set { _updateUserID = value; }
        }

        /// <summary>
        /// 0正常，1已删除
        /// </summary>
        private string _isValid;
        /// <summary>
        /// Deletion flag kept as a string, so checks compare text such as "0" and "1";
        /// Amazon_AdEffectAdjustmentRules stores its IsValid as an int.
        /// </summary>
        public string IsValid
        {
            get { return _isValid; }
            set { _isValid = value; }
        }

        /// <summary>
        /// 竞价策略
        /// </summary>
        private string _strategy;
        /// <summary>
        /// Bid strategy as text; CampaignReq carries it as CampaignBidStrategyEnum.
        /// </summary>
        public string Strategy
        {
            get { return _strategy; }
            set { _strategy = value; }
        }

        /// <summary>
        /// 品牌ID
        /// </summary>
        private string _brandEntityId;
        public string BrandEntityId
        {
            get { return _brandEntityId; }
            set { _brandEntityId = value; }
        }

        /// <summary>
        /// 动态竞价
        /// </summary>
        private bool _bidOptimization=false;
        /// <summary>
        /// Starts false, so dynamic bidding reads as off unless set.
        /// </summary>
        public bool BidOptimization
        {
            get { return _bidOptimization; }
            set { _bidOptimization = value; }
        }

        /// <summary>
        /// 竞价乘数
        /// </summary>
        private decimal _bidMultiplier = 0;
        /// <summary>
        /// Starts at 0, so an unset multiplier looks the same as an explicit 0.
        /// </summary>
        public decimal BidMultiplier
        {
            get { return _bidMultiplier; }
            set { _bidMultiplier = value; }
        }

        /// <summary>
        /// 组合Id
        /// </summary>
        private long _portfolioId;
        /// <summary>
        /// Defaults to 0 when unassigned; BindCampaignReq and CampaignReq pass PortfolioId as a
        /// string.
        /// </summary>
        public long PortfolioId
        {
            get { return _portfolioId; }
            set { _portfolioId = value; }
        }

        /// <summary>
        /// 创意品牌名称.
        /// </summary>
        private string _creativebrandName;
        /// <summary>
        /// The Creative and LandingPage members flatten creative and landing-page settings into
        /// single fields, none of which is validated.
        /// </summary>
        public string CreativebrandName
        {
            get { return _creativebrandName; }
            set { _creativebrandName = value; }
        }

        /// <summary>
        /// 创意品牌标识资产Id.
        /// </summary>
        private string _creativebrandLogoAssetID;
        public string CreativebrandLogoAssetID
        {
            get { return _creativebrandLogoAssetID; }
            set { _creativebrandLogoAssetID = value; }
        }

        /// <summary>
        /// 创意品牌标识Url.
        /// </summary>
        private string _creativebrandLogoUrl;
        public string CreativebrandLogoUrl
        {
            get { return _creativebrandLogoUrl; }
            set { _creativebrandLogoUrl = value; }
        }

        /// <summary>
        /// 创意标题.
        /// </summary>
        private string _creativeheadline;
        public string Creativeheadline
        {
            get { return _creativeheadline; }
            set { _creativeheadline = value; }
        }

        /// <summary>
        /// ASINs联想到促销活动.
        /// </summary>
        private string _creativeasins;
        /// <summary>
        /// One string even though it stands for several ASINs; this class does not define how they
        /// are joined.
        /// </summary>
        public string Creativeasins
        {
            get { return _creativeasins; }
            set { _creativeasins = value; }
        }

        /// <summary>
        /// 设置为true以优化ASIN.
        /// 如果设置为false，则不会优化建议的创意中包含的产品.
        /// </summary>
        private bool _creativeshouldOptimizeAsins = false;
        public bool CreativeshouldOptimizeAsins
        {
            get { return _creativeshouldOptimizeAsins; }
            set { _creativeshouldOptimizeAsins = value; }
        }

        /// <summary>
        /// 可能的落地页类型值.
        /// </summary>
        private string _landingPagepageType;
        public string LandingPagepageType
        {
            get { return _landingPagepageType; }
            set { _landingPagepageType = value; }
        }

        /// <summary>
        /// 基于页面类型的一组Amazon标准识别号(ASIN)嵌入到落地页中.
        /// </summary>
        private string _landingPageasins;
        public string LandingPageasins
        {
            get { return _landingPageasins; }
            set { _landingPageasins = value; }
        }

        /// <summary>
        /// 可选用户定义的URL,用于创建落地页类型.
        /// </summary>
        private string _landingPageurl;
        public string LandingPageurl
        {
            get { return _landingPageurl; }
            set { _landingPageurl = value; }
        }

        /// <summary>
        /// This and the next four members, budget type, tactic, ad format, cost type and delivery
        /// profile, are plain strings that stay null until assigned.
        /// </summary>
        private string _budgetType;
        public string BudgetType
        {
            get { return _budgetType; }
            set { _budgetType = value; }
        }

        private string _tactic;
        public string Tactic
        {
            get { return _tactic; }
            set { _tactic = value; }
        }

        private string _adFormat;
        public string AdFormat
        {
            get { return _adFormat; }
            set { _adFormat = value; }
        }

        private string _costType;
        public string CostType
        {
            get { return _costType; }
            set { _costType = value; }
        }

        private string _deliveryProfile;
        public string DeliveryProfile
        {
            get { return _deliveryProfile; }
            set { _deliveryProfile = value; }
        }
    }
}
