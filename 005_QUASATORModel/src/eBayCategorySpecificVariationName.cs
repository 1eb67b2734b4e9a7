/*
 * Maps rows of eBayCategorySpecificVariationName through SqlSugar, each pairing a nullable
 * CatogoryId with a Name, an IfVariation text flag, a SelectionMode text and an AddTime. Unlike
 * the identity-keyed entities alongside it, no property carries IsPrimaryKey or IsIdentity, so
 * these attributes give SqlSugar no key and nothing here generates Id.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("eBayCategorySpecificVariationName")]
    public partial class EBayCategorySpecificVariationName
    {
           /// <summary>
           /// Does not assign Id, so callers must set the non-nullable Guid themselves before
           /// inserting, for example with Guid.NewGuid(); the remaining properties start null.
           /// </summary>
           public EBayCategorySpecificVariationName(){


           }
           /// <summary>
           /// Desc:Id
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="Id")]
           public Guid Id {get;set;}

           /// <summary>
           /// Desc:CatogoryId
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="CatogoryId")]
           public int? CatogoryId {get;set;}

           /// <summary>
           /// Desc:Name
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Name")]
           public string Name {get;set;}

           /// <summary>
           /// Desc:IfVariation
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IfVariation")]
           public string IfVariation {get;set;}

           /// <summary>
           /// Desc:SelectionMode
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="SelectionMode")]
           public string SelectionMode {get;set;}

           /// <summary>
           /// Desc:AddTime
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="AddTime")]
           public DateTime? AddTime {get;set;}

    }
}
