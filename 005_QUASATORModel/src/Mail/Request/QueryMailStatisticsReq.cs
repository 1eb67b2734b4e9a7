namespace QUASATOR.Model.Mail.Request
{
    /// <summary>
    /// Reply times per user for the mails received between DateFrom and DateTo.
    /// </summary>
    public class QueryMailStatisticsReq : BussinessBaseRequest
    {
        public string DateFrom { get; set; }
        public string DateTo { get; set; }
    }
}
