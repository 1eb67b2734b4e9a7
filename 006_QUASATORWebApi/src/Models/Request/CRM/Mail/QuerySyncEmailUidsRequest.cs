using QUASATOR.Model.Enum.AmazonPPC;

namespace QUASATOR.WebApi.Models.Request.CRM.Mail
{
    /// <summary>
    /// 查询邮件列表，根据店铺ID查询所有邮件UID，批量查看
    /// </summary>
    public class QuerySyncEmailUidsRequest : BaseRequest
    {
        /// <summary>
        /// 店铺ID
        /// </summary>
        public string SellerID { get; set; }
    }
}
