using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 实体类AmazonCustomerInfo (属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [SugarTable("AmazonCustomerInfo")]
    public class AmazonCustomerInfo
    {
        /// <summary>
        /// Desc:ID
        /// Default:
        /// Nullable:False
        /// </summary>        
        [SugarColumn(ColumnName = "ID", IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// Desc:Email
        /// Default:
        /// Nullable:True
        /// </summary>        
        [SugarColumn(ColumnName = "Email", IsPrimaryKey = true)]
        public string Email { get; set; }

        /// <summary>
        /// Desc:Sex
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Sex")]
        public string Sex { get; set; }

        /// <summary>
        /// Desc:重要事件
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ImportantEvent")]
        public string ImportantEvent { get; set; }

        /// <summary>
        /// Desc:性格分析
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "CharacterAnalysis")]
        public string CharacterAnalysis { get; set; }

        /// <summary>
        /// Desc:潜在客户类型
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PotentialCustomerType")]
        public string PotentialCustomerType { get; set; }

    }
}
