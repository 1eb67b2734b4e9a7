/*
 * Starts an HttpListener once for the test class, then posts to the API's two translation
 * endpoints and checks the MessageCode, Data or MessageContent that comes back. The static
 * constructor runs before the first test, so the listener is up before any request is made, and
 * its loop keeps serving on a background task. Each answer upper-cases the lines of q, which lets
 * the assertions predict the translated text exactly.
 */
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QUASATOR.Model.Response;
using Xunit;

namespace QUASATOR.WebApi.Tests
{
    /// <summary>
    /// The two translation jobs (Translation/Translation for a company token, CRM's mail/translate
    /// for a web login) against an HttpListener on the TranslationUrl setting that answers as the
    /// translation service does: a src/dst pair for each line of the posted q (dst is the line in
    /// capitals here), or an error when q is empty.
    /// </summary>
    public class TranslationTests
    {
        static TranslationTests()
        {
            var listener = new HttpListener();
            string url = ConfigurationManager.AppSettings["TranslationUrl"];
            listener.Prefixes.Add(url.Substring(0, url.LastIndexOf('/') + 1));
            listener.Start();
            Task.Run(() =>
            {
                while (true)
                {
                    // GetContext blocks until a request arrives, so the loop handles one request
                    // at a time.
                    HttpListenerContext context = listener.GetContext();
                    // The body is read as form data; a missing q comes back null, which
                    // IsNullOrEmpty treats the same as an empty q.
                    string q = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd())["q"];
                    object answer = string.IsNullOrEmpty(q)
                        ? new { error_code = "54000", error_msg = "PARAM_FROM_TO_OR_Q_EMPTY" }
                        : new { from = "en", to = "zh", trans_result = q.Split('\n').Select(line => new { src = line, dst = line.ToUpperInvariant() }) };
                    byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    // Closing the response ends the reply; without it the caller would keep
                    // waiting for the body.
                    context.Response.Close();
                }
            });
        }

        [Fact]
        public void A_company_token_gets_each_line_translated_in_place()
        {
            string token = Api.StoreToken(new TokenResponse(), "Service:Token:");

            JObject result = Api.Post("Translation/Translation", JsonConvert.SerializeObject(new { token, fromType = 1, TranslationContent = "Hello\nThank you" }));

            Assert.Equal(2000, (int)result["MessageCode"]);
            // The dst values must come back joined by '\n' in their original order.
            Assert.Equal("HELLO\nTHANK YOU", (string)result["Data"]);
        }

        private static JObject Mail(string content)
        {
            return Api.Post("web/crm/mail/translate", JsonConvert.SerializeObject(new { fromType = 1, TranslationContent = content }), Api.Login("801001"));
        }

        [Fact]
        public void A_mail_keeps_its_tags_around_the_translated_text()
        {
            JObject result = Mail("<p>Dear buyer,</p><p>Thanks &amp; regards</p>");

            Assert.Equal(2000, (int)result["MessageCode"]);
            // The tags must survive unchanged, while "&amp;" must come back as a plain "&".
            Assert.Equal("<p>DEAR BUYER,</p><p>THANKS & REGARDS</p>", (string)result["Data"]);
        }

        [Fact]
        public void An_empty_mail_answers_4002_with_its_message()
        {
            JObject result = Mail("");

            Assert.Equal(4002, (int)result["MessageCode"]);
            Assert.Equal("翻译内容有误,请换一篇再试", (string)result["MessageContent"]);
        }
    }
}
