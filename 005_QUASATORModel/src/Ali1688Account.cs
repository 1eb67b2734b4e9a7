using System;
using SqlSugar;

namespace QUASATOR.Model
{
	///<summary>
	///1688授权
	///</summary>
	[SugarTable("Ali1688_Account")]
	public partial class Ali1688Account
	{
		   /// <summary>
		   /// Empty constructor that SqlSugar uses for materialisation. ID is marked as an identity
		   /// but not as the primary key. SqlSugar therefore has no key on this entity, and updates
		   /// or deletes by entity need an explicit where condition. ExpiresIn and
		   /// RefreshTokenTimeout keep the token response values as strings. The typed DateTime?
		   /// columns AccessTokenExpirestime and RefreshTokenExpirestime are what expiry checks can
		   /// compare against directly. Isvalid is a nullable int whose database default is 0. A
		   /// null value, or a row inserted without it, should be read as not valid.
		   /// </summary>
		   public Ali1688Account(){


		   }
		   /// <summary>
		   /// Desc:
		   /// Default:
		   /// Nullable:False
		   /// </summary>           
		   [SugarColumn(ColumnName="ID",IsIdentity=true)]
		   public int ID {get;set;}

		   /// <summary>
		   /// Desc:卖家编号
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="sellerId")]
		   public string SellerId {get;set;}

		   /// <summary>
		   /// Desc:1688Id
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="aliId")]
		   public string AliId {get;set;}

		   /// <summary>
		   /// Desc:登录账号
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="resource_owner")]
		   public string ResourceOwner {get;set;}

		   /// <summary>
		   /// Desc:登录账号ID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="memberId")]
		   public string MemberId {get;set;}

		   /// <summary>
		   /// Desc:getAccessToken返回数据
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="expires_in")]
		   public string ExpiresIn {get;set;}

		   /// <summary>
		   /// Desc:getAccessToken返回数据
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="refresh_token")]
		   public string RefreshToken {get;set;}

		   /// <summary>
		   /// Desc:getAccessToken返回数据
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="refresh_token_timeout")]
		   public string RefreshTokenTimeout {get;set;}

		   /// <summary>
		   /// Desc:getAccessToken返回数据
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="access_token")]
		   public string AccessToken {get;set;}

		   /// <summary>
		   /// Desc:添加人
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="adduser")]
		   public string Adduser {get;set;}

		   /// <summary>
		   /// Desc:添加时间
		   /// Default:getdate()
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="addtime")]
		   public DateTime? Addtime {get;set;}

		   /// <summary>
		   /// Desc:是否有效
		   /// Default:0
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="Isvalid")]
		   public int? Isvalid {get;set;}

		   /// <summary>
		   /// Desc:AccessToken失效时间
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="access_token_expirestime")]
		   public DateTime? AccessTokenExpirestime {get;set;}

		   /// <summary>
		   /// Desc:
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="refresh_token_expirestime")]
		   public DateTime? RefreshTokenExpirestime {get;set;}

		   /// <summary>
		   /// Desc:更新时间
		   /// Default:getdate()
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="updatetime")]
		   public DateTime? Updatetime {get;set;}

		   /// <summary>
		   /// Desc:
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="Version")]
		   public string Version {get;set;}

	}
}
