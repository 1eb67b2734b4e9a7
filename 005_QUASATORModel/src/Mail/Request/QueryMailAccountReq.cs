namespace QUASATOR.Model.Mail.Request
{
    /// <summary>
    /// Paged list of the mail accounts.
    /// </summary>
    public class QueryMailAccountReq : PageBaseModelRequest
    {
    }
}
