using QUASATOR.Model;

namespace QUASATOR.WebApi.Models.Request
{
    /// <summary>
    ///     销售员查询未导入
    /// </summary>
    public class SalesManRequest : BaseRequest
    {
        /// <summary>
        ///     权限ID
        /// </summary>
        public string PrivilegeID { get; set; }
    }
}
