/*
 * Maps the MailProductTemplate table through SqlSugar, pairing a product code with a mail body and
 * attachment. As in the after-sale template table, SellerIDs is one comma-separated string, so
 * per-seller lookups match within text. Nothing here makes Productcode unique, so one code may
 * have several rows.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 设置SKU或者产品邮件模板
    /// </summary>
    [SugarTable("MailProductTemplate")]
    public class MailProductTemplate
    {
        /// <summary>
        /// Identity key generated by the database and left out of inserts.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// 产品编码
        /// </summary>  
        [SugarColumn(ColumnName = "Productcode")]
        public string Productcode { get; set; }

        /// <summary>
        /// 模版内容
        /// </summary>  
        [SugarColumn(ColumnName = "templateContent")]
        public string TemplateContent { get; set; }

        /// <summary>
        /// 附件
        /// </summary>  
        [SugarColumn(ColumnName = "Attachment")]
        public string Attachment { get; set; }

        /// <summary>
        /// 适合的卖家ID多个用,分隔
        /// </summary>  
        [SugarColumn(ColumnName = "SellerIDs")]
        public string SellerIDs { get; set; }

        /// <summary>
        /// 创建用户ID
        /// </summary>  
        [SugarColumn(ColumnName = "UserID")]
        public string UserID { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>  
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }
    }
}
