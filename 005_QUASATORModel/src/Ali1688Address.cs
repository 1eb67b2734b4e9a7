using System;
using SqlSugar;

namespace QUASATOR.Model
{
	///<summary>
	///1688地址库
	///</summary>
	[SugarTable("Ali1688Address")]
	public partial class Ali1688Address
	{
		   /// <summary>
		   /// Empty constructor that SqlSugar uses for materialisation. The key is composite: both
		   /// Id and Sellerid are marked IsPrimaryKey. Updates and deletes by entity must therefore
		   /// have both set. The same Id may also appear under different sellers. IsDefault is
		   /// nullable, so null needs to be treated as not default.
		   /// </summary>
		   public Ali1688Address(){


		   }
		   /// <summary>
		   /// Desc:id
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="id",IsPrimaryKey=true)]
		   public long Id {get;set;}

		   /// <summary>
		   /// Desc:姓名
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="fullName")]
		   public string FullName {get;set;}

		   /// <summary>
		   /// Desc:地址
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="address")]
		   public string Address {get;set;}

		   /// <summary>
		   /// Desc:邮编
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="post")]
		   public string Post {get;set;}

		   /// <summary>
		   /// Desc:手机
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="mobilePhone")]
		   public string MobilePhone {get;set;}

		   /// <summary>
		   /// Desc:省市区编码
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="addressCode")]
		   public string AddressCode {get;set;}

		   /// <summary>
		   /// Desc:省市区文本
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="addressCodeText")]
		   public string AddressCodeText {get;set;}

		   /// <summary>
		   /// Desc:是否默认
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="isDefault")]
		   public bool? IsDefault {get;set;}

		   /// <summary>
		   /// Desc:系统店铺帐号
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="sellerid",IsPrimaryKey=true)]
		   public string Sellerid {get;set;}

		   /// <summary>
		   /// Desc:添加人
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="adduser")]
		   public string Adduser {get;set;}

		   /// <summary>
		   /// Desc:添加日期
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="adddate")]
		   public DateTime? Adddate {get;set;}

		   /// <summary>
		   /// Desc:街道
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="townName")]
		   public string TownName {get;set;}

	}
}
