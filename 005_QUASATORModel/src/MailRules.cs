using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    ///邮件规则
    /// </summary>
    [SugarTable("MailRules")]
    public class MailRules
    {
        /// <summary>
        /// 规则ID
        /// </summary>  
        [SugarColumn(ColumnName = "RulesID", IsPrimaryKey = true, IsIdentity = true)]
        public int RulesID { get; set; }

        /// <summary>
        /// 规则名称
        /// </summary>  
        [SugarColumn(ColumnName = "RulesName")]
        public string RulesName { get; set; }

        /// <summary>
        /// 所属文件夹id
        /// </summary>  
        [SugarColumn(ColumnName = "BoxID")]
        public int? BoxID { get; set; }

        /// <summary>
        /// 执行顺序，从0开始，数字越小执行顺序越高
        /// </summary>  
        [SugarColumn(ColumnName = "RulesOrder")]
        public int RulesOrder { get; set; }

        /// <summary>
        /// 发件人
        /// </summary>  
        [SugarColumn(ColumnName = "MailFrom")]
        public string MailFrom { get; set; }

        /// <summary>
        /// 收件人（为空则为所有邮箱账号）
        /// </summary>  
        [SugarColumn(ColumnName = "MailTo")]
        public string MailTo { get; set; }

        /// <summary>
        /// 邮件标题关键字
        /// </summary>  
        [SugarColumn(ColumnName = "Subject")]
        public string Subject { get; set; }

        /// <summary>
        /// 邮件内容关键字
        /// </summary>  
        [SugarColumn(ColumnName = "ContentKeywords")]
        public string ContentKeywords { get; set; }

        /// <summary>
        /// 添加人
        /// </summary>  
        [SugarColumn(ColumnName = "Addman")]
        public string Addman { get; set; }

        /// <summary>
        /// 添加日期
        /// </summary>  
        [SugarColumn(ColumnName = "AddDate")]
        public DateTime? AddDate { get; set; }

        /// <summary>
        /// 类型；0 按文件夹；1 按标签 ；2 按系统文件夹
        /// </summary>  
        [SugarColumn(ColumnName = "RulesType")]
        public int RulesType { get; set; }
    }
    /// <summary>
    /// Adds the folder name to a rule for display. BoxName carries no SugarColumn attribute; it is
    /// filled from the folder that BoxID refers to.
    /// </summary>
    public class ChildMailRules : MailRules
    {
        /// <summary>
        /// 文件夹名
        /// </summary>
        public string BoxName { get; set; }
    }
}
