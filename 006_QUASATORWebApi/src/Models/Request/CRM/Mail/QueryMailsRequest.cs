using QUASATOR.Model.Enum;
using QUASATOR.Model.Enum.App;

namespace QUASATOR.WebApi.Models.Request.CRM.Mail
{
    /// <summary>
    /// 查询邮件列表
    /// </summary>
    public class QueryMailsRequest : PageBaseRequest
    {
        /// <summary>
        /// 亚马逊邮件分类
        /// </summary>
        public bool IsAmazonMail { get; set; }
        /// <summary>
        /// Nullable, so leaving it out means no folder filter is sent.
        /// </summary>
        public int? BoxID { get; set; }
        /// <summary>
        /// 筛选枚举
        /// </summary>
        public MailScreenEnum mailScreenEnum  { get; set; }
        /// <summary>
        /// 搜索枚举
        /// </summary>
        public MailSearchTypeEnum mailSearchType  {get;set;}
         
        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string SearchText { get; set; }

        /// <summary>
        /// 指定查询主题
        /// </summary>
        public string Subject { get; set; }
    }
}
