using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Models.StoreManage.Request
{
    /// <summary>
    /// Either ID for one task or list_ID for several may be filled in; callers must handle both
    /// being set or both being empty.
    /// </summary>
    public class SetFBAShipmentTaskStateRequest
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 任务ID
        /// </summary>
        public List<int> list_ID { get; set; }

        /// <summary>
        /// 任务状态 0未启动 1启动
        /// </summary>
        public RunState RunState { get; set; }

        /// <summary>
        /// 操作人编号
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 记录日志类型
        /// </summary>
        public TargetState TargetState { get; set; }

        /// <summary>
        /// 日志内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 功能名称
        /// </summary>
        public string CommandName { get; set; }

        /// <summary>
        /// Only Token carries validation, so the other fields can arrive unset and still pass model
        /// validation.
        /// </summary>
        [Required(ErrorMessage = "token不能为空!")]
        public string Token { get; set; }
    }
}
