using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// eBay停止listing原因码
    /// </summary>
    [SugarTable("EndReasonCode")]
    public class EndReasonCode
    {
        /// <summary>
        /// ID
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsIdentity = true, IsPrimaryKey = true)]
        public int ID { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [SugarColumn(ColumnName = "ReasonName")]
        public string ReasonName { get; set; }

    }
}
