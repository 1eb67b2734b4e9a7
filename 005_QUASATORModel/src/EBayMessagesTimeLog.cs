using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// EBay消息时间日志
    /// </summary>
    [SugarTable("eBayMessagesTimeLog")]
    public class EBayMessagesTimeLog
    {
        /// <summary>
        /// 主键
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true, ColumnName = "ID")]
        public int ID { get; set; }

        /// <summary>
        /// 卖家ID
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// 最后下载时间
        /// </summary>
        [SugarColumn(ColumnName = "LastDownTime")]
        public DateTime? LastDownTime { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        [SugarColumn(ColumnName = "type")]
        public string Type { get; set; }
    }
}
