/*
 * Maps rows of the Carrier_17track_Detail table through SqlSugar. The SugarTable name differs from
 * the class name, so raw SQL must use the table name while SqlSugar queries use the class. Every
 * column is a string: a RecordID key set by the caller, PRecordID, LogisticsPRecordID and five
 * Logistics_ columns.
 */
using SqlSugar;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("Carrier_17track_Detail")]
    public  class Carrier17trackDetail 
    {
           public Carrier17trackDetail(){


           }

           [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
           public string RecordID { get; set; }

           [SugarColumn(ColumnName = "PRecordID")]
           public string PRecordID { get; set; }

           [SugarColumn(ColumnName = "LogisticsPRecordID")]
           public string LogisticsPRecordID { get; set; }

           [SugarColumn(ColumnName = "Logistics_a")]
           public string LogisticsA { get; set; }

           [SugarColumn(ColumnName = "Logistics_b")]
           public string LogisticsB { get; set; }

           [SugarColumn(ColumnName = "Logistics_c")]
           public string LogisticsC { get; set; }

           [SugarColumn(ColumnName = "Logistics_d")]
           public string LogisticsD { get; set; }

           [SugarColumn(ColumnName = "Logistics_z")]
           public string LogisticsZ { get; set; }
    }
}
