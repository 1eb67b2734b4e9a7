using System;
using SqlSugar;
namespace QUASATOR.Model;

///<summary>
///
///</summary>
[SugarTable("Amazon_ReviewMonitoring_bak")]
public class AmazonReviewmonitoringBak
{

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:False
    /// </summary>           
    [SugarColumn(ColumnName = "ID", IsIdentity = true)]
    public int ID { get; set; }

    /// <summary>
    /// Desc:卖家ID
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
    [SugarColumn(ColumnName = "MarketPlaceName")]
    public string? MarketPlaceName { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:False
    /// </summary>           
    [SugarColumn(ColumnName = "Date")]
    public DateTime Date { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "ASIN")]
    public string? ASIN { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "BuyerID")]
    public string? BuyerID { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "Name")]
    public string? Name { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "IsRealname")]
    public bool? IsRealname { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "AmazonVerifiedPurchase")]
    public bool? AmazonVerifiedPurchase { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "Title")]
    public string? Title { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "ContentText")]
    public string? ContentText { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:False
    /// </summary>           
    [SugarColumn(ColumnName = "Star")]
    public int Star { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:False
    /// </summary>           
    [SugarColumn(ColumnName = "AddDate")]
    public DateTime AddDate { get; set; }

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
    [SugarColumn(ColumnName = "Notes")]
    public string? Notes { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "ReviewID")]
    public string? ReviewID { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "Remark")]
    public string? Remark { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "DealStatus")]
    public string? DealStatus { get; set; }
}
