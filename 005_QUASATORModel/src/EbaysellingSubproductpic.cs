using System;

namespace QUASATOR.Model
{
    using System;
    
    using SqlSugar;


    /// <summary>
    /// eBaySelling_SubProductPic:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [SugarTable("eBaySelling_SubProductPic")]
    public class EbaysellingSubproductpic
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
           [SugarColumn(ColumnName = "ExternalPictureURL")]
           public string ExternalPictureURL { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "VariationName1")]
           public string VariationName1 { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "VariatoinValue1")]
           public string VariatoinValue1 { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "VariationName2")]
           public string VariationName2 { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "VariatoinValue2")]
           public string VariatoinValue2 { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "VariationName3")]
           public string VariationName3 { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "VariatoinValue3")]
           public string VariatoinValue3 { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "AddUser")]
           public string AddUser { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "AddDate")]
           public DateTime? AddDate { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "Updater")]
           public string Updater { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "UpdateTime")]
           public DateTime? UpdateTime { get; set; }

    }
}
