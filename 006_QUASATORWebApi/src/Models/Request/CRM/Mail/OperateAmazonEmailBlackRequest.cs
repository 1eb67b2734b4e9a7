using QUASATOR.Model.Enum.AmazonPPC;
using System.Collections.Generic;

namespace QUASATOR.WebApi.Models.Request.CRM.Mail
{
    /// <summary>
    /// Adds or removes blacklist entries by email address or by order ID.
    /// </summary>
    public class OperateAmazonEmailBlackRequest : BaseRequest
    {
        /// <summary>
        /// 操作类型 1:新增 2:删除
        /// </summary>
        public OperateTypeEnum operateType { get; set; }
        /// <summary>
        /// 邮箱列表
        /// </summary>
        public List<string> Emails { get; set; }
        /// <summary>
        /// 订单ID列表
        /// </summary>
        public List<string> OrderIDs { get; set; }
    }
}
