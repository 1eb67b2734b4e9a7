namespace QUASATOR.Model.Mail.Request
{
    /// <summary>
    /// One mail; when SourceID is also given, the mail it points to is read instead of ID.
    /// </summary>
    public class QueryMailsDetailReq : BussinessBaseRequest
    {
        public string ID { get; set; }
        public string SourceID { get; set; }
    }
}
