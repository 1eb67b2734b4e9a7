using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request
{
    /// <summary>
    /// 删除Role请求
    /// </summary>
    public class DelRoleInfoRequest : BaseRequest
    {
        /// <summary>
        /// 角色ID
        /// </summary>
        [Required(ErrorMessage = "角色ID不能为空")]
        public string RoleID { get; set; }
    }
}
