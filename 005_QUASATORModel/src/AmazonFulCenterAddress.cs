/*
 * Maps a row of the AmazonFulCenterAddress table for SqlSugar. A row holds a fulfillment center's
 * marketplace, identifiers, carton-quantity SAN code, postal address, SAN code, audit stamps and
 * an IsValid marker. The class carries no logic. SqlSugar reads the SugarTable and SugarColumn
 * attributes to build its SQL, so each ColumnName must match the database column exactly.
 */
using SqlSugar;
using System;
namespace QUASATOR.Model
{
    [SugarTable("AmazonFulCenterAddress")]
    public  class AmazonFulCenterAddress
    {
           [SugarColumn(ColumnName="MarketPlaceName")]
           public string MarketPlaceName {get;set;}

           /// <summary>
           /// AmazonIdentifier is the primary key and is not an identity column, so the caller must
           /// set a unique value before insert. SqlSugar updates and deletes by entity find their
           /// row through this value.
           /// </summary>
           [SugarColumn(ColumnName="AmazonIdentifier" , IsPrimaryKey=true)]
           public string AmazonIdentifier {get;set;}

           [SugarColumn(ColumnName="FulfillmentCenter")]
           public string FulfillmentCenter {get;set;}

           [SugarColumn(ColumnName="CartonQtySANCode")]
           public string CartonQtySANCode {get;set;}

           [SugarColumn(ColumnName="Name")]
           public string Name {get;set;}

           [SugarColumn(ColumnName="Street1")]
           public string Street1 {get;set;}

           [SugarColumn(ColumnName="Street2")]
           public string Street2 {get;set;}

           [SugarColumn(ColumnName="City")]
           public string City {get;set;}

           [SugarColumn(ColumnName="State")]
           public string State {get;set;}

           [SugarColumn(ColumnName="PostalCode")]
           public string PostalCode {get;set;}

           [SugarColumn(ColumnName="CountryCode")]
           public string CountryCode {get;set;}

           [SugarColumn(ColumnName="SANCode")]
           public string SANCode {get;set;}

           [SugarColumn(ColumnName="InputDate")]
           public DateTime? InputDate {get;set;}

           [SugarColumn(ColumnName="InputUserID")]
           public string InputUserID {get;set;}

           [SugarColumn(ColumnName="UpdateDate")]
           public DateTime? UpdateDate {get;set;}

           [SugarColumn(ColumnName="UpdateUserID")]
           public string UpdateUserID {get;set;}

           [SugarColumn(ColumnName="IsValid")]
           public string IsValid {get;set;}

    }
}
