/*
 * Holds one keyword or targeting row: its IDs, keyword text, match type, bid, state, dates, a
 * manual-bid flag and classification fields. Every property passes straight through to its private
 * field with no checks. Unlike Amazon_AdCampaign, the ID is a long and several values are
 * nullable, so an absent ad group, bid, creation, last-update or input date reads as null rather
 * than as a default.
 */
using System;

namespace QUASATOR.Model.AmazonPPC
{
    public class Amazon_AdKeywords
    {
        /// <summary>
        /// Numeric row ID as a long, where Amazon_AdCampaign uses an int.
        /// </summary>
        private long _id;
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 唯一标识
        /// </summary>
        private string _recordID;
        public string RecordID
        {
            get { return _recordID; }
            set { _recordID = value; }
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
        /// 关键字Id
        /// </summary>
        private long _keywordId;
        /// <summary>
        /// Keyword and campaign IDs are non-nullable longs that read 0 until assigned, while
        /// AdGroupId is nullable.
        /// </summary>
        public long KeywordId
        {
            get { return _keywordId; }
            set { _keywordId = value; }
        }

        /// <summary>
        /// 活动ID
        /// </summary>
        private long _campaignId;
        public long CampaignId
        {
            get { return _campaignId; }
            set { _campaignId = value; }
        }

        /// <summary>
        /// 广告组Id
        /// </summary>
        private long? _adGroupId;
        /// <summary>
        /// Nullable, so a row can exist with no ad group; TargetsExResponse keeps adGroupId
        /// nullable too.
        /// </summary>
        public long? AdGroupId
        {
            get { return _adGroupId; }
            set { _adGroupId = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        private string _state;
        public string State
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// 关键字
        /// </summary>
        private string _keywordText;
        public string KeywordText
        {
            get { return _keywordText; }
            set { _keywordText = value; }
        }

        /// <summary>
        /// 匹配类型
        /// </summary>
        private string _matchType;
        public string MatchType
        {
            get { return _matchType; }
            set { _matchType = value; }
        }

        /// <summary>
        /// 竞价
        /// </summary>
        private decimal? _bid;
        /// <summary>
        /// Null means no bid was recorded, which stays distinct from a bid of 0;
        /// TargetsExResponse.bid has the same decimal? shape.
        /// </summary>
        public decimal? Bid
        {
            get { return _bid; }
            set { _bid = value; }
        }

        /// <summary>
        /// 创建日期
        /// </summary>
        private DateTime?  _creationDate;
        public DateTime? CreationDate
        {
            get { return _creationDate; }
            set { _creationDate = value; }
        }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        private DateTime? _lastUpdatedDate;
        public DateTime? LastUpdatedDate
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
        private DateTime? _inputDate;
        public DateTime? InputDate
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
        /// <summary>
        /// The only non-nullable date in this class, so an unset update time reads as
        /// DateTime.MinValue instead of null.
        /// </summary>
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
        /// Deletion flag as text, compared as a string, matching IsValid on Amazon_AdCampaign.
        /// </summary>
        public string IsValid
        {
            get { return _isValid; }
            set { _isValid = value; }
        }

        /// <summary>
        /// 是否人为修改过竞价
        /// </summary>
        private bool? _isManuelChangeBid;
        /// <summary>
        /// Three states: true, false, or null when it was never recorded.
        /// </summary>
        public bool? IsManuelChangeBid
        {
            get { return _isManuelChangeBid; }
            set { _isManuelChangeBid = value; }
        }

        /// <summary>
        /// 关键字类型 词 ASIN
        /// </summary>
        private string _keyType;
        /// <summary>
        /// Text label; KeyType also appears as a string on QueryTargetsResponse and
        /// QuerySearchTermResponse.
        /// </summary>
        public string KeyType
        {
            get { return _keyType; }
            set { _keyType = value; }
        }
        /// <summary>
        /// Backing field for ExpressionType; its summary sits on the property below.
        /// </summary>
        private string _expressionType;
        /// <summary>
        /// 投放类型
        /// </summary>
        public string ExpressionType
        {
            get { return _expressionType; }
            set { _expressionType = value; }
        }

        /// <summary>
        /// 推荐类型
        /// </summary>
        private string _adtype;
        public string Adtype
        {
            get { return _adtype; }
            set { _adtype = value; }
        }

        /// <summary>
        /// Plain string, null until set.
        /// </summary>
        private string _ptType;
        public string PtType
        {
            get { return _ptType; }
            set { _ptType = value; }
        }
    }
}
