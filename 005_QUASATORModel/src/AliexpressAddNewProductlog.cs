using System;
using SqlSugar;

namespace QUASATOR.Model
{
	///<summary>
	///产品上传任务记录
	///</summary>
	[SugarTable("AliExpress_Add_New_ProductLog")]
	public partial class AliexpressAddNewProductlog
	{
		   /// <summary>
		   /// Empty constructor that SqlSugar uses for materialisation. ID is an identity key.
		   /// RecordID is the task Guid that product rows reference through LogID, and it may be
		   /// null. TotalCount is the upload count recorded for the task and starts as null.
		   /// </summary>
		   public AliexpressAddNewProductlog(){


		   }
		   /// <summary>
		   /// Desc:主索引
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="ID",IsPrimaryKey=true,IsIdentity=true)]
		   public int ID {get;set;}

		   /// <summary>
		   /// Desc:卖家ID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="SellerID")]
		   public string SellerID {get;set;}

		   /// <summary>
		   /// Desc:生成人
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="GenerateUserID")]
		   public string GenerateUserID {get;set;}

		   /// <summary>
		   /// Desc:生成时间
		   /// Default:getdate()
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="GenerateTime")]
		   public DateTime? GenerateTime {get;set;}

		   /// <summary>
		   /// Desc:上传数量
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="TotalCount")]
		   public int? TotalCount {get;set;}

		   /// <summary>
		   /// Desc:备注
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="Remark")]
		   public string Remark {get;set;}

		   /// <summary>
		   /// Desc:上传产品任务ID
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="RecordID")]
		   public Guid? RecordID {get;set;}

		   /// <summary>
		   /// Desc:上传任务状态
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="Status")]
		   public string Status {get;set;}

	}
}
