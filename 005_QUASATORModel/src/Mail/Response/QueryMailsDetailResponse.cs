/*
 * Gathers everything for one mail detail view: the mail's ids, folder, conversation, seller and
 * the seller's bound address, sender, recipient, subject, order id and star mark. After these come
 * the list of message bodies, the list of related order lines and one order for the web page.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.Mail.Response
{
    /// <summary>
    /// 查询邮件详情返回模型
    /// </summary>
    public class QueryMailsDetailResponse
    {

        public string ID { get; set; }
        public int BoxID { get; set; }
        public string ConversationID { get; set; }
        public string SellerID { get; set; }

        /// <summary>
        /// 收件人邮箱
        /// </summary>
        public string SellerIDBindMail { get; set; }
        public string MailFromName { get; set; }
        public string MailFrom { get; set; }
        public string MailTo { get; set; }
        public string Subject { get; set; }
        public string OrderID { get; set; }
        /// <summary>
        /// Non-nullable here, unlike Mails.IsStarMark.
        /// </summary>
        public bool IsStarMark { get; set; }

        /// <summary>
        /// 邮件主体内容列表
        /// </summary>
        public List<MailsDetailResponse> MailsDetails { get; set; }
        /// <summary>
        /// 关联订单列表
        /// </summary>
        public List<AmazonOrderDetailsResponse> amazonOrderDetails { get; set; }
        /// <summary>
        /// web页面关联订单
        /// </summary>
        public AmazonOrderHistoryDetailsResponse AmazonOrderDetailForWeb { get; set; }

    }
}
