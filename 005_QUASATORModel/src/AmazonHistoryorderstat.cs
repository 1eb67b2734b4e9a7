/*
 * Maps a row of Amazon_HistoryOrderStat: a quantity per seller, merchant SKU and day, with the
 * source table it came from.
 */
using SqlSugar;
using System;
namespace QUASATOR.Model
{
    [SugarTable("Amazon_HistoryOrderStat")]
    public  class AmazonHistoryorderstat
    {
           /// <summary>
           /// ID is an identity key, so SqlSugar omits it from inserts and the database assigns it.
           /// </summary>
           [SugarColumn(ColumnName="ID",IsPrimaryKey=true, IsIdentity=true)]
           public int ID {get;set;}

           [SugarColumn(ColumnName="CurDay")]
           public DateTime CurDay {get;set;}

           [SugarColumn(ColumnName="SellerID")]
           public string SellerID {get;set;}

           [SugarColumn(ColumnName="MerchantSKU")]
           public string MerchantSKU {get;set;}

           /// <summary>
           /// Quantity is a non-nullable int, so an unset value is inserted as 0.
           /// </summary>
           [SugarColumn(ColumnName="Quantity")]
           public int Quantity {get;set;}

           [SugarColumn(ColumnName="InputDate")]
           public DateTime? InputDate {get;set;}

           [SugarColumn(ColumnName="SourceTable")]
           public string SourceTable {get;set;}

    }
}
