using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("Country")]
    public partial class Country
    {
           /// <summary>
           /// Maps one country row whose primary key is the string column JX. CName and EName hold
           /// the Chinese and English names. FQ, PYFQ and HKPostFQ are three independent nullable
           /// text columns, so each one may be empty for a given country.
           /// </summary>
           public Country(){


           }
           /// <summary>
           /// Desc:JX
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="JX",IsPrimaryKey =true)]
           public string JX {get;set;}

           /// <summary>
           /// Desc:CName
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="CName")]
           public string CName {get;set;}

           /// <summary>
           /// Desc:EName
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="EName")]
           public string EName {get;set;}

           /// <summary>
           /// Desc:FQ
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="FQ")]
           public string FQ {get;set;}

           /// <summary>
           /// Desc:PYFQ
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="PYFQ")]
           public string PYFQ {get;set;}

           /// <summary>
           /// Desc:HKPostFQ
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="HKPostFQ")]
           public string HKPostFQ {get;set;}
    }
}
