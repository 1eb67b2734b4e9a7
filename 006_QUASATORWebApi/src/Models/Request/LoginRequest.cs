namespace QUASATOR.WebApi.Models.Request
{
    /// <summary>
    /// 登录请求
    /// </summary>
    public class LoginRequest
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord { get; set; }

        /// <summary>
        /// 推送ID
        /// </summary>
        public string PushID { get; set; }

        /// <summary>
        /// 设备ID
        /// </summary>
        public string DeviceID { get; set; }

        /// <summary>
        /// 平台
        /// </summary>
        public string Platform { get; set; }

        /// <summary>
        /// 设备信息Json
        /// </summary>
        public string DeviceInfoJson { get; set; }

        /// <summary>
        /// 免密用户ID
        /// </summary>
        public string NoSecretUserID { get; set; }

        /// <summary>
        /// 免密访问令牌
        /// </summary>
        public string NoSecretAccessToken { get; set; }
    }
}
