using System;
using System.ComponentModel.DataAnnotations;
using SqlSugar;
namespace QUASATOR.Model
{
	/// <summary>
	/// PackageGenerateCode
	///</summary>
	[SugarTable("PackageGenerateCode")]
	public class PackageGenerateCode
	{
		/// <summary>
		/// Keeps one label number range per TypeID, which is the primary key.
		/// </summary>
		public PackageGenerateCode(){


		}
		/// <summary>
		/// Desc:标签通道代码
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="TypeID",IsPrimaryKey=true)]
		public string TypeID {get;set;}

		/// <summary>
		/// Desc:当前号
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="CurNum")]
		public long? CurNum {get;set;}

		/// <summary>
		/// Desc:开始号
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="StartNum")]
		public long? StartNum {get;set;}

		/// <summary>
		/// Desc:最大号
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="MaxNum")]
		public long? MaxNum {get;set;}

		/// <summary>
		/// Desc:备注
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="Memo")]
		public string Memo {get;set;}

		/// <summary>
		/// Desc:注册时间
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="RegDate")]
		public DateTime? RegDate {get;set;}

		/// <summary>
		/// Desc:商家标签代码前缀
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="CompanyPrefix")]
		public string CompanyPrefix {get;set;}

  }
}
