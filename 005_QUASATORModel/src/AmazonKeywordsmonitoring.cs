/*
 * Maps a row of Amazon_KeywordsMonitoring: an ASIN in a marketplace tracked against a string of
 * search keywords. Each row has a record id, audit fields, a status, a validity marker, the last
 * rank and when it was updated, a flag and a remark.
 */
using SqlSugar;
using System;
namespace QUASATOR.Model
{
    [SugarTable("Amazon_KeywordsMonitoring")]
    public  class AmazonKeywordsmonitoring
    {
           /// <summary>
           /// Identity key assigned by the database; RecordID below is a separate string column
           /// with its own value.
           /// </summary>
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true, IsIdentity=true)]
           public int ID {get;set;}

           [SugarColumn(ColumnName="RecordID")]
           public string RecordID {get;set;}

           [SugarColumn(ColumnName="MarketPlaceName")]
           public string MarketPlaceName {get;set;}

           [SugarColumn(ColumnName="Asin")]
           public string Asin {get;set;}

           [SugarColumn(ColumnName="InputUserID")]
           public string InputUserID {get;set;}

           [SugarColumn(ColumnName="InputDate")]
           public DateTime? InputDate {get;set;}

           [SugarColumn(ColumnName="UpdateUserID")]
           public string UpdateUserID {get;set;}

           [SugarColumn(ColumnName="UpdateDate")]
           public DateTime? UpdateDate {get;set;}

           /// <summary>
           /// Status is a non-nullable int, unlike LastRank and Flagged, so an insert writes 0 when
           /// it is left unset.
           /// </summary>
           [SugarColumn(ColumnName="Status")]
           public int Status {get;set;}

           [SugarColumn(ColumnName="IsValid")]
           public string IsValid {get;set;}

           [SugarColumn(ColumnName="SearchKeywords")]
           public string SearchKeywords {get;set;}

           [SugarColumn(ColumnName="LastUpdateRankTime")]
           public DateTime? LastUpdateRankTime {get;set;}

           [SugarColumn(ColumnName="LastRank")]
           public int? LastRank {get;set;}

           [SugarColumn(ColumnName="Flagged")]
           public int? Flagged {get;set;}

           [SugarColumn(ColumnName="Remark")]
           public string Remark {get;set;}

    }
}
