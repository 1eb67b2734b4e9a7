using System;

namespace QUASATOR.Model
{
    using System;
    
    using SqlSugar;


    /// <summary>
    /// eBaySelling_ItemSpecifics:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [SugarTable("eBaySelling_ItemSpecifics")]
    public class EbaysellingItemspecifics
    {

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName="ID", IsPrimaryKey = true, IsIdentity = true)]
           public int ID { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "ItemID")]
           public string ItemID { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "KeyName")]
           public string KeyName { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "KeyValue")]
           public string KeyValue { get; set; }

    }
}
