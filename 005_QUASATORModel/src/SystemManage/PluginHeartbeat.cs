using System;

namespace QUASATOR.Model.SystemManage
{
    /// <summary>
    /// 插件心跳Model
    /// </summary>
    public class PluginHeartbeat
    {
        /// <summary>
        /// 标识码
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 销售商店铺账户
        /// </summary>
        public string SellerID { get; set; }
        /// <summary>
        /// 插件登录用户ID
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 登录设备IP地址
        /// </summary>
        public string IPaddress { get; set; }
        /// <summary>
        /// 数据库记录日期
        /// </summary>
        public DateTime InputDate { get; set; }
        /// <summary>
        /// 数据库记录时间
        /// </summary>
        public DateTime? InputDateTime{ get; set; }

        /// <summary>
        /// 最后一次头程情况上传的时间
        /// </summary>
        public DateTime LastUploadReportTime { get; set; }

        /// <summary>
        /// 插件来源
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// 插件版本
        /// </summary>
        public string PluginVersion { get; set; }
        /// <summary>
        /// 插件时间同步次数
        /// </summary>
        public int SynchronisedTime { get; set; }
    }
}
