/*
 * Request shapes for Amazon review handling: a paged search filter that inherits from
 * PageBaseModelRequest, and two ID-list requests for deleting and flagging reviews.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.CRM.Request
{
    public class SearchAmazonReviewRequest : PageBaseModelRequest
    {
        /// <summary>
        /// ASINList is one string, not a list, so several ASINs arrive packed into a single text
        /// value.
        /// </summary>
        public string ASINList { get; set; }

        /// <summary>
        /// 搜索类型
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 1-验证否， 2-验证是，3-全部
        /// </summary>
        public int? AmazonVerifiedPurchase { get; set; }

        /// <summary>
        /// 品牌
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// Filter lists start null, and a null list and an empty one are different states for
        /// whatever reads them.
        /// </summary>
        public List<int> StarList { get; set; }

        public int CurFocusOn { get; set; }

        public List<string> ReviewsStatusList { get; set; }

        public string ReviewID { get; set; }

        /// <summary>
        /// null-全部,Y-成功，N-失败,I-处理中
        /// </summary>
        public List<string> DealStatus { get; set; }

        /// <summary>
        /// 1-发留评通知，2-已留舍负通知，3-已留评
        /// </summary>
        public List<int> SignStatus { get; set; }
        /// <summary>
        /// Date bounds arrive as strings, so parsing and format checks happen where the request is
        /// consumed.
        /// </summary>
        public string txtReviewDateFrom { get; set; }


        public string txtReviewDateTo { get; set; }

        public string txtAddDateFrom { get; set; }

        public string txtAddDateTo { get; set; }

        public string OrderID { get; set; }

        public string SKU { get; set; }
    }

    public class DelAmazonReviewRequest
    {
        public List<int> listID { get; set; }
    }

    public class flagAmazonReviewsRequest
    {
        public List<int> listID { get; set; }

        /// <summary>
        /// flag is a non-nullable int, so a request that omits it carries 0.
        /// </summary>
        public int flag { get; set; }
    }
}
