/*
 * Posts advert queries with a signed web or app login and checks the message code each controller
 * answers before it touches the database.
 */
using Xunit;

namespace QUASATOR.WebApi.Tests
{
    /// <summary>
    /// The advert controllers' input checks before the database: web (api/web/ppc) and app
    /// (api/app/ppc, behind the app's filter).
    /// </summary>
    public class AdvertControllerTests
    {
        [Theory]
        [InlineData("web/ppc/querycampaign", "3101")]
        [InlineData("web/ppc/time/queryruleslist", "310501")]
        public void An_advert_query_without_a_profile_answers_4004(string path, string module)
        {
            // An empty ProfileIdList is enough to trigger the check. Api.Login gives the login
            // only the given module.
            var result = Api.Post(path, "{\"ProfileIdList\":[]}", Api.Login(module));

            Assert.Equal(4004, (int)result["MessageCode"]);
            Assert.Equal("请选择广告账户", (string)result["MessageContent"]);
        }

        [Fact]
        public void A_rule_change_without_rules_answers_4002()
        {
            Assert.Equal(4002, (int)Api.Post("web/ppc/time/operaterulesattribute", "{\"ProfileId\":\"1\",\"RuleIDList\":[]}", Api.Login("310501"))["MessageCode"]);
        }

        [Fact]
        public void An_app_advert_query_without_a_profile_answers_4002()
        {
            // The token is stored under App:Token:, as the app filter reads it. The empty body
            // leaves the profile out.
            string token = Api.StoreToken(Api.User("31"), "App:Token:");

            Assert.Equal(4002, (int)Api.Post("app/ppc/querygroup", "{}", token)["MessageCode"]);
        }
    }
}
