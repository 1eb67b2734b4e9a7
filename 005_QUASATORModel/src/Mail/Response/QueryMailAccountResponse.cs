/*
 * Adds nothing to MailAccounts, so it returns every account property, Password included.
 */
namespace QUASATOR.Model.Mail.Response
{
    public class QueryMailAccountResponse : MailAccounts
    {
    }
}
