using System;
using System.ComponentModel.DataAnnotations;
using SqlSugar;
namespace QUASATOR.Model
{
	/// <summary>
	/// OrderidsTemp
	///</summary>
	[SugarTable("OrderIDs_temp")]
	public class OrderidsTemp
	{
		/// <summary>
		/// Holds only platform order IDs. OrderID is the primary key, so inserting the same ID
		/// twice fails.
		/// </summary>
		public OrderidsTemp(){


		}
		/// <summary>
		/// Desc:平台订单号
		/// Default:
		/// Nullable:False
		/// </summary>           
		[SugarColumn(ColumnName="OrderID",IsPrimaryKey=true)]
		public string OrderID {get;set;}

  }
}
