namespace QUASATOR.Model.Mail.Response
{
    /// <summary>
    /// Every MailTemplate field.
    /// </summary>
    public class QueryMailTemplateResponse : MailTemplate
    {
    }
}
