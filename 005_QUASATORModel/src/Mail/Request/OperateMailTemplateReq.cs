namespace QUASATOR.Model.Mail.Request
{
    /// <summary>
    /// Adds, edits or deletes one mail template.
    /// </summary>
    public class OperateMailTemplateReq : BussinessBaseRequest
    {
        public QUASATOR.Model.Enum.AmazonPPC.OperateTypeEnum operateType { get; set; }

        public MailTemplate mailTemplate { get; set; }
    }
}
