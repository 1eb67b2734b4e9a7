using System;
using SqlSugar;
namespace QUASATOR.Model
{
    /// <summary>
    /// 日志表实体类
    /// </summary>
    [SugarTable("eBayTransLog")]
    public class EBayTransLog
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
        /// 类型
        /// </summary>
        [SugarColumn(ColumnName = "Title")]
        public string Title { get; set; }
        /// <summary>
        /// 时间段开始时间
        /// </summary>
        [SugarColumn(ColumnName = "StartTime")]
        public DateTime StartTime { get; set; }
        /// <summary>
        /// 时间段结束时间
        /// </summary>
        [SugarColumn(ColumnName = "EndTime")]
        public DateTime EndTime { get; set; }
        /// <summary>
        /// TransID
        /// </summary>
        [SugarColumn(ColumnName = "TransID")]
        public string TransID { get; set; }
        /// <summary>
        /// ItemID
        /// </summary>
        [SugarColumn(ColumnName = "ItemID")]
        public string ItemID { get; set; }
        /// <summary>
        /// 日志
        /// </summary>
        [SugarColumn(ColumnName = "LogTxt")]
        public string LogTxt { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public string Status { get; set; }
        /// <summary>
        /// 添加日期
        /// </summary>
        [SugarColumn(ColumnName = "AddTime")]
        public DateTime AddTime { get; set; }
    }
}
