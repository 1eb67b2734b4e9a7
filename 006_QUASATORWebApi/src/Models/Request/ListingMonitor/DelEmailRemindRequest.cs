namespace QUASATOR.WebApi.Models.Request.ListingMonitor
{
    /// <summary>
    /// 删除邮件提醒
    /// </summary>
    public class DelEmailRemindRequest : BaseRequest
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public int ID { get; set; }
    }
}
