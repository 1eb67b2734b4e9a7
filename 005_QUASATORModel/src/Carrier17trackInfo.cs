/*
 * Maps rows of the Carrier_17track_Info table through SqlSugar and has no behavior of its own. A
 * string RecordID set by the caller is the key, Ptype is a nullable int and AddTime a nullable
 * date. Every other column is a string, so database values reach callers as text and any parsing
 * is up to them. The column names are snake_case or mixed case; ColumnName binds them to
 * PascalCase properties, and that string is what SqlSugar writes into SQL.
 */
using SqlSugar;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{
    [SugarTable("Carrier_17track_Info")]
    public  class Carrier17trackInfo 
    {
           public Carrier17trackInfo(){


           }

           [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
           public string RecordID { get; set; }

           /// <summary>
           /// Ptype is an int?, so a row can carry NULL; code that reads it has to handle the
           /// missing case rather than assume 0.
           /// </summary>
           [SugarColumn(ColumnName = "ptype")]
           public int? Ptype { get; set; }

           [SugarColumn(ColumnName = "PRecordID")]
           public string PRecordID { get; set; }

           [SugarColumn(ColumnName = "PNumber")]
           public string PNumber { get; set; }

           [SugarColumn(ColumnName = "Logistics_key")]
           public string LogisticsKey { get; set; }

           [SugarColumn(ColumnName = "Logistics_number")]
           public string LogisticsNumber { get; set; }

           [SugarColumn(ColumnName = "Logistics_e")]
           public string LogisticsE { get; set; }

           /// <summary>
           /// Logistics_b and Logistics_c share their column names with Carrier_17track_Detail, but
           /// they live in a separate table and nothing here keeps the two in step.
           /// </summary>
           [SugarColumn(ColumnName = "Logistics_b")]
           public string LogisticsB { get; set; }

           [SugarColumn(ColumnName = "Logistics_c")]
           public string LogisticsC { get; set; }

           [SugarColumn(ColumnName = "Logistics_w1")]
           public string LogisticsW1 { get; set; }

           [SugarColumn(ColumnName = "Logistics_w2")]
           public string LogisticsW2 { get; set; }

           /// <summary>
           /// A suffix letter in the column name becomes a trailing capital in the property, so
           /// Logistics_z0_a maps to LogisticsZ0A; new columns in this group follow the same
           /// pairing.
           /// </summary>
           [SugarColumn(ColumnName = "Logistics_z0_a")]
           public string LogisticsZ0A { get; set; }

           [SugarColumn(ColumnName = "Logistics_z0_b")]
           public string LogisticsZ0B { get; set; }

           [SugarColumn(ColumnName = "Logistics_z0_c")]
           public string LogisticsZ0C { get; set; }

           [SugarColumn(ColumnName = "Logistics_z0_d")]
           public string LogisticsZ0D { get; set; }

           [SugarColumn(ColumnName = "Logistics_z0_z")]
           public string LogisticsZ0Z { get; set; }

           [SugarColumn(ColumnName = "Logistics_z1")]
           public string LogisticsZ1 { get; set; }

           [SugarColumn(ColumnName = "Logistics_z2")]
           public string LogisticsZ2 { get; set; }

           [SugarColumn(ColumnName = "Logistics_z9")]
           public string LogisticsZ9 { get; set; }

           [SugarColumn(ColumnName = "Logistics_ygt1")]
           public string LogisticsYgt1 { get; set; }

           [SugarColumn(ColumnName = "Logistics_ygt2")]
           public string LogisticsYgt2 { get; set; }

           [SugarColumn(ColumnName = "Logistics_ygt9")]
           public string LogisticsYgt9 { get; set; }

           [SugarColumn(ColumnName = "Logistics_ylt1")]
           public string LogisticsYlt1 { get; set; }

           [SugarColumn(ColumnName = "Logistics_ylt2")]
           public string LogisticsYlt2 { get; set; }

           [SugarColumn(ColumnName = "Logistics_ylt9")]
           public string LogisticsYlt9 { get; set; }

           [SugarColumn(ColumnName = "Logistics_is1")]
           public string LogisticsIs1 { get; set; }

           [SugarColumn(ColumnName = "Logistics_is2")]
           public string LogisticsIs2 { get; set; }

           [SugarColumn(ColumnName = "Logistics_ln1")]
           public string LogisticsLn1 { get; set; }

           [SugarColumn(ColumnName = "Logistics_ln2")]
           public string LogisticsLn2 { get; set; }

           [SugarColumn(ColumnName = "Logistics_ln9")]
           public string LogisticsLn9 { get; set; }

           [SugarColumn(ColumnName = "Logistics_hs")]
           public string LogisticsHs { get; set; }

           [SugarColumn(ColumnName = "Logistics_f")]
           public string LogisticsF { get; set; }

           [SugarColumn(ColumnName = "Logistics_yt")]
           public string LogisticsYt { get; set; }

           /// <summary>
           /// ColumnName keeps the column's exact mixed case, as in Logistics_zex_trC, while the
           /// property flattens it to LogisticsZexTrc. SqlSugar matches by the attribute string, so
           /// renaming only the property leaves the mapping intact.
           /// </summary>
           [SugarColumn(ColumnName = "Logistics_zex_trC")]
           public string LogisticsZexTrc { get; set; }

           [SugarColumn(ColumnName = "Logistics_zex_trN")]
           public string LogisticsZexTrn { get; set; }

           [SugarColumn(ColumnName = "Logistics_zex_dtS")]
           public string LogisticsZexDts { get; set; }

           [SugarColumn(ColumnName = "Logistics_zex_dtP")]
           public string LogisticsZexDtp { get; set; }

           [SugarColumn(ColumnName = "Logistics_zex_dtD")]
           public string LogisticsZexDtd { get; set; }

           [SugarColumn(ColumnName = "Logistics_zex_dtL")]
           public string LogisticsZexDtl { get; set; }

           [SugarColumn(ColumnName = "Logistics_zex_dt")]
           public string LogisticsZexDt { get; set; }

           [SugarColumn(ColumnName = "Logistics_zex_psex")]
           public string LogisticsZexPsex { get; set; }

           /// <summary>
           /// AddTime and AddUser use camelCase column names, unlike the Logistics_ columns.
           /// AddTime is nullable, so a row may lack it.
           /// </summary>
           [SugarColumn(ColumnName = "addTime")]
           public DateTime? AddTime { get; set; }

           [SugarColumn(ColumnName = "addUser")]
           public string AddUser { get; set; }
    }
}
