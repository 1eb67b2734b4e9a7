using System;

namespace QUASATOR.Model
{
    using System;
    
    using SqlSugar;


    /// <summary>
    /// eBayShippingLocationDetails:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [SugarTable("eBayShippingLocationDetails")]
    public class EBayShippingLocationDetails
    {

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "Site")]
           public string Site { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "ShippingLocation")]
           public string ShippingLocation { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "Description")]
           public string Description { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "isShow")]
           public int? IsShow { get; set; }

    }
}
