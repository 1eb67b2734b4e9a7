using System;
using SqlSugar;
namespace QUASATOR.Model;

///<summary>
///
///</summary>
[SugarTable("AmazonUpcManagement")]
public class AmazonUpcManagement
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
    [SugarColumn(ColumnName = "UPC")]
    public string? UPC { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "Status")]
    public string? Status { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "AddUser")]
    public string? AddUser { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "AddTime")]
    public DateTime? AddTime { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "Updater")]
    public string? Updater { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "UpdateTime")]
    public DateTime? UpdateTime { get; set; }
}
