using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Maps a seller's delivery promise templates to AliExpress_PromiseTemplate. TemplateID is the
    /// marketplace template key, and ID is the local identity. Status is Y for valid and N for
    /// invalid according to its Desc; it is a plain string, so any other value, or null, is neither
    /// case and should be treated explicitly by readers.
    /// </summary>
    [SugarTable("AliExpress_PromiseTemplate")]
    public class AliexpressPromisetemplate
    {
        /// <summary>
        /// Desc:自增ID 
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// Desc:erp店铺账号
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// Desc:承诺模板ID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "TemplateID")]
        public string TemplateID { get; set; }

        /// <summary>
        /// Desc:承诺模板名称
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "TemplateName")]
        public string TemplateName { get; set; }

        /// <summary>
        /// Desc:更新时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }

        /// <summary>
        /// Desc:状态 Y-有效 N-无效
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Status")]
        public string Status { get; set; }

    }
}
