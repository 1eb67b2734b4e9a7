using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request
{
    /// <summary>
    /// 页面列设置请求
    /// </summary>
    public class PageColumnsSetupRequest : BaseRequest
    {
        /// <summary>
        /// 模块ID
        /// </summary>
        [Required(ErrorMessage = "模块ID不能为空")]
        public string ModuleID { get; set; }
    }
}
