using SqlSugar;
using System;

namespace QUASATOR.Model.AmazonPPC
{
	/// <summary>
	/// Links one adjustment rule (PRecordId) to one ad object (AdRecordID); the source table is
	/// chosen by AdSourceID.
	/// </summary>
	[SugarTable("Amazon_AdAdjustmentRulesDetail")]
	public class Amazon_AdAdjustmentRulesDetail
	{
		/// <summary>
		/// Empty constructor kept for SqlSugar and object initializers.
		/// </summary>
		public Amazon_AdAdjustmentRulesDetail(){}

		/// <summary>
		/// ID
		/// </summary>
		[SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
		public int ID{get;set;}

		/// <summary>
		/// 唯一标识
		/// </summary>
		[SugarColumn(ColumnName = "RecordID")]
		public string RecordID{get;set;}

		/// <summary>
		/// 调整规则id
		/// </summary>
		[SugarColumn(ColumnName = "PRecordId")]
		public string PRecordId{get;set;}

		/// <summary>
		/// 数据id
		/// compaign的话就是campaign表的RecordId
		/// </summary>
		[SugarColumn(ColumnName = "AdRecordID")]
		public string AdRecordID{get;set;}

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
		/// 数据源
		/// 1,campaign
		/// 2,keywords
		/// 3,Targets
		/// </summary>
		[SugarColumn(ColumnName = "AdSourceID")]
		public long AdSourceID{get;set;}

		/// <summary>
		/// 配置文件id
		/// </summary>
		[SugarColumn(ColumnName = "ProfileId")]
		public string ProfileId{get;set;}

		/// <summary>
		/// 0正常，1已删除
		/// </summary>
		[SugarColumn(ColumnName = "IsValid")]
		public string IsValid{get;set;}

		/// <summary>
		/// 数据类型
		/// M手动,A自动
		/// </summary>
		[SugarColumn(ColumnName = "DataType")]
		public string DataType{get;set;}

        /// <summary>
        /// Has no SugarColumn attribute, so SqlSugar maps it to a column named Name by default.
        /// </summary>
        public string Name { get; set; }
    }
}
