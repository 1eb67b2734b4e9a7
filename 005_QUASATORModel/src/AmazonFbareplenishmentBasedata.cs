/*
 * Maps the Amazon_FBAreplenishment_BaseData table for SqlSugar. Each row holds a SellerID, an
 * ASIN, day settings such as PurArriveDays, MinSalesDay, MaxSalesDay and PurchasePeriod, and a
 * free-text remark, with ID as the generated key.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_FBAreplenishment_BaseData")]
    public class AmazonFbareplenishmentBasedata
    {
        public AmazonFbareplenishmentBasedata(){

        }

        [SugarColumn(ColumnName="ID",IsPrimaryKey = true, IsIdentity = true)]
        public int ID {get;set;}

        [SugarColumn(ColumnName="SellerID")]
        public string SellerID {get;set;}

        [SugarColumn(ColumnName="ASIN")]
        public string ASIN {get;set;}

        /// <summary>
        /// The day counts are int?, so any of them can be left unset. Nothing here checks
        /// MinSalesDay against MaxSalesDay.
        /// </summary>
        [SugarColumn(ColumnName="PurArriveDays")]
        public int? PurArriveDays {get;set;}

        [SugarColumn(ColumnName="MinSalesDay")]
        public int? MinSalesDay {get;set;}

        [SugarColumn(ColumnName="MaxSalesDay")]
        public int? MaxSalesDay {get;set;}

        [SugarColumn(ColumnName="FBAReplenishmentRemark")]
        public string FBAReplenishmentRemark {get;set;}

        [SugarColumn(ColumnName="PurchasePeriod")]
        public int? PurchasePeriod {get;set;}
    }
}
