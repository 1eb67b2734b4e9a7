/*
 * Maps rows of the eBatDefaultLocationConfig table, whose name SqlSugar takes from the attribute
 * rather than from the class name, to an identity-keyed record with three nullable text columns:
 * ExcludeShipToLocation, Country and City.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("eBatDefaultLocationConfig")]
    public partial class EBatDefaultLocationConfig
    {
           /// <summary>
           /// Sets nothing; ID stays 0 on a new object because IsIdentity has SqlSugar leave that
           /// column out of inserts and let the database generate it.
           /// </summary>
           public EBatDefaultLocationConfig(){


           }
           /// <summary>
           /// Desc:ID
           /// Default:
           /// Nullable:False
           /// </summary>           
           [SugarColumn(ColumnName="ID",IsPrimaryKey =true,IsIdentity =true)]
           public int ID {get;set;}

           /// <summary>
           /// Desc:ExcludeShipToLocation
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="ExcludeShipToLocation")]
           public string ExcludeShipToLocation {get;set;}

           /// <summary>
           /// Desc:Country
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="Country")]
           public string Country {get;set;}

           /// <summary>
           /// Desc:City
           /// Default:
           /// Nullable:True
           /// </summary>           
           [SugarColumn(ColumnName="City")]
           public string City {get;set;}
    }
}
