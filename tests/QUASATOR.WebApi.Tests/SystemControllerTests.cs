/*
 * Runs controller actions through the Api helper and checks the JSON replies. Each test either
 * builds a login with Api.User() and registers it with Api.StoreToken, or gets one from Api.Login.
 * It then posts a request body and asserts on MessageCode and the Data fields of the reply.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using QUASATOR.Model.Response;
using Xunit;

namespace QUASATOR.WebApi.Tests
{
    /// <summary>
    /// SystemController's answers that come from the login itself, before the database.
    /// </summary>
    public class SystemControllerTests
    {
        [Fact]
        public void PersonalInfo_answers_the_login_and_hides_a_placeholder_phone()
        {
            TokenResponse user = Api.User();
            user.UserName = "Ann";
            // A Tel made only of 36 zeros is expected back as an empty string, while UserName
            // passes through unchanged.
            user.Tel = new string('0', 36);

            JObject result = Api.Post("System/PersonalInfo", "{}", Api.StoreToken(user));

            Assert.Equal(2000, (int)result["MessageCode"]);
            Assert.Equal("Ann", (string)result["Data"]["UserName"]);
            Assert.Equal("", (string)result["Data"]["Tel"]);
        }

        [Fact]
        public void The_developer_drop_list_is_enabled_only_for_those_who_may_pick_others()
        {
            TokenResponse boss = Api.User();
            // With IsRegister set, Data is false, as it is for the "601408" login; the default
            // Api.Login() user gets true.
            boss.IsRegister = true;

            Assert.False((bool)Api.Post("commonData/IsNeedDisableDevpDropList", "{}", Api.StoreToken(boss))["Data"]);
            Assert.False((bool)Api.Post("commonData/IsNeedDisableDevpDropList", "{}", Api.Login("601408"))["Data"]);
            Assert.True((bool)Api.Post("commonData/IsNeedDisableDevpDropList", "{}", Api.Login())["Data"]);
        }

        [Fact]
        public void The_user_list_is_that_of_the_caller_s_company()
        {
            TokenResponse user = Api.User();
            user.CompanyID = 9032;
            // GetUserListByCompanyID reads the company's list from Redis before the database.
            Api.StringSet("SystemManager:UserListCompanyID:9032", new Dictionary<string, string> { { "u9032", "Own" } });

            JObject result = Api.Post("System/GetUserListByCompanyID", "{}", Api.StoreToken(user));

            Assert.Equal(2000, (int)result["MessageCode"]);
            Assert.Equal("Own", (string)result["Data"]["u9032"]);
        }

        [Fact]
        public void A_user_cannot_delete_himself()
        {
            TokenResponse user = Api.User("901101");
            // The RecordID in the request body matches the caller's own RecordID, and that match
            // is expected to yield MessageCode 9002.
            user.RecordID = "r-self";

            JObject result = Api.Post("System/DelUserInfo", "{\"RecordID\":\"r-self\"}", Api.StoreToken(user));

            Assert.Equal(9002, (int)result["MessageCode"]);
        }
    }
}
