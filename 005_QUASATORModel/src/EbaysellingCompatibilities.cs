using System;

namespace QUASATOR.Model
{
    using System;
    
    using SqlSugar;


    /// <summary>
    /// eBaySelling_Compatibilities:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [SugarTable("eBaySelling_Compatibilities")]
    public class EbaysellingCompatibilities
    {

           /// <summary>
           /// Desc:主键ID
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName="Id", IsPrimaryKey = true, IsIdentity = true)]
           public int Id { get; set; }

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
           [SugarColumn(ColumnName = "Compatibilitiy")]
           public string Compatibilitiy { get; set; }

    }
}
