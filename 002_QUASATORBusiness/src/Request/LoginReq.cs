namespace QUASATOR.Business.Request
{
    /// <summary>
    /// 登录参数实体
    /// </summary>
    public class LoginReq
    {
        /// <summary>
        /// 获取或设置IsNoSecret True 不加密 False 加密处.正常登录需要传入此参数,返回的Token直接用可以使用
        /// </summary>
        public bool IsNoSecret { get; set; }

        /// <summary>
        /// UserID
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// PassWord
        /// </summary>
        public string PassWord { get; set; }

        /// <summary>
        /// 设备推送编号. 用于APP端账户推送.前端静默获取APP设备推送编号透传给我.
        /// </summary>
        public string PushID { get; set; }

        /// <summary>
        /// 设备唯一编号. 用于APP登录保护.前端静默获取APP设备唯一编号透传给我.
        /// </summary>
        public string DeviceID { get; set; }

        /// <summary>
        /// 当前平台 Android iOS PC
        /// </summary>
        public string Platform { get; set; }

        /// <summary>
        /// 平台信息
        /// </summary>
        public string DeviceInfoJson { get; set; }

        /// <summary>
        /// WechatLoginOpenId
        /// </summary>
        public string WechatLoginOpenId { get; set; }
    }
}
