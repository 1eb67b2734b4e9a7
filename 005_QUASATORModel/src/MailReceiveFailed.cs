using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    ///邮件接收失败记录
    /// </summary>
    [SugarTable("MailReceiveFailed")]
    public class MailReceiveFailed
    {
        /// <summary>
        /// ID号（自增）
        /// </summary>  
        [SugarColumn(ColumnName = "ID", IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// 邮件账号
        /// </summary>  
        [SugarColumn(ColumnName = "Account", IsPrimaryKey = true)]
        public string Account { get; set; }

        /// <summary>
        /// 邮件UID
        /// </summary>  
        [SugarColumn(ColumnName = "MailUID", IsPrimaryKey = true)]
        public long MailUID { get; set; }

        /// <summary>
        /// 接收时间
        /// </summary>  
        [SugarColumn(ColumnName = "AddTime")]
        public DateTime AddTime { get; set; }

        /// <summary>
        /// 是否已读
        /// </summary>  
        [SugarColumn(ColumnName = "Status")]
        public int Status { get; set; }
    }
}
