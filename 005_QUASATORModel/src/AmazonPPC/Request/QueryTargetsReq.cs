/*
 * Paged target query with status and statistics-window filters, plus a list of ReportFieldScreen
 * filters that each compare one report field with a value.
 */
using System.Collections.Generic;
using System.Runtime.ConstrainedExecution;
using QUASATOR.Model.Enum.AmazonPPC;

namespace QUASATOR.Model.AmazonPPC.Request
{
    public class QueryTargetsReq:AdvertPageBaseReq
    {
        /// <summary>
        /// 状态
        /// </summary>
        public StatusEnum Status { get; set; }
        /// <summary>
        /// 统计时间类型
        /// </summary>
        public StatisticsTimeTypeEnum StatisticsTimeType { get; set; }
        /// <summary>
        /// 统计开始时间
        /// </summary>
        public string StartStatisticsTime { get; set; }
        /// <summary>
        /// 统计结束时间
        /// </summary>
        public string EndStatisticsTime { get; set; }
        public List<ReportFieldScreen> reportFieldScreens { get; set; }
        public bool IsShowCoAs { get; set; }
    }
    /// <summary>
    /// One filter: CompareField picks the metric, Compare picks the operator, and CompareValue
    /// holds the string operand. Both enums default to None, which is zero.
    /// </summary>
    public class ReportFieldScreen
    {
        public CompareFieldEnum CompareField { get; set; }
        public CompareEnum Compare { get; set; }
        public string CompareValue { get; set; }
    }
}
