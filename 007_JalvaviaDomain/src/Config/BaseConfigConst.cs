namespace Jalvavia.Domain.Config
{
    /// <summary>
    /// All members are static and process-wide, so every thread of the service shares one value for
    /// each.
    /// </summary>
    public class BaseConfigConst
    {
        /// <summary>
        /// 服务的描述
        /// </summary>
        public static string ServiceDescription { get; set; }
        /// <summary>
        /// 显示的服务名
        /// </summary>
        public static string ServiceDisplayName { get; set; }

        /// <summary>
        /// 服务名称
        /// </summary>
        public static string ServiceName { get; set; }

        /// <summary>
        /// 当前公司ID，自动机时采用多线程方式
        /// 多个公司ID以,号分隔
        /// </summary>
        public static string CompanyID { get; set; }

        /// <summary>
        /// 当前服务器ID
        /// </summary>
        public static string CurServerID { get; set; }

        /// <summary>
        /// 主数据库连接
        /// </summary>
        public static string MainDBConn { get; set; }
        /// <summary>
        /// 当前公司ID，自动机时采用单线程方式
        /// </summary>
        public static string CurCompanyID { get; set; }

        /// <summary>
        /// 客服数据库
        /// </summary>
        public static string CustomerDB { get; set; }

        /// <summary>
        /// 是否使用网络ip进行数据库连接。
        /// 默认不使用
        /// </summary>
        public static string IsUsedNetworkIP { get; set; }
    }
}
