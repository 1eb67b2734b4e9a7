/*
 * Maps a row of Amazon_KeywordsListing: an ASIN within a marketplace with its title and image URL,
 * plus input and update audit fields and an IsValid marker.
 */
using SqlSugar;
using System;
namespace QUASATOR.Model
{
    [SugarTable("Amazon_KeywordsListing")]
    public  class AmazonKeywordslisting
    {
           /// <summary>
           /// Identity key assigned by the database on insert.
           /// </summary>
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true, IsIdentity=true)]
           public int ID {get;set;}

           [SugarColumn(ColumnName="MarketPlaceName")]
           public string MarketPlaceName {get;set;}

           [SugarColumn(ColumnName="Asin")]
           public string Asin {get;set;}

           [SugarColumn(ColumnName="Title")]
           public string Title {get;set;}

           [SugarColumn(ColumnName="ImageUrl")]
           public string ImageUrl {get;set;}

           [SugarColumn(ColumnName="InputDate")]
           public DateTime? InputDate {get;set;}

           [SugarColumn(ColumnName="InputUserID")]
           public string InputUserID {get;set;}

           [SugarColumn(ColumnName="UpdateTime")]
           public DateTime? UpdateTime {get;set;}

           [SugarColumn(ColumnName="UpdateUserID")]
           public string UpdateUserID {get;set;}

           /// <summary>
           /// IsValid is a string column, not a bool, so any comparison against it is done on text.
           /// </summary>
           [SugarColumn(ColumnName="IsValid")]
           public string IsValid {get;set;}

    }
}
