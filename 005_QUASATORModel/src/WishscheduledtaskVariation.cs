using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Variant rows for a scheduled task, linked through the required taskID column. The layout
    /// otherwise mirrors WishLibrary_Variation. Inventory, Price and Shipping save as 0 when they
    /// are not set.
    /// </summary>
    [SugarTable("WishScheduledTask_Variation")]
    public class WishscheduledtaskVariation
    {
           /// <summary>
           /// Parameterless constructor used by SqlSugar. TaskID defaults to 0 unless it is
           /// assigned, and nothing here checks that the task exists.
           /// </summary>
           public WishscheduledtaskVariation(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="id",IsPrimaryKey=true,IsIdentity =true)]
           public int Id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="parent_sku")]
           public string ParentSku {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="sku")]
           public string Sku {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="inventory")]
           public int Inventory {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="price")]
           public decimal Price {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="shipping")]
           public decimal Shipping {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="color")]
           public string Color {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="size")]
           public string Size {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="enabled")]
           public bool? Enabled {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="all_images")]
           public string AllImages {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="min_shipping_time")]
           public int? MinShippingTime {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="max_shipping_time")]
           public int? MaxShippingTime {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="msrp")]
           public decimal? Msrp {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="main_image")]
           public string MainImage {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="taskID")]
           public int TaskID {get;set;}
    }
}
