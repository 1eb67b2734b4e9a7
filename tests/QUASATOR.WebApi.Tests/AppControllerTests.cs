using Newtonsoft.Json.Linq;
using Xunit;

namespace QUASATOR.WebApi.Tests
{
    /// <summary>
    /// The app's controllers behind AppVerifyRequestAttribute, which reads app logins
    /// ("App:Token:...") and refuses a timestamp older than five minutes.
    /// </summary>
    public class AppControllerTests
    {
        [Fact]
        public void App_login_without_user_or_password_answers_4002()
        {
            Assert.Equal(4002, (int)Api.Post("app/auth/login", "{\"UserID\":\"u\"}")["MessageCode"]);
        }

        [Fact]
        public void A_web_login_is_no_app_login()
        {
            JObject result = Api.Post("app/mail/operatemailattribute", "{}", Api.Login("801001"));

            Assert.Equal(4005, (int)result["MessageCode"]);
        }

        [Fact]
        public void An_app_request_older_than_five_minutes_answers_102()
        {
            string token = Api.StoreToken(Api.User("801001"), "App:Token:");
            string old = (long.Parse(Api.Now()) - 301).ToString();

            Assert.Equal(102, (int)Api.Send("app/mail/operatemailattribute", "{}", old, Api.Sign(old), token)["MessageCode"]);
            Assert.Equal(4002, (int)Api.Post("app/mail/operatemailattribute", "{}", token)["MessageCode"]);
        }

        [Fact]
        public void The_app_sale_statistics_reach_the_query_of_the_chosen_shops()
        {
            // The app login holds module 401101; the query itself fails at the SQL Server connection.
            string token = Api.StoreToken(Api.User("401101"), "App:Token:");

            Assert.Equal(5000, (int)Api.Post("app/sale/GetMainPageSellerStatisticData", "{\"SellerIDList\":[\"S1\"]}", token)["MessageCode"]);
            Assert.Equal(4003, (int)Api.Post("app/sale/GetMainPageSellerStatisticData", "{}", Api.StoreToken(Api.User("801001"), "App:Token:"))["MessageCode"]);
        }
    }
}
