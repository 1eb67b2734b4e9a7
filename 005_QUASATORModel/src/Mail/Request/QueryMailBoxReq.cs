namespace QUASATOR.Model.Mail.Request
{
    /// <summary>
    /// Mail folders with their mail counts; SellerID may hold several IDs separated by commas.
    /// </summary>
    public class QueryMailBoxReq : BussinessBaseRequest
    {
    }
}
