using System;
using System.ComponentModel.DataAnnotations;
using SqlSugar;
namespace QUASATOR.Model
{
	/// <summary>
	/// Package
	///</summary>
	[SugarTable("Package")]
	public class Package
	{
		/// <summary>
		/// Lists the parcel types offered by each carrier.
		/// </summary>
		public Package(){


		}
		/// <summary>
		/// Desc:自增ID
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="ID",IsIdentity=true)]
		public int ID {get;set;}

		/// <summary>
		/// Desc:物流方式编号
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="CarrierCode")]
		public string CarrierCode {get;set;}

		/// <summary>
		/// Desc:包裹类型编码
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="PackageCode")]
		public string PackageCode {get;set;}

		/// <summary>
		/// Desc:包裹类型名称
		/// Default:
		/// Nullable:True
		/// </summary>           
		[SugarColumn(ColumnName="PackageName")]
		public string PackageName {get;set;}

		/// <summary>
		/// Desc:是否为国内包裹
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="Domestic")]
		public bool Domestic {get;set;}

		/// <summary>
		/// Desc:是否为国际包裹
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="international")]
		public bool International {get;set;}

  }
}
