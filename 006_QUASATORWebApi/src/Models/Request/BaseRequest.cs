using System.Collections.Generic;
using QUASATOR.Model.Enum.App;

namespace QUASATOR.WebApi.Models.Request
{
    /// <summary>
    /// BaseRequest父类
    /// </summary>
    public class AppBaseRequest
    {
        /// <summary>
        /// 平台类型
        /// </summary>
        public OperPlatformTypeEnum platformType { get; set; } = OperPlatformTypeEnum.APP;
    }

    /// <summary>
    /// BaseRequest父类
    /// </summary>
    public class BaseRequest
    {
        /// <summary>
        /// 平台类型
        /// </summary>
        public OperPlatformTypeEnum platformType { get; set; }
    }

    /// <summary>
    /// 删除User请求
    /// </summary>
    public class DelUserInfoRequest : BaseRequest
    {
        /// <summary>
        /// 记录ID
        /// </summary>
        public string RecordID { get; set; }
    }

    /// <summary>
    /// 导出数据请求
    /// </summary>
    public class ExportDataRequest : BaseRequest
    {
        /// <summary>
        /// 需要导出的数据类型
        /// </summary>
        public Model.Enum.BussinessExportTypeEnum BussinessExportType { get; set; }


        /// <summary>
        /// 请求入参
        /// </summary>
        public dynamic BussinessExportReq { get; set; }
    }

    /// <summary>
    /// 查询用户请求
    /// </summary>
    public class QueryUserRequest : PageBaseRequest
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>
        public string DeptName { get; set; }

        /// <summary>
        /// 角色列表
        /// </summary>
        public List<string> RoleIDs { get; set; }
    }
}
