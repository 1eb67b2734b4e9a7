using System;
using SqlSugar;
namespace QUASATOR.Model;

///<summary>
///
///</summary>
[SugarTable("Amazon_ReviewSummaryMonitoring")]
public class AmazonReviewsummarymonitoring
{

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:False
    /// </summary>           
    [SugarColumn(ColumnName = "ID" ,IsPrimaryKey = true, IsIdentity = true)]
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
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "Asin")]
    public string? Asin { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "LastUpdate")]
    public DateTime? LastUpdate { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "Star1Count")]
    public int? Star1Count { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "Star2Count")]
    public int? Star2Count { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "Star3Count")]
    public int? Star3Count { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "Star4Count")]
    public int? Star4Count { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "Star5Count")]
    public int? Star5Count { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "TotalStar")]
    public decimal? TotalStar { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "TotalStarUpdateTime")]
    public DateTime? TotalStarUpdateTime { get; set; }

    /// <summary>
    /// Desc:
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "lastFindOrderTime")]
    public DateTime? LastFindOrderTime { get; set; }
}
