using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// One log record. ID and CreateTime are filled when the object is built, so each new instance
    /// gets a fresh key and a local timestamp.
    /// </summary>
    public class LogInfo
    {
        /// <summary>
        /// SYID
        /// </summary>
        public string ID { get; set; } = Guid.NewGuid().ToString("N");

        /// <summary>
        /// An enum property, so an unset value takes the enum's zero member.
        /// </summary>
        public Enum.LogTypeEnum LogType { get; set; }
        /// <summary>
        /// 请求接口的方式
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// 操作人ID=开发人员
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 记录时间
        /// </summary>
        public DateTime CreateTime { get; set; }=DateTime.Now;
        /// <summary>
        /// 公司ID
        /// </summary>
        public string CompanyID { get; set; }
        /// <summary>
        /// 请求系统的平台类型
        /// </summary>
        public Enum.ApplicationEnum ApplicationType { get; set; }
        /// <summary>
        /// 模块名称位置
        /// </summary>
        public string ModuName { get; set; }
        /// <summary>
        /// 事项名
        /// </summary>
        public string EventName { get; set; }
        /// <summary>
        /// 请求信息
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 源代码
        /// </summary>
        public string ExceptionContent { get; set; }
        /// <summary>
        /// 花费时间: s
        /// </summary>
 
        public double TimeConsuming { get; set; }
        /// <summary>
        /// 作用域
        /// </summary>
        public string DominName { get; set; }
        /// <summary>
        /// 备用字段
        /// </summary>
        public string SpareField { get; set; } = "";
    }
}
