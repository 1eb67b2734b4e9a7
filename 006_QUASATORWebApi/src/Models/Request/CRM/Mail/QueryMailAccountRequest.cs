namespace QUASATOR.WebApi.Models.Request.CRM.Mail
{
    /// <summary>
    /// 获取邮箱账户列表参数
    /// </summary>
    public class QueryMailAccountRequest : PageBaseRequest
    { 
    }
}
