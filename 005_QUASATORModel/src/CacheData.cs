/*
 * Maps rows of the CacheData table through SqlSugar: an integer id generated by the database, a
 * string data payload and a nullable update time. The lowercase column names are bound to
 * PascalCase properties.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("CacheData")]
    public  class CacheData 
    {
           public CacheData(){


           }

           [SugarColumn(ColumnName = "id", IsPrimaryKey = true, IsIdentity = true)]
           public int Id { get; set; }

           [SugarColumn(ColumnName = "data")]
           public string Data { get; set; }

           [SugarColumn(ColumnName = "update_time")]
           public DateTime? UpdateTime { get; set; }
    }
}
