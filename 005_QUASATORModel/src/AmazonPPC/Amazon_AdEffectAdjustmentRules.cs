using SqlSugar;
using System;

namespace QUASATOR.Model.AmazonPPC
{
	/// <summary>
	/// Rule header keyed by the string RecordID, which detail rows reference through PRecordId.
	/// </summary>
	[SugarTable("Amazon_AdEffectAdjustmentRules")]
	public class Amazon_AdEffectAdjustmentRules
	{
		/// <summary>
		/// Parameterless constructor for SqlSugar materialization.
		/// </summary>
		public Amazon_AdEffectAdjustmentRules(){}

		/// <summary>
		/// ID
		/// </summary>
		[SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
		public string RecordID{get;set;}

		/// <summary>
		/// 配置文件id
		/// </summary>
		[SugarColumn(ColumnName = "ProfileId")]
		public string ProfileId{get;set;}

		/// <summary>
		/// 规则名
		/// </summary>
		[SugarColumn(ColumnName = "RulesName")]
		public string RulesName{get;set;}

		/// <summary>
		/// 规则类型
		/// 1.预算包
		/// 2.竞价
		/// 3.其他
		/// 4.竞价梯度
		/// </summary>
		[SugarColumn(ColumnName = "RulesType")]
		public string RulesType{get;set;}

		/// <summary>
		/// 规则状态
		/// 1运行
		/// 2暂停
		/// </summary>
		[SugarColumn(ColumnName = "Status")]
		public int Status{get;set;}

		/// <summary>
		/// 0正常，1已删除
		/// </summary>
		[SugarColumn(ColumnName = "IsValid")]
		public int IsValid{get;set;}

		/// <summary>
		/// 行为
		/// 上涨 R
		/// 下降D
		/// 暂停C
		/// ...更多策略查看后台
		/// </summary>
		[SugarColumn(ColumnName = "Action")]
		public string Action{get;set;}

		/// <summary>
		/// 数值类型
		/// 金额A
		/// 百分比P
		/// </summary>
		[SugarColumn(ColumnName = "NumType")]
		public int? NumType{get;set;}

		/// <summary>
		/// 调整上限
		/// </summary>
		[SugarColumn(ColumnName = "MaxNum")]
		public decimal? MaxNum{get;set;}

		/// <summary>
		/// 调整下限
		/// </summary>
		[SugarColumn(ColumnName = "MinNum")]
		public decimal? MinNum{get;set;}

		/// <summary>
		/// 调整值
		/// </summary>
		[SugarColumn(ColumnName = "ActionNum")]
		public decimal? ActionNum{get;set;}

		/// <summary>
		/// 统计周期（days）
		/// </summary>
		[SugarColumn(ColumnName = "StatisticsPeriod")]
		public int StatisticsPeriod{get;set;}

		/// <summary>
		/// 统计方式
		/// 是否达标 D
		/// ，范围S
		/// ，累计C
		/// </summary>
		[SugarColumn(ColumnName = "StatisticsType")]
		public string StatisticsType{get;set;}

		/// <summary>
		/// 输入时间
		/// </summary>
		[SugarColumn(ColumnName = "InputDate")]
		public DateTime? InputDate{get;set;}

		/// <summary>
		/// 输入人
		/// </summary>
		[SugarColumn(ColumnName = "InputUserID")]
		public string InputUserID{get;set;}

		/// <summary>
		/// 最后修改时间
		/// </summary>
		[SugarColumn(ColumnName = "LastTime")]
		public DateTime? LastTime{get;set;}

		/// <summary>
		/// 最后修改人
		/// </summary>
		[SugarColumn(ColumnName = "LastUserID")]
		public string LastUserID{get;set;}
	}
}
