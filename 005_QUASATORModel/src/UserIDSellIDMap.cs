/*
 * Maps the UserIDSellIDMap table, whose rows pair a user ID with a seller ID under a
 * database-generated identity key; SqlSugar leaves that key out of inserts.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("UserIDSellIDMap")]
    public partial class UserIDSellIDMap
    { 
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
               
        /// <summary>
        /// 工号姓名
        /// </summary>
        [SugarColumn(ColumnName = "UserID")]
        public string UserID { get; set; }
               
        /// <summary>
        /// 负责店铺
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
    }
}
