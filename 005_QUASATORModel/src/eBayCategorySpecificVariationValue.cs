/*
 * Maps rows of eBayCategorySpecificVariationValue, each holding a Value text for a Name under a
 * nullable CatogoryId; it shares the CatogoryId and Name columns, with the same types, with
 * EBayCategorySpecificVariationName, and has no key attribute.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("eBayCategorySpecificVariationValue")]
    public partial class EBayCategorySpecificVariationValue
    {
           /// <summary>
           /// Leaves all four properties null; here even Id is a nullable Guid, so a row may lack
           /// it.
           /// </summary>
           public EBayCategorySpecificVariationValue(){


           }
           /// <summary>
           /// Desc:Id
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Id")]
           public Guid? Id {get;set;}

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
           /// Desc:Value
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Value")]
           public string Value {get;set;}

    }
}
