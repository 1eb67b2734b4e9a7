using System;
using SqlSugar;

namespace QUASATOR.Model
{
	///<summary>
	///速卖通账号
	///</summary>
	[SugarTable("AliExpress_Account")]
	public partial class AliexpressAccount
	{
		   /// <summary>
		   /// Empty constructor that SqlSugar uses for materialisation. ID is an identity key
		   /// assigned by the database. RecordID is a separate, optional Guid. IsValid is stored as
		   /// a string, not a flag, so checks compare text values. By contrast, IsAutoDisplay is a
		   /// nullable bool whose database default is 0, so null should be read as disabled. The
		   /// token fields and the matching LastUpdate and TimeOut columns are separate columns.
		   /// Whatever refreshes a token should write the token and its timestamps together so they
		   /// stay consistent.
		   /// </summary>
		   public AliexpressAccount(){


		   }
		   /// <summary>
		   /// Desc:主索引
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
		   public int ID {get;set;}

		   /// <summary>
		   /// Desc:
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="RecordID")]
		   public Guid? RecordID {get;set;}

		   /// <summary>
		   /// Desc:卖家ID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="SellerID")]
		   public string SellerID {get;set;}

		   /// <summary>
		   /// Desc:OwnerMemberId
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="OwnerMemberId")]
		   public string OwnerMemberId {get;set;}

		   /// <summary>
		   /// Desc:OwnerMemberSeq
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="OwnerMemberSeq")]
		   public string OwnerMemberSeq {get;set;}

		   /// <summary>
		   /// Desc:AppKey
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="AppKey")]
		   public string AppKey {get;set;}

		   /// <summary>
		   /// Desc:SecretKey
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="SecretKey")]
		   public string SecretKey {get;set;}

		   /// <summary>
		   /// Desc:RefreshToken
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="RefreshToken")]
		   public string RefreshToken {get;set;}

		   /// <summary>
		   /// Desc:最后更新refreshToken时间
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="LastUpdateRefreshTokenTime")]
		   public DateTime? LastUpdateRefreshTokenTime {get;set;}

		   /// <summary>
		   /// Desc:refreshtoken失效日期
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="RefreshTokenTimeOut")]
		   public DateTime? RefreshTokenTimeOut {get;set;}

		   /// <summary>
		   /// Desc:AccessToken
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="AccessToken")]
		   public string AccessToken {get;set;}

		   /// <summary>
		   /// Desc:最后更新AccessToken时间时间
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="LastUpdateAccessTokenTime")]
		   public DateTime? LastUpdateAccessTokenTime {get;set;}

		   /// <summary>
		   /// Desc:订单下载更新最后更新时间
		   /// Default:getdate()
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="OrderUpdateTime")]
		   public DateTime? OrderUpdateTime {get;set;}

		   /// <summary>
		   /// Desc:输入人
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="InputUser")]
		   public string InputUser {get;set;}

		   /// <summary>
		   /// Desc:输入日期
		   /// Default:getdate()
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="InputDate")]
		   public DateTime? InputDate {get;set;}

		   /// <summary>
		   /// Desc:修改人
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="Updater")]
		   public string Updater {get;set;}

		   /// <summary>
		   /// Desc:修改时间
		   /// Default:getdate()
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="UpdateTime")]
		   public DateTime? UpdateTime {get;set;}

		   /// <summary>
		   /// Desc:操作程序员
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="OpreationUser")]
		   public string OpreationUser {get;set;}

		   /// <summary>
		   /// Desc:账号是否有效
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="IsValid")]
		   public string IsValid {get;set;}

		   /// <summary>
		   /// Desc:广告自动刊登功能是否启用
		   /// Default:0
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="IsAutoDisplay")]
		   public bool? IsAutoDisplay {get;set;}

	}
}
