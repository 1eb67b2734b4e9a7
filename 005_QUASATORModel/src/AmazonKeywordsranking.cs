/*
 * Maps a row of Amazon_KeywordsRanking: one rank reading for an ASIN in a marketplace and seller.
 * Each row has a rank category, a PRecordID, input stamps and a validity marker.
 */
using SqlSugar;
using System;
namespace QUASATOR.Model
{
    [SugarTable("Amazon_KeywordsRanking")]
    public  class AmazonKeywordsranking
    {
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true, IsIdentity=true)]
           public int ID {get;set;}

           [SugarColumn(ColumnName="PRecordID")]
           public string PRecordID {get;set;}

           [SugarColumn(ColumnName="SellerID")]
           public string SellerID {get;set;}

           [SugarColumn(ColumnName="MarketPlaceName")]
           public string MarketPlaceName {get;set;}

           [SugarColumn(ColumnName="Asin")]
           public string Asin {get;set;}

           /// <summary>
           /// Rank is a non-nullable int, so an unset rank is inserted as 0.
           /// </summary>
           [SugarColumn(ColumnName="Rank")]
           public int Rank {get;set;}

           [SugarColumn(ColumnName="RankCategory")]
           public string RankCategory {get;set;}

           /// <summary>
           /// InputDate and InputDateTime are two separate nullable columns; setting one does not
           /// fill the other.
           /// </summary>
           [SugarColumn(ColumnName="InputDate")]
           public DateTime? InputDate {get;set;}

           [SugarColumn(ColumnName="InputDateTime")]
           public DateTime? InputDateTime {get;set;}

           [SugarColumn(ColumnName="InputUserID")]
           public string InputUserID {get;set;}

           [SugarColumn(ColumnName="IsValid")]
           public string IsValid {get;set;}

    }
}
