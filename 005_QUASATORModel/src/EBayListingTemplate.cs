using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// EBay Listing模板
    /// </summary>
    [SugarTable("eBayListingTemplate")]
    public class EBayListingTemplate
    {
        /// <summary>
        /// RecordID
        /// </summary>
        [SugarColumn(ColumnName="RecordID",IsPrimaryKey =true)]
        public string RecordID { get; set; }

        /// <summary>
        /// 模板名称
        /// </summary>
        [SugarColumn(ColumnName="TemplateName")]
        public string TemplateName { get; set; }

        /// <summary>
        /// 卖家ID
        /// </summary>
        [SugarColumn(ColumnName="SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// 站点
        /// </summary>
        [SugarColumn(ColumnName="Site")]
        public string Site { get; set; }

        /// <summary>
        /// 模板类型
        /// </summary>
        [SugarColumn(ColumnName="TemplateType")]
        public string TemplateType { get; set; }

        /// <summary>
        /// 模板内容
        /// </summary>
        [SugarColumn(ColumnName="TemplateContent")]
        public string TemplateContent { get; set; }

        /// <summary>
        /// 是否默认标识
        /// </summary>
        [SugarColumn(ColumnName="IsDefault")]
        public string IsDefault { get; set; }

        /// <summary>
        /// 添加用户ID
        /// </summary>
        [SugarColumn(ColumnName="InputUserID")]
        public string InputUserID { get; set; }

        /// <summary>
        /// 添加日期
        /// </summary>
        [SugarColumn(ColumnName="InputDate")]
        public DateTime? InputDate { get; set; }

        /// <summary>
        /// 更新用户ID
        /// </summary>
        [SugarColumn(ColumnName="UpdateUserID")]
        public string UpdateUserID { get; set; }

        /// <summary>
        /// 更新日期
        /// </summary>
        [SugarColumn(ColumnName="UpdateDate")]
        public DateTime? UpdateDate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [SugarColumn(ColumnName="Remark")]
        public string Remark { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        [SugarColumn(ColumnName="IsValid")]
        public string IsValid { get; set; }
    }
}
