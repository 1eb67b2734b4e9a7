namespace QUASATOR.Model.Mail.Request
{
    /// <summary>
    /// Moves mail ID into folder BoxID.
    /// </summary>
    public class OperateMailBoxReq : BussinessBaseRequest
    {
        public string ID { get; set; }
        public int BoxID { get; set; }
    }
}
