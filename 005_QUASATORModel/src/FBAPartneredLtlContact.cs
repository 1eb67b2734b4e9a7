using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 亚马逊LTL货运商表
    /// </summary>
    [SugarTable("FBAPartneredLtlContact")]
    public class FBAPartneredLtlContact
    {
        /// <summary>
        /// 记录编号
        /// </summary>
        [SugarColumn(ColumnName = "RecordID")]
        public string RecordID { get; set; }
        /// <summary>
        /// 发货人ID,即都是同一个人发出来的货物
        /// </summary>
        [SugarColumn(ColumnName = "SellerID", IsPrimaryKey = true)]
        public string SellerID { get; set; }
        /// <summary>
        /// 联系人姓名
        /// </summary>
        [SugarColumn(ColumnName = "Name", IsPrimaryKey = true)]
        public string Name { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
        [SugarColumn(ColumnName = "Phone")]
        public string Phone { get; set; }
        /// <summary>
        /// 邮件
        /// </summary>
        [SugarColumn(ColumnName = "Email")]
        public string Email { get; set; }
        /// <summary>
        /// 传真号
        /// </summary>
        [SugarColumn(ColumnName = "Fax")]
        public string Fax { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }
        /// <summary>
        /// 添加人
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        [SugarColumn(ColumnName = "LastDate")]
        public DateTime? LastDate { get; set; }
        /// <summary>
        /// 最后修改人
        /// </summary>
        [SugarColumn(ColumnName = "LastUserID")]
        public string LastUserID { get; set; }
        
    }
}
