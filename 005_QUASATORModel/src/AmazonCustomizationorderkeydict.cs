using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 实体类AmazonCustomizationorderkeydict (属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [SugarTable("Amazon_CustomizationOrderKeyDict")]
    public class AmazonCustomizationorderkeydict
    {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// Desc:原始订制信息key
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OldKey")]
        public string OldKey { get; set; }

        /// <summary>
        /// Desc:处理后的订制信息key
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "NewKey")]
        public string NewKey { get; set; }

        /// <summary>
        /// Desc:添加时间
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "AddTime")]
        public DateTime AddTime { get; set; }

        /// <summary>
        /// Desc:添加人
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "AddUserID")]
        public string AddUserID { get; set; }

    }
}
