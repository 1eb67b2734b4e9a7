/*
 * Pairs an integer ID with a matched OrderID string.
 */
namespace QUASATOR.Model.CRM.Response
{
    public class MatchOrderIDReviewID
    {
        public int ID { get; set; }
        public string OrderID { get; set; }
    }
}
