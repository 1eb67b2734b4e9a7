/*
 * Carries two decimal values, RatingStartValue and OperateFeeValue.
 */
namespace QUASATOR.Model.Reports.Response
{
    public class GetAmazon_ScoreIndexAdjustResponse
    {
        public decimal RatingStartValue { get; set; }
        public decimal OperateFeeValue { get; set; }
       
    }

}
