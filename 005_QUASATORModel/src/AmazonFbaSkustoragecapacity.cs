using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_FBA_SKUStorageCapacity")]
    public partial class AmazonFbaSkustoragecapacity
    {
           /// <summary>
           /// Row type for the Amazon_FBA_SKUStorageCapacity table, holding restock and storage
           /// figures for each seller SKU. The constructor leaves everything null except ID. Almost
           /// every quantity is int?, so null means the figure was not supplied, which differs from
           /// 0. Code that adds figures together, for example available + inbound + reserved, has
           /// to handle null explicitly, because in C# any arithmetic with a null int? gives null.
           /// SalesT30 and RecommendedOrderDate are strings rather than numbers or dates, so
           /// sorting or comparing them follows text order: "9" sorts after "10". LastDate and
           /// LastDateTime are separate nullable columns, and nothing here keeps them in step with
           /// each other. Several ColumnName values start with a lower-case letter while their
           /// properties are PascalCase. Queries built through SqlSugar use the mapped name, but
           /// raw SQL has to use the database spelling. ID is assigned by the database.
           /// </summary>
           public AmazonFbaSkustoragecapacity(){


           }
           /// <summary>
           /// Desc:自动编号
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="ID",IsPrimaryKey = true,IsIdentity = true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:销售用户ID
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SellerID")]
           public string SellerID {get;set;}

           /// <summary>
           /// Desc:sellerSku
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SellerSKU")]
           public string SellerSKU {get;set;}

           /// <summary>
           /// Desc:ASIN
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ASIN")]
           public string ASIN {get;set;}

           /// <summary>
           /// Desc:salesT30
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="salesT30")]
           public string SalesT30 {get;set;}

           /// <summary>
           /// Desc:salesQuantityLast30Days
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="salesQuantityLast30Days")]
           public int? SalesQuantityLast30Days {get;set;}

           /// <summary>
           /// Desc:recommendedOrderQuantity
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="recommendedOrderQuantity")]
           public int? RecommendedOrderQuantity {get;set;}

           /// <summary>
           /// Desc:recommendedOrderDate
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="recommendedOrderDate")]
           public string RecommendedOrderDate {get;set;}

           /// <summary>
           /// Desc:totalDaysOfSupply
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="totalDaysOfSupply")]
           public int? TotalDaysOfSupply {get;set;}

           /// <summary>
           /// Desc:daysOfSupplyAtAFN
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="daysOfSupplyAtAFN")]
           public int? DaysOfSupplyAtAFN {get;set;}

           /// <summary>
           /// Desc:totalInventorySupplyAtAmazon
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="totalInventorySupplyAtAmazon")]
           public int? TotalInventorySupplyAtAmazon {get;set;}

           /// <summary>
           /// Desc:maximumRestockQuantity
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="maximumRestockQuantity")]
           public int? MaximumRestockQuantity {get;set;}

           /// <summary>
           /// Desc:maximumAllowedInventorySupplyAtAmazon
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="maximumAllowedInventorySupplyAtAmazon")]
           public int? MaximumAllowedInventorySupplyAtAmazon {get;set;}

           /// <summary>
           /// Desc:totalUtilizationInformation
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="totalUtilizationInformation")]
           public int? TotalUtilizationInformation {get;set;}

           /// <summary>
           /// Desc:InventorySupplyavailable
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="InventorySupplyavailable")]
           public int? InventorySupplyavailable {get;set;}

           /// <summary>
           /// Desc:InventorySupplyinbound
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="InventorySupplyinbound")]
           public int? InventorySupplyinbound {get;set;}

           /// <summary>
           /// Desc:InventorySupplyreserved
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="InventorySupplyreserved")]
           public int? InventorySupplyreserved {get;set;}

           /// <summary>
           /// Desc:InventorySupplytotal
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="InventorySupplytotal")]
           public int? InventorySupplytotal {get;set;}

           /// <summary>
           /// Desc:LastDate
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="LastDate")]
           public DateTime? LastDate {get;set;}

           /// <summary>
           /// Desc:LastDateTime
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="LastDateTime")]
           public DateTime? LastDateTime {get;set;}

           /// <summary>
           /// Desc:FNSKU
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="FNSKU")]
           public string FNSKU {get;set;}
    }
}
