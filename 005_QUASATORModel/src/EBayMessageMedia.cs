using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// EBay媒体
    /// </summary>
    [SugarTable("eBayMessageMedia")]
    public class EBayMessageMedia
    {
        /// <summary>
        ///  主键
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true, ColumnName = "ID")]
        public int ID { get; set; }
        /// <summary>
        /// 消息字段
        /// </summary>
        [SugarColumn(ColumnName = "MessageID")]
        public string MessageID { get; set; }
        /// <summary>
        /// 消息类型
        /// </summary>
        [SugarColumn(ColumnName = "MessageType")]
        public string MessageType { get; set; }
        /// <summary>
        /// 媒体名称
        /// </summary>
        [SugarColumn(ColumnName = "MediaName")]
        public string MediaName { get; set; }
        /// <summary>
        /// 媒体地址
        /// </summary>
        [SugarColumn(ColumnName = "MediaURL")]
        public string MediaURL { get; set; }
    }
}
