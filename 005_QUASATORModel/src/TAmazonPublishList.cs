/*
 * Maps T_Amazon_Publish_List rows, each pairing an optional parent id with an optional child id
 * and a last-modified time.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// :T_Amazon_Publish_List
    /// </summary>
    [SugarTable("T_Amazon_Publish_List")]
    public class TAmazonPublishList
    {
        /// <summary>
        /// The database generates this on insert, and SqlSugar omits it from the INSERT.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// 父商品ID
        /// </summary>
        [SugarColumn(ColumnName = "ParentID")]
        public int? ParentID { get; set; }
        /// <summary>
        /// 子商品ID
        /// </summary>
        [SugarColumn(ColumnName = "ChildID")]
        public int? ChildID { get; set; }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        [SugarColumn(ColumnName = "LastTime")]
        public DateTime? LastTime { get; set; }
    }
}
