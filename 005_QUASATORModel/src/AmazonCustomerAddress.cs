using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 实体类AmazonCustomerAddress (属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [SugarTable("AmazonCustomerAddress")]
    public class AmazonCustomerAddress
    {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>        
        [SugarColumn(ColumnName = "ID", IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// Desc:序列ID
        /// Default:
        /// Nullable:True
        /// </summary>        
        [SugarColumn(ColumnName = "orderId", IsPrimaryKey = true)]
        public string OrderId { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "street1")]
        public string Street1 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "street2")]
        public string Street2 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "city")]
        public string City { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "State")]
        public string State { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "zip")]
        public string Zip { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "country")]
        public string Country { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "phone")]
        public string Phone { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "addTime")]
        public DateTime? AddTime { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "addUser")]
        public string AddUser { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "updateTime")]
        public DateTime? UpdateTime { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "updateUserID")]
        public string UpdateUserID { get; set; }

        /// <summary>
        /// Desc:亚马逊联系地址
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "CustomerAddress")]
        public string CustomerAddress { get; set; }

    }
}
