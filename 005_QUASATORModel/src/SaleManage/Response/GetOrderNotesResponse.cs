using System;
using System.Collections.Generic;

namespace QUASATOR.Model.SaleManage.Response
{
    /// <summary>
    /// 订单备忘录查询Response
    /// </summary>
    public class GetOrderNotesResponse
    {
        /// <summary>
        ///订单备忘录List
        /// </summary>
        public List<OrderNote> OrderNotes { get; set; }
    }

    /// <summary>
    /// 订单备忘录类
    /// </summary>
    public class OrderNote
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        ///问题描述
        /// </summary>
        public string ProblemType { get; set; }

        /// <summary>
        /// 备忘录
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// SKU
        /// </summary>
        public string SKU { get; set; }

        /// <summary>
        /// 添加人
        /// </summary>
        public string AddUser { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime? AddTime { get; set; }
    }
}
