namespace QUASATOR.WebApi.Models.Request.CRM.Mail
{
    /// <summary>
    /// 查询邮件分拣规则
    /// </summary>
    public class QueryMailRulesRequest : PageBaseRequest
    {
        /// <summary>
        /// 规则ID
        /// </summary>
        public int? RulesID { get; set; }
    }
}
