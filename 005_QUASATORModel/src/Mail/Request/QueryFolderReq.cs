namespace QUASATOR.Model.Mail.Request
{
    /// <summary>
    /// Lists the mail folders that are shown.
    /// </summary>
    public class QueryFolderReq : BussinessBaseRequest
    {
    }
}
