using System;

namespace QUASATOR.Model
{
    using System;
    
    using SqlSugar;


    /// <summary>
    /// eBaySelling_Variation:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [SugarTable("eBaySelling_Variation")]
    public class EbaysellingVariation
    {

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName="ItemID", IsPrimaryKey = true)]
           public string ItemID { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName="SKU", IsPrimaryKey = true)]
           public string SKU { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "ItemTitle")]
           public string ItemTitle { get; set; }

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
           [SugarColumn(ColumnName = "QuantityAvailable")]
           public int? QuantityAvailable { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "QuantitySold")]
           public int? QuantitySold { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "StartPrice")]
           public decimal? StartPrice { get; set; }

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

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "UPC")]
           public string UPC { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "EAN")]
           public string EAN { get; set; }

           /// <summary>
           /// Desc:(null)
           /// Default:(null)
           /// Nullable:True
           /// </summary>
           [SugarColumn(ColumnName = "ISBN")]
           public string ISBN { get; set; }

    }
}
