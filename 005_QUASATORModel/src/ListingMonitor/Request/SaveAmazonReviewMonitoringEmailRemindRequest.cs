namespace QUASATOR.Model.ListingMonitor.Request
{
   /// <summary>
   /// Request body for saving an e-mail alert rule for review monitoring; RemindType selects which
   /// review events trigger a mail.
   /// </summary>
   public class SaveAmazonReviewMonitoringEmailRemindRequest
    {
        /// <summary>
        /// Scopes the rule to one company; other companies' rules are kept apart by this value.
        /// </summary>
        public int CompanyID { get; set; }
        /// <summary>
        /// 收件人
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 提醒类型 0:仅新评论(星级破3星才会通知) 1:仅差评 2:对比竞品差评比 3:分组总和最低要求星级
        /// </summary>
        public int RemindType { get; set; }
        /// <summary>
        /// 是否仅自己数据
        /// </summary>
        public bool IsMySelf { get; set; }
    }
}
