using System;
using SqlSugar;

namespace QUASATOR.Model
{
	[SugarTable("Ali1688_Account_User")]
	public partial class Ali1688AccountUser
	{
		   /// <summary>
		   /// Empty constructor that SqlSugar uses for materialisation. Each row links a SellerId
		   /// to a UserId, and the key is an identity column.
		   /// </summary>
		   public Ali1688AccountUser(){


		   }
		   /// <summary>
		   /// Desc:
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
		   public int ID {get;set;}

		   /// <summary>
		   /// Desc:SellerID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="sellerId")]
		   public string SellerId {get;set;}

		   /// <summary>
		   /// Desc:userid
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="userId")]
		   public string UserId {get;set;}

	}
}
