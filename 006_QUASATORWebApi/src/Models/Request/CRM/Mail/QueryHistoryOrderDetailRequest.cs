/*
 * Identifies one seller's order for a history order detail query; neither field is marked
 * Required.
 */
using QUASATOR.Model.Enum.AmazonPPC;

namespace QUASATOR.WebApi.Models.Request.CRM.Mail
{
    public class QueryHistoryOrderDetailRequest : BaseRequest
    {
        /// <summary>
        /// 店铺ID
        /// </summary>
        public string SellerID { get; set; }
        /// <summary>
        /// 订单ID
        /// </summary>
        public string OrderID { get; set; }
    }
}
