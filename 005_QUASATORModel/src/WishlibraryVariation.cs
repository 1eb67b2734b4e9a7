using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Variant of a library product. LibraryID holds the owning WishLibrary.ID and ParentSku
    /// repeats the product's parent SKU. Inventory, Price and Shipping are non-nullable, so an
    /// unset variant saves as 0 stock, 0 price and 0 shipping rather than null. Id is an identity
    /// column.
    /// </summary>
    [SugarTable("WishLibrary_Variation")]
    public class WishlibraryVariation
    {
           /// <summary>
           /// Parameterless constructor used by SqlSugar. LibraryID defaults to 0 unless it is
           /// assigned. Nothing here checks that a matching library row exists.
           /// </summary>
           public WishlibraryVariation(){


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
           [SugarColumn(ColumnName="LibraryID")]
           public int LibraryID {get;set;}
    }
}
