/*
 * Request bodies for saving review remarks, setting a deal status and deleting by ID.
 * saveReviewremarksRequest starts DealStatus and Remark as empty strings rather than null.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.CRM.Request
{
    public class saveReviewremarksRequest
    {
        public int ID { get; set; }

        public List<int> listID { get; set; }

        public string DealStatus { get; set; }= "";

        public string Remark { get; set; }=  "";
    }

    public class saveDealStatus
    {
        public int ID { get; set; }

        /// <summary>
        /// 1-成功 2-失败 3-处理中
        /// </summary>
        public string status_type { get; set; }
    }

    public class delDealStatusRequest
    {
        public int ID { get; set; }
    }
}
