namespace QUASATOR.Model.Mail.Request
{
    /// <summary>
    /// Mail templates; PageNum 0 returns them all, and a null BoxID means every folder.
    /// </summary>
    public class QueryMailTemplateReq : PageBaseModelRequest
    {
        public int? BoxID { get; set; }
    }
}
