using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Maps generated listing templates to AliExpressTemplateGenerate. Its key is RecordID, a
    /// string that is not an identity column, so the caller must supply a unique value before each
    /// insert; a missing or duplicate RecordID will make the insert fail. GenerateTemplateType
    /// holds "1", "2" or "3" as the Desc describes, and IsDefault holds "1" or "0"; both are
    /// strings, not numbers. GenerateTemplateContent holds the whole generated template as a single
    /// text value.
    /// </summary>
    [SugarTable("AliExpressTemplateGenerate")]
    public class AliExpressTemplateGenerate
    {
        /// <summary>
        /// Desc:记录编号
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID { get; set; }

        /// <summary>
        /// Desc:生成模板名称
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "GenerateTemplateName")]
        public string GenerateTemplateName { get; set; }

        /// <summary>
        /// Desc:店铺账号
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// Desc:生成模板类型 1-props，模版组二级 schangeselectinput，2-skuprops，模版组二级teyptable，3-groupLable模版组下两层testable
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "GenerateTemplateType")]
        public string GenerateTemplateType { get; set; }

        /// <summary>
        /// Desc:生成模板内容
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "GenerateTemplateContent")]
        public string GenerateTemplateContent { get; set; }

        /// <summary>
        /// Desc:1,0
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "IsDefault")]
        public string IsDefault { get; set; }

        /// <summary>
        /// Desc:录入用户ID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }

        /// <summary>
        /// Desc:录入日期时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }

        /// <summary>
        /// Desc:修改用户ID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "UpdateUserID")]
        public string UpdateUserID { get; set; }

        /// <summary>
        /// Desc:修改日期时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "UpdateDate")]
        public DateTime? UpdateDate { get; set; }

        /// <summary>
        /// Desc:备注
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }

        /// <summary>
        /// Desc:有效性标记
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "IsValid")]
        public string IsValid { get; set; }

        /// <summary>
        /// Desc:子图生成个数
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SubImageNum")]
        public int? SubImageNum { get; set; }

    }
}
