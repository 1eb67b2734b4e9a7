/*
 * Maps one row of the CustomsInfo table through SqlSugar, holding per-SKU customs declaration
 * data: Chinese and English titles, a declared value, a declared weight and an HS code. Sku is the
 * primary key and is not marked as identity, so each insert must carry its own Sku value, unique
 * across the table.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("CustomsInfo")]
    public partial class CustomsInfo
    {
           /// <summary>
           /// Leaves every property unset: strings start null, and the nullable decimals
           /// DeclaredValue and DeclaredWeight start null rather than zero, so an unknown value
           /// stays distinct from a declared zero.
           /// </summary>
           public CustomsInfo(){


           }
           /// <summary>
           /// Desc:Sku
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="Sku",IsPrimaryKey =true)]
           public string Sku {get;set;}

           /// <summary>
           /// Desc:CustomsTitleCN
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="CustomsTitleCN")]
           public string CustomsTitleCN {get;set;}

           /// <summary>
           /// Desc:CustomsTitleEN
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="CustomsTitleEN")]
           public string CustomsTitleEN {get;set;}

           /// <summary>
           /// Desc:DeclaredValue
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="DeclaredValue")]
           public decimal? DeclaredValue {get;set;}

           /// <summary>
           /// Desc:DeclaredWeight
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="DeclaredWeight")]
           public decimal? DeclaredWeight {get;set;}

           /// <summary>
           /// Desc:HSCODE
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="HSCODE")]
           public string HSCODE {get;set;}

    }
}
