using System;
using SqlSugar;
namespace QUASATOR.Model
{
    /// <summary>
    /// 下载ebay订单时间日志表实体类
    /// </summary>
    [SugarTable("eBayTransTimeLog")]
    public class EBayTransTimeLog
    {
        /// <summary>
        ///ID
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// 卖家帐号
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        /// 最后下载时间
        /// </summary>
        [SugarColumn(ColumnName = "LastDownTime")]
        public DateTime LastDownTime { get; set; }
    }
}
