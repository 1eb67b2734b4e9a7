/*
 * Maps rows of the TrackScanAccountLog table under a database-generated ID, each holding a record
 * ID, an order ID, a creation time and the user who made it; InputDate is declared as
 * System.Nullable<System.DateTime>, the same type as DateTime?.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("TrackScanAccountLog")]
    public partial class TrackScanAccountLog
    { 
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
               
        /// <summary>
        /// 采购订单
        /// </summary>
        [SugarColumn(ColumnName = "RecordID")]
        public string RecordID { get; set; }
               
        /// <summary>
        /// 订单号
        /// </summary>
        [SugarColumn(ColumnName = "OrderID")]
        public string OrderID { get; set; }
               
        /// <summary>
        /// 创建时间
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
		public System.Nullable<System.DateTime> InputDate { get; set; }
               
        /// <summary>
        /// 操作用户
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }
    }
}
