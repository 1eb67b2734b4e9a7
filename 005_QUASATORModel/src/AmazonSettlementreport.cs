using System;
using SqlSugar;
namespace QUASATOR.Model;

///<summary>
///
///</summary>
[SugarTable("Amazon_SettlementReport")]
public class AmazonSettlementreport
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
    [SugarColumn(ColumnName = "merchantid")]
    public string? Merchantid { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "marketplacename")]
    public string? Marketplacename { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "settlementid")]
    public string? Settlementid { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "settlementstartdate")]
    public DateTime Settlementstartdate { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "settlementenddate")]
    public DateTime Settlementenddate { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "depositdate")]
    public DateTime? Depositdate { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "totalamount")]
    public decimal? Totalamount { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "currency")]
    public string? Currency { get; set; }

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
    [SugarColumn(ColumnName = "ImportStatus")]
    public string? ImportStatus { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "ReportID")]
    public string? ReportID { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "AvailableDate")]
    public DateTime? AvailableDate { get; set; }
}
