using QUASATOR.Model.Enum.AmazonPPC;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.CRM.Mail
{
    /// <summary>
    /// 查询一段时间内店铺收发邮件数量，不包括系统文件夹
    /// </summary>
    public class QueryMailStatisticsRequest : BaseRequest
    {
        /// <summary>
        /// 店铺ID
        /// </summary>
        public string SellerID { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        [Required(ErrorMessage = "起始时间不能为空")]
        public string DateFrom { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        [Required(ErrorMessage = "结束时间不能为空")]
        public string DateTo { get; set; }
    }
}
