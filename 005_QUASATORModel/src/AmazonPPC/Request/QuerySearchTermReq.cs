/*
 * Paged search-term query. Unlike the campaign, group, placement and targets requests, it defaults
 * StatisticsTimeType to Last30Days. reportFieldScreens holds any number of field comparisons, and
 * columnMatchTypeEnum defaults to SearchTermExact, its zero member.
 */
using QUASATOR.Model.Enum.AmazonPPC;
using System.Collections.Generic;

namespace QUASATOR.Model.AmazonPPC.Request
{
    public class QuerySearchTermReq: AdvertPageBaseReq
    {
        /// <summary>
        /// 统计时间类型
        /// </summary>
        public StatisticsTimeTypeEnum StatisticsTimeType { get; set; } = StatisticsTimeTypeEnum.Last30Days;
        /// <summary>
        /// 统计开始时间
        /// </summary>
        public string StartStatisticsTime { get; set; }
        /// <summary>
        /// 统计结束时间
        /// </summary>
        public string EndStatisticsTime { get; set; }
        /// <summary>
        /// 索引类型
        /// </summary>
        public TargetingTypeEnum TargetingType { get; set; }
        public List<ReportFieldScreen> reportFieldScreens { get; set; }
        public bool IsShowCoAs { get; set; }
        public ColumnMatchTypeEnum columnMatchTypeEnum { get; set; }
    }
}
