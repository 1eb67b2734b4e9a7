using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// EBay消息任务
    /// </summary>
    [SugarTable("eBayMessageTask")]
    public class EBayMessageTask
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true, ColumnName = "ID")]
        public int ID { get; set; }
        /// <summary>
        /// 订单ID
        /// </summary>
        [SugarColumn(ColumnName = "Order_ID")]
        public int OrderId { get; set; }
        /// <summary>
        /// eBay记录
        /// </summary>
        [SugarColumn(ColumnName = "eBay_Message")]
        public string EbayMessage { get; set; }
        /// <summary>
        /// ERP记录
        /// </summary>
        [SugarColumn(ColumnName = "ERP_Note")]
        public string ErpNote { get; set; }
        /// <summary>
        /// 留言内容
        /// </summary>
        [SugarColumn(ColumnName = "Note_Problem")]
        public string NoteProblem { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public string Status { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        [SugarColumn(ColumnName = "ErrorMessage")]
        public string ErrorMessage { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        [SugarColumn(ColumnName = "AddTime")]
        public DateTime? AddTime { get; set; }

    }
}
