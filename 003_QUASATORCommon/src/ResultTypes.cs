namespace QUASATOR.Common
{
    /// <summary>
    /// MessageCodes of the request filters. 参数有误 is the code the controllers give a missing or
    /// wrong parameter; the others have codes of their own, each with its text in
    /// Config\ErrorCode.config.
    /// </summary>
    public enum ResultTypes
    {
        参数有误 = 4002,
        没有权限 = 4003,
        签名过期 = 4005,
        系统错误 = 5000
    }
}
