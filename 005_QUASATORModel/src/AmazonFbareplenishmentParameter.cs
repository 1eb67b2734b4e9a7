/*
 * Maps the Amazon_FBAreplenishment_Parameter table as SellerID plus two day counts. No property is
 * marked key or identity, and both counts are non-nullable, so an unset one is written as 0.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_FBAreplenishment_Parameter")]
    public class AmazonFbareplenishmentParameter
    {
        public AmazonFbareplenishmentParameter(){

        }

        [SugarColumn(ColumnName="SellerID")]
        public string SellerID {get;set;}

        [SugarColumn(ColumnName="PurArriveDays")]
        public int PurArriveDays {get;set;}

        [SugarColumn(ColumnName="PlanDays")]
        public int PlanDays {get;set;}
    }
}
