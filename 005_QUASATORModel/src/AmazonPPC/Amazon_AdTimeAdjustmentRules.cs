using System;
using SqlSugar;

namespace QUASATOR.Model.AmazonPPC
{
    /// <summary>
    /// 广告时段调整规则(周期/自定义周期)-规则
    /// </summary>
    [SugarTable("Amazon_AdTimeAdjustmentRules")]
    public class Amazon_AdTimeAdjustmentRules
    {
        /// <summary>
        /// 唯一标识
        /// </summary>
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID { get; set; }

        /// <summary>
        /// 规则名
        /// </summary>
        [SugarColumn(ColumnName = "RulesName")]
        public string RulesName { get; set; }

        /// <summary>
        /// 规则类型 : CYCLE 周期性规则 CUSTOM 自定义周期性规则
        /// </summary>
        [SugarColumn(ColumnName = "RulesType")]
        public string RulesType { get; set; }


        /// <summary>
        /// 规则是否开启 ：1开启 0 暂停
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public int Status { get; set; }

        /// <summary>
        /// 1 删除 0 待删除
        /// </summary>
        [SugarColumn(ColumnName = "IsValid")]
        public int IsValid { get; set; }

        /// <summary>
        /// 规则类型周期性规则为周期（WEEK/月 默认1月）自定义周期性规则为自选周期如（2024-03-28至 2024-03-28）
        /// </summary>
        [SugarColumn(ColumnName = "TimePeriod")]
        public string TimePeriod { get; set; }

        /// <summary>
        /// 调整类型
        /// High：高 Normal：正常  Low ：低 None:无调整
        /// </summary>
        [SugarColumn(ColumnName = "Action")]
        public string Action { get; set; }

        /// <summary>
        /// 规则时区
        /// </summary>
        [SugarColumn(ColumnName = "TimeZone")]
        public int? TimeZone { get; set; }

        /// <summary>
        /// 周期设置(WEEK/月 默认1月)
        /// </summary>
        [SugarColumn(ColumnName = "TimeFrequency")]
        public string TimeFrequency { get; set; }

        /// <summary>
        /// ProfileId
        /// </summary>
        [SugarColumn(ColumnName = "ProfileId")]
        public string ProfileId { get; set; }

        /// <summary>
        /// 国家
        /// </summary>
        [SugarColumn(ColumnName = "Country")]
        public string Country { get; set; }

        /// <summary>
        /// 录入时间
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime InputDate { get; set; }

        /// <summary>
        /// 录入人
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }

        /// <summary>
        /// 最后操作时间
        /// </summary>
        [SugarColumn(ColumnName = "LastTime")]
        public DateTime? LastTime { get; set; }

        /// <summary>
        /// 最后操作人
        /// </summary>
        [SugarColumn(ColumnName = "LastUserID")]
        public string LastUserID { get; set; }
    }
}
