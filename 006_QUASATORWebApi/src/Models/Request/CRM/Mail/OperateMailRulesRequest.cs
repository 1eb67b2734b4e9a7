using QUASATOR.Model.Enum.AmazonPPC;
using System;

namespace QUASATOR.WebApi.Models.Request.CRM.Mail
{
    /// <summary>
    /// 新建或修改邮件分拣规则
    /// </summary>
    public class OperateMailRulesRequest : BaseRequest
    {
        /// <summary>
        /// Chooses the action that is applied to MailRules.
        /// </summary>
        public OperateTypeEnum OperateType { get; set; }
        /// <summary>
        /// 邮件分拣实体
        /// </summary>
        public MailRulesEntity MailRules { get; set; }
    }

    /// <summary>
    /// Sorting rule data. Any int can bind to RulesType, not only 0, 1 or 2.
    /// </summary>
    public class MailRulesEntity
    {
        /// <summary>
        /// Defaults to 0 when the client leaves it out.
        /// </summary>
        public int RulesID { get; set; }
        /// <summary>
        /// 规则名称
        /// </summary>
        public string RulesName { get; set; }
        /// <summary>
        /// 分拣文件夹ID
        /// </summary>
        public int? BoxID { get; set; }
        /// <summary>
        /// 规则顺序
        /// </summary>
        public int RulesOrder { get; set; }
        /// <summary>
        /// 发件人
        /// </summary>
        public string MailFrom { get; set; }
        /// <summary>
        /// 收件人
        /// </summary>
        public string MailTo { get; set; }
        /// <summary>
        /// 主题
        /// </summary>
        public string Subject { get; set; }
        /// <summary>
        /// 内容关键词
        /// </summary>
        public string ContentKeywords { get; set; }
        /// <summary>
        /// 添加人
        /// </summary>
        public string Addman { get; set; }
        /// <summary>
        /// 添加日期
        /// </summary>
        public DateTime? AddDate { get; set; }
        /// <summary>
        ///是否过滤垃圾邮件
        //1:过滤垃圾邮件 2:过滤不是垃圾邮件 0:两者都有
        /// </summary>
        public int RulesType { get; set; }
    }
}
