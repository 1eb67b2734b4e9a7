using System;
using System.ComponentModel.DataAnnotations;
using SqlSugar;
namespace QUASATOR.Model
{
	/// <summary>
	/// OrderExportConfig
	///</summary>
	[SugarTable("OrderExportConfig")]
	public class OrderExportConfig
	{
		/// <summary>
		/// Maps a source column to a target column name for one carrier's export.
		/// </summary>
		public OrderExportConfig(){


		}
		/// <summary>
		/// Desc:
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="ID",IsIdentity=true)]
		public int ID {get;set;}

		/// <summary>
		/// Desc:物流方式名称
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="CarrierName")]
		public string CarrierName {get;set;}

		/// <summary>
		/// Desc:源栏位名称
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="SourceColumnName")]
		public string SourceColumnName {get;set;}

		/// <summary>
		/// Desc:目标栏位名称
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="TargetColumnName")]
		public string TargetColumnName {get;set;}

  }
}
