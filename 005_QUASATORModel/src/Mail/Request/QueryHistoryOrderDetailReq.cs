namespace QUASATOR.Model.Mail.Request
{
    /// <summary>
    /// Earlier orders of the buyer of OrderID in the seller's shop.
    /// </summary>
    public class QueryHistoryOrderDetailReq : BussinessBaseRequest
    {
        public string OrderID { get; set; }
    }
}
