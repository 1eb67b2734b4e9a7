using QUASATOR.Model.Enum.AmazonPPC;
using QUASATOR.Model.Mail;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.CRM.Mail
{
    /// <summary>
    /// 新建或修改邮箱账户相关参数
    /// </summary>
    public class OperateMailAccountRequest : BaseRequest
    {
        /// <summary>
        /// 操作类型
        /// </summary>
        public OperateTypeEnum OperateType { get; set; }
        /// <summary>
        /// 邮箱实体集合
        /// </summary>
        public MailAccounts MailAccounts { get; set; } 
    }
}
