using System;
using SqlSugar;

namespace QUASATOR.Model.AmazonPPC
{
    /// <summary>
    /// 广告时段调整规则(周期/自定义周期)-时段调整详情
    /// </summary>
    [SugarTable("Amazon_AdTimeAdjustmentRulesDetail")]
    public class Amazon_AdTimeAdjustmentRulesDetail
    {
        /// <summary>
        /// 唯一标识
        /// </summary>
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID { get; set; }

        /// <summary>
        /// 规则Id
        /// </summary>
        [SugarColumn(ColumnName = "PRecordID")]
        public string PRecordID { get; set; }

        /// <summary>
        /// 站点开始时间
        /// </summary>
        [SugarColumn(ColumnName = "StartSiteTime")]
        public TimeSpan StartSiteTime { get; set; }

        /// <summary>
        /// 站点结束时间
        /// </summary>
        [SugarColumn(ColumnName = "EndSiteTime")]
        public TimeSpan EndSiteTime { get; set; }
        /// <summary>
        /// 开始时间调整周期:curr 当前 diff调整
        /// </summary>
        [SugarColumn(ColumnName = "StartAction")]
        public string StartAction { get; set; }

        /// <summary>
        /// 结束时间调整周期
        /// </summary>
        [SugarColumn(ColumnName = "EndAction")]
        public string EndAction { get; set; }
        /// <summary>
        /// 店铺当地开始时间
        /// </summary>
        [SugarColumn(ColumnName = "LocalStartTime")]
        public TimeSpan? LocalStartTime { get; set; }
        /// <summary>
        /// 店铺当地结束时间
        /// </summary>
        [SugarColumn(ColumnName = "LocalEndTime")]
        public TimeSpan? LocalEndTime { get; set; }
        /// <summary>
        /// 数值规则：1：百分比(默认：GROSS_TIME_ON_SITE行) 2：数值（默认：time_on_site行）
        /// </summary>
        [SugarColumn(ColumnName = "NumType")]
        public int? NumType { get; set; }
        /// <summary>
        /// 初始值
        /// </summary>
        [SugarColumn(ColumnName = "StartNum")]
        public decimal? StartNum { get; set; }

        /// <summary>
        /// 结束值
        /// </summary>
        [SugarColumn(ColumnName = "EndNum")]
        public decimal? EndNum { get; set; }


        /// <summary>
        /// 录入日期
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime InputDate { get; set; }

        /// <summary>
        /// 录入人
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }

        /// <summary>
        /// 最后编辑时间
        /// </summary>
        [SugarColumn(ColumnName = "LastTime")]
        public DateTime? LastTime { get; set; }
        /// <summary>
        /// 最后编辑人
        /// </summary>
        [SugarColumn(ColumnName = "LastUserID")]
        public string LastUserID { get; set; }

        /// <summary>
        /// 最后执行时间
        /// </summary>
        [SugarColumn(ColumnName = "LastExecTime")]
        public DateTime? LastExecTime { get; set; }

        /// <summary>
        /// 0：无效 1:有效
        /// </summary>
        [SugarColumn(ColumnName = "IsValid")]
        public int? IsValid { get; set; }

    }
}
