using System.Collections.Generic;

namespace QUASATOR.Model.Response
{
    /// <summary>
    /// 基础响应实体
    /// </summary>
    public class BaseResponse
    {
        /// <summary>
        /// 过期时间
        /// </summary>
        public int ExpireSeconds { get; set; }

        /// <summary>
        /// 响应Token
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// 是否新版后台   0：否  1：是
        /// </summary>
        public int OpenNewVersion { get; set; } = 0;
        /// <summary>
        ///新版后台的权限
        /// </summary>
        public List<string> OpenNewVersionModuleList { get; set; }
    }

    /// <summary>
    /// Pairs a user with a company. Both ids are strings, and either may be null when not set.
    /// </summary>
    public class UserInfoGroup
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        public string CompanyID { get; set; }
    }
}
