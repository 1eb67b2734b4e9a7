using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 亚马逊FBA地址表
    /// </summary>
    [SugarTable("FBAAddress")]
    public class FBAAddress
    {
        /// <summary>
        /// 主键ID
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// 联系人姓名
        /// </summary>
        [SugarColumn(ColumnName = "Name")]
        public string Name { get; set; }
        /// <summary>
        /// 公司名/商城名
        /// </summary>
        [SugarColumn(ColumnName = "BusinessName")]
        public string BusinessName { get; set; }
        /// <summary>
        /// 国家码
        /// </summary>
        [SugarColumn(ColumnName = "CountryCode")]
        public string CountryCode { get; set; }
        /// <summary>
        /// 州或省
        /// </summary>
        [SugarColumn(ColumnName = "Province")]
        public string Province { get; set; }
        /// <summary>
        /// 城市
        /// </summary>
        [SugarColumn(ColumnName = "City")]
        public string City { get; set; }
        /// <summary>
        /// 区
        /// </summary>
        [SugarColumn(ColumnName = "District")]
        public string District { get; set; }
        /// <summary>
        /// 邮编
        /// </summary>
        [SugarColumn(ColumnName = "PostalCode")]
        public string PostalCode { get; set; }
        /// <summary>
        /// 具体地址- 详细门址(第一行)
        /// </summary>
        [SugarColumn(ColumnName = "AddressLine1")]
        public string AddressLine1 { get; set; }
        /// <summary>
        /// 具体地址- 详细门址(第二行)
        /// </summary>
        [SugarColumn(ColumnName = "AddressLine2")]
        public string AddressLine2 { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        [SugarColumn(ColumnName = "AddTime")]
        public DateTime? AddTime { get; set; }
        /// <summary>
        /// 添加人
        /// </summary>
        [SugarColumn(ColumnName = "AddUser")]
        public string AddUser { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        [SugarColumn(ColumnName = "LastTime")]
        public DateTime? LastTime { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        [SugarColumn(ColumnName = "LastUser")]
        public string LastUser { get; set; }
        /// <summary>
        /// 根据Amazon FBA地址获取的地址类型。	 0-交货地址（默认类型）1-退回/取回（原仓储）地址
        /// </summary>
        [SugarColumn(ColumnName = "AddressType")]
        public int? AddressType { get; set; }
        /// <summary>
        /// SellerID
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        
    }
}
