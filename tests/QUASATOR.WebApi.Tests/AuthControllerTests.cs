using Newtonsoft.Json.Linq;
using Xunit;

namespace QUASATOR.WebApi.Tests
{
    /// <summary>
    /// AuthController's input check, and VerifyRequestAttribute's sign, time and token rules in
    /// front of an action that needs a login (System/PersonalInfo).
    /// </summary>
    public class AuthControllerTests
    {
        [Fact]
        public void Login_without_user_or_password_answers_4002_with_its_message()
        {
            JObject result = Api.Post("Auth/Login", "{}");

            Assert.Equal(4002, (int)result["MessageCode"]);
            Assert.Equal("参数错误", (string)result["MessageContent"]);
        }

        [Fact]
        public void The_message_follows_the_lang_header()
        {
            JObject result = Api.Post("Auth/Login", "{\"UserID\":\"u\"}", lang: "en-US");

            Assert.Equal("Wrong parameters", (string)result["MessageContent"]);
        }

        private static JObject PersonalInfo(string time, string sign, string token)
        {
            return Api.Send("System/PersonalInfo", "{}", time, sign, token);
        }

        [Fact]
        public void The_filter_checks_sign_then_time_then_token()
        {
            string time = Api.Now();
            Assert.Equal(101, (int)PersonalInfo(time, null, "t")["MessageCode"]);
            Assert.Equal(102, (int)PersonalInfo(null, Api.Sign(time), "t")["MessageCode"]);
            Assert.Equal(100, (int)PersonalInfo(time, Api.Sign(time), null)["MessageCode"]);
        }

        [Fact]
        public void A_sign_of_another_time_answers_102_and_one_that_is_no_cipher_101()
        {
            string time = Api.Now();
            Assert.Equal(102, (int)PersonalInfo(time, Api.Sign("1"), "t")["MessageCode"]);
            Assert.Equal(101, (int)PersonalInfo(time, "not-a-sign", "t")["MessageCode"]);
        }

        [Fact]
        public void A_sign_older_than_five_minutes_answers_102()
        {
            string time = (long.Parse(Api.Now()) - 3600).ToString();
            Assert.Equal(102, (int)PersonalInfo(time, Api.Sign(time), Api.Login())["MessageCode"]);
        }

        [Fact]
        public void An_unknown_token_answers_the_code_for_an_expired_login()
        {
            string time = Api.Now();
            JObject result = PersonalInfo(time, Api.Sign(time), "no-such-token");

            Assert.Equal(4005, (int)result["MessageCode"]);
        }

        [Fact]
        public void ClearToken_is_refused_without_a_sign()
        {
            // Any user's login could otherwise be cleared by a caller who has none.
            Assert.Equal(101, (int)Api.Post("Auth/ClearToken", "{\"UserID\":\"u1\"}")["MessageCode"]);
        }

        [Fact]
        public void A_stored_token_with_a_valid_sign_reaches_the_action()
        {
            string token = Api.Login();

            Assert.Equal(2000, (int)Api.Post("Auth/LogOut", "{}", token)["MessageCode"]);
            // LogOut removed the login, so the same token is refused now.
            Assert.Equal(4005, (int)Api.Post("Auth/LogOut", "{}", token)["MessageCode"]);
        }

        [Fact]
        public void An_action_of_a_module_the_login_lacks_answers_4003()
        {
            // COMBO/DelComboProduct needs module 101103; with it the action's own check answers.
            Assert.Equal(4003, (int)Api.Post("COMBO/DelComboProduct", "{}", Api.Login("1010"))["MessageCode"]);
            Assert.Equal(4002, (int)Api.Post("COMBO/DelComboProduct", "{}", Api.Login("101103"))["MessageCode"]);
        }

        [Fact]
        public void A_failure_at_the_database_answers_5000_through_the_exception_filter()
        {
            // GetProductInfo reads the product by its record ID: the connection to SQL Server fails.
            JObject result = Api.Post("ProductManage/GetProductInfo", "{\"RecordID\":\"r1\"}", Api.Login("1010"));

            Assert.Equal(5000, (int)result["MessageCode"]);
            Assert.Equal("系统错误", (string)result["MessageContent"]);
        }
    }
}
