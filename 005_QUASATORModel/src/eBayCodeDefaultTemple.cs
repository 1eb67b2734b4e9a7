/*
 * Maps rows of the eBayCodeDefaultTemple table through SqlSugar: an int Code that the database
 * generates as identity primary key, plus nullable Name and IsValid text columns.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("eBayCodeDefaultTemple")]
    public partial class EBayCodeDefaultTemple
    {
           /// <summary>
           /// Sets nothing; Code stays 0 on a new object until the generated value is read back
           /// from the database.
           /// </summary>
           public EBayCodeDefaultTemple(){


           }
           /// <summary>
           /// Desc:Code
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="Code",IsPrimaryKey =true,IsIdentity =true)]
           public int Code {get;set;}

           /// <summary>
           /// Desc:Name
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Name")]
           public string Name {get;set;}

           /// <summary>
           /// Desc:IsValid
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="IsValid")]
           public string IsValid {get;set;}
    }
}
