using System;
using SqlSugar;
namespace QUASATOR.Model;

///<summary>
///图片域名更改信息表
///</summary>
[SugarTable("Amazon_TemInfoRule")]
public class AmazonTeminforule
{

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:False
    /// </summary>           
    [SugarColumn(ColumnName = "ID" ,IsPrimaryKey = true, IsIdentity = true)]
    public int ID { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "SellerID")]
    public string? SellerID { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "ImgOldDomain")]
    public string? ImgOldDomain { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "ImgNewDomain")]
    public string? ImgNewDomain { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "SKUGenerateRule")]
    public string? SKUGenerateRule { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "InputDate")]
    public DateTime? InputDate { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "InputUserID")]
    public string? InputUserID { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "UpdateDate")]
    public DateTime? UpdateDate { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "UpdateUserID")]
    public string? UpdateUserID { get; set; }
}
