/*
 * Carries one product target: its IDs, state, keyword text, expression lists, bid and serving
 * status. The two date properties accept creation and last-update times as epoch-millisecond
 * strings and at once replace them with formatted date text. Readers get that formatted form, or
 * the raw value when it was null or empty.
 */
using QUASATOR.Model.AmazonPPC.APIEntity.Request;
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.AmazonPPC.Response
{
    /// <summary>
    /// 商品竞价[扩] 出参
    /// </summary>
    public class TargetsExResponse
    {
        /// <summary>
        /// 目标ID
        /// </summary>
        public long? targetId { get; set; }

        /// <summary>
        /// 付费活动期的唯一标识符。商品标识符可以是产品营销集团对象，也可以是与目标相关联的广告组对象。
        /// </summary>
        public long campaignId { get; set; }

        /// <summary>
        /// 付费活动期的唯一标识符。商品标识符可以是产品营销集团对象，也可以是与目标相关联的广告组对象。
        /// </summary>
        public long? adGroupId { get; set; }

        /// <summary>
        /// 状态.假的 enabled passed paused pending approval pending review BLOCK
        /// </summary>
        public string state { get; set; }

        /// <summary>
        /// 关键词
        /// </summary>
        public string keywordText { get; set; }

        /// <summary>
        /// 投放类型
        /// </summary>
        public string expressionType { get; set; }


        /// <summary>
        /// 关键词设置投放类型为商品分类类型时返回的投放分类列表
        /// </summary>
        public List<TargetsExpression>  resolvedExpression { get; set; }

        /// <summary>
        /// 投放类型 设置为三种可匹配时返回的投放类型
        /// </summary>
        public List<TargetsExpression> expression 
        { set; get; }


        /// <summary>
        /// 关键词竞价价格,可精确到分位
        /// </summary>
        public decimal? bid { get; set; }


        

        /// <summary>
        /// 唯一字符串，其中包含广告对象的创建时间（以自1970年1月1日以来的纪元时间毫秒为单位）
        /// </summary>
        private string _creationDate ;
        public string creationDate
        {
            set
            {
                // Store the raw value first, so null or empty input is kept unchanged and skips
                // conversion.
                _creationDate = value;
                if (!string.IsNullOrEmpty(value))
                {
                    // The epoch base is set at 08:00, so the result is rendered eight hours ahead
                    // of UTC.
                    DateTime startTime = DateTime.Parse("1970-01-01 08:00:00");
                    // Appending four zeros turns milliseconds into ticks, since 1 ms is 10,000
                    // ticks: "1000" becomes 10,000,000 ticks, one second, giving "1970-01-01
                    // 08:00:01". Input must be digits only, or long.Parse throws FormatException;
                    // too many digits throws OverflowException.
                    startTime=startTime.AddTicks(long.Parse(value+"0000"));
                    _creationDate = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
            get
            {
                // Returns the formatted text, not the milliseconds that were assigned.
                return _creationDate;
            }
        }

        /// <summary>
        /// 唯一字符串，其中包含上次修改广告对象的时间（以自1970年1月1日以来的纪元时间毫秒为单位）。
        /// </summary>
        private string _lastUpdatedDate;
        public string lastUpdatedDate
        {
            set
            {
                // Same conversion as creationDate: null or empty stays as given, and anything else
                // must be a millisecond count.
                _lastUpdatedDate = value;
                if (!string.IsNullOrEmpty(value))
                {
                    DateTime startTime = DateTime.Parse("1970-01-01 08:00:00");
                    startTime = startTime.AddTicks(long.Parse(value + "0000"));
                    _lastUpdatedDate = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
            get
            {
                return _lastUpdatedDate;
            }
        }

        /// <summary>
        /// 投放状态.假的.TARGETING_CLAUSE_STATUS_UNSPECIFIED：未定义。 
        /// LIVE：广告正在投放中。 
        /// STOP_SERVING：广告已被暂停或存档。 
        /// END_SERVING：广告的推广日期已过。 
        /// SERVING_PREVIEW：广告的开始日期处于未来，但状态有效。 
        /// USER_SERVING_PREVIEW：广告的开始日期处于未来，用户状态无效，但eligibiltyStatus有效。 
        /// OUT_OF_BUDGET：因预算自动暂停而无法投放。 
        /// NOT_DELIVERING_CATEGORY_IN_RETURNLESS_VIOLATION：广告未投放，因为通配符类目尚未允许该广告。 该广告将在注册过程结束后开始投放。 
        /// NOT_DELIVERING_TARGETING_IN_RETURNLESS_VIOLATION：广告未投放，因为该目标尚未允许该广告。 该广告将在注册过程结束后开始投放。 
        /// </summary>
        public string servingStatus { get; set; }

    }
}
