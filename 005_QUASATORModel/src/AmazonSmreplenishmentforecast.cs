using System;
using SqlSugar;
using System.ComponentModel.DataAnnotations;
namespace QUASATOR.Model;

///<summary>
/// 备货计算说明
///</summary>
[SugarTable("Amazon_SMReplenishmentForecast")]
public class AmazonSmreplenishmentforecast
{

    /// <summary>
    /// Desc:关联算法参数ID
    /// Default:
    /// Nullable:False
    /// </summary>           
    [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
    public string? RecordID { get; set; }

    /// <summary>
    /// Desc:卖家ID
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "SellerID")]
    public string? SellerID { get; set; }

    /// <summary>
    /// Desc:运输渠道
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "ShippingMethod")]
    public string? ShippingMethod { get; set; }

    /// <summary>
    /// Desc:运输天数
    /// Default:
    /// Nullable:False
    /// </summary>           
    [SugarColumn(ColumnName = "ArrivalDays")]
    public int ArrivalDays { get; set; }

    /// <summary>
    /// Desc:备注
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "Remark")]
    public string? Remark { get; set; }

    /// <summary>
    /// Desc:是否默认算法
    /// Default:
    /// Nullable:True
    /// </summary>           
    [SugarColumn(ColumnName = "IsDefault")]
    public bool? IsDefault { get; set; }
}
