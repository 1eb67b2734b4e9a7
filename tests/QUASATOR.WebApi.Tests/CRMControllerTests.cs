/*
 * Each test posts an invalid mail request to web/crm/mail with a module-801001 login and checks
 * the text that comes back with code 4002.
 */
using Xunit;

namespace QUASATOR.WebApi.Tests
{
    /// <summary>
    /// The input checks of CRMController (mail templates, black list, mail accounts) that answer
    /// before the database.
    /// </summary>
    public class CRMControllerTests
    {
        /// <summary>
        /// Asserts code 4002 itself, so callers only compare the returned MessageContent.
        /// </summary>
        private static string Post(string action, string json)
        {
            var result = Api.Post("web/crm/mail/" + action, json, Api.Login("801001"));
            Assert.Equal(4002, (int)result["MessageCode"]);
            return (string)result["MessageContent"];
        }

        [Fact]
        public void A_new_mail_template_needs_its_name()
        {
            Assert.Equal("模板名称不能为空", Post("operatemailtemplate", "{\"operateType\":1,\"TemplateContent\":\"Hi\"}"));
        }

        [Fact]
        public void The_black_list_needs_mails_or_orders()
        {
            Assert.Equal("参数不能为空", Post("operateemailblack", "{\"operateType\":1}"));
        }

        [Fact]
        public void An_IMAP_mail_account_needs_its_server()
        {
            // The account carries no server field, so with Type "0" the IMAP server check is the
            // one that answers.
            string json = "{\"OperateType\":1,\"MailAccounts\":{\"SellerID\":\"S1\",\"Type\":\"0\",\"Account\":\"a@b.com\"}}";

            Assert.Equal("IMAP Sever(接收邮件服务器)不能为空！", Post("operatemailaccount", json));
        }
    }
}
