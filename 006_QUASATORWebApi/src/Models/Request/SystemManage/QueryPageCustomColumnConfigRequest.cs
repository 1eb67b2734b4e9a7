using QUASATOR.Model.Enum;
using QUASATOR.WebApi.Models.Request;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.SystemManage
{
    /// <summary>
    /// 查询页面自定义表头配置请求
    /// </summary>
    public class QueryPageCustomColumnConfigRequest : BaseRequest
    {
        /// <summary>
        /// 页面ID
        /// </summary>
        [Required(ErrorMessage = "PageID不能为空!")]
        public string PageID { get; set; }
    }
}
