using QUASATOR.Model.Enum;
using QUASATOR.WebApi.Models.Request;
namespace QUASATOR.WebApi.Models.Request.SystemManage
{
    /// <summary>
    /// 查询系统日志请
    /// </summary>
    public class QuerySystemLogRequest : PageBaseRequest
    {
        /// <summary>
        /// 操作时间起
        /// </summary>
        public string OperateTimeFrom { get; set; }
        /// <summary>
        /// 操作时间止
        /// </summary>
        public string OperateTimeTo { get; set; }
        /// <summary>
        /// 操作人员
        /// </summary>
        public string OperateUser { get; set; }
        /// <summary>
        /// 操作模块ID
        /// </summary>
        public string OperateModuleID { get; set; }
        /// <summary>
        /// 操作类型
        /// </summary>
        public string OperateType { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
