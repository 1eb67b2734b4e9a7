using System;

namespace QUASATOR.Model.CRM
{
    /// <summary>
    /// 评论跟踪状态
    /// </summary>
   public class AmazonRemarkStatusType
    {
        /// <summary>
        /// 自增ID
        /// </summary>
        public int id { set; get; }
        /// <summary>
        /// 状态类型
        /// </summary>
        public string status_type { set; get; }
        /// <summary>
        /// 添加人
        /// </summary>
        public string add_user { set; get; }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime add_time { set; get; }
        /// <summary>
        /// 更新人
        /// </summary>
        public string up_user { set; get; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime? up_time { set; get; }
        /// <summary>
        /// 有效否
        /// </summary>
        public bool is_valid { set; get; }
    }
}
