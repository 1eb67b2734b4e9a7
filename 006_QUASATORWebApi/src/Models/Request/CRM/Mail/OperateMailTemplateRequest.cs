using QUASATOR.Model.Enum.AmazonPPC;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.CRM.Mail
{
    /// <summary>
    /// 新建或修改邮件模板
    /// </summary>
    public class OperateMailTemplateRequest:BaseRequest
    {
        /// <summary>
        /// 操作类型
        /// </summary>
        public OperateTypeEnum operateType { get; set; }
        /// <summary>
        /// 模板ID
        /// </summary>
        public int TemplateID { get; set; }
        /// <summary>
        /// 模板名称
        /// </summary>
        [StringLength(100, ErrorMessage = "模板名称长度不能超过100字符")]
        public string TemplateName { get; set; }
        /// <summary>
        /// 模板内容
        /// </summary>
        public string TemplateContent { get; set; }
        /// <summary>
        /// 目录ID
        /// </summary>
        public int BoxID { get; set; }
    }
}
