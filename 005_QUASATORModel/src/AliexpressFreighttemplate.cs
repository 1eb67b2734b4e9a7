using System;
using SqlSugar;

namespace QUASATOR.Model
{
	///<summary>
	///速卖通运费模板
	///</summary>
	[SugarTable("AliExpress_FreightTemplate")]
	public partial class AliexpressFreighttemplate
	{
		   /// <summary>
		   /// Empty constructor that SqlSugar uses for materialisation. ID is an identity key.
		   /// TemplateID is the template identifier, stored as a string, and products reference it
		   /// through FreightTemplateId. IsSetDefault is nullable, so null should be read as not
		   /// default. Nothing in this class limits a seller to one default template.
		   /// </summary>
		   public AliexpressFreighttemplate(){


		   }
		   /// <summary>
		   /// Desc:主索引
		   /// Default:
		   /// Nullable:False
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
		   /// Desc:模板Id
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="TemplateID")]
		   public string TemplateID {get;set;}

		   /// <summary>
		   /// Desc:是否设置默认
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="IsSetDefault")]
		   public bool? IsSetDefault {get;set;}

		   /// <summary>
		   /// Desc:模板名称
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="TemplateName")]
		   public string TemplateName {get;set;}

		   /// <summary>
		   /// Desc:更新日期
		   /// Default:getdate()
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="UpdateTime")]
		   public DateTime? UpdateTime {get;set;}

		   /// <summary>
		   /// Desc:模板状态
		   /// Default:
		   /// Nullable:True
		   /// </summary>           
		   [SugarColumn(ColumnName="Status")]
		   public string Status {get;set;}

	}
}
