/*
 * Checks AuthBussiness's token lookups and logout against a live Redis. Each test writes a login
 * through the instance's own redisHelper, then reads or removes it through AuthBussiness. Random
 * GUID tokens and user ids keep the tests' keys apart, and the five-minute expiry lets leftovers
 * lapse.
 */
using System;
using QUASATOR.Business;
using QUASATOR.Common.Method;
using QUASATOR.Model.Response;
using Xunit;

namespace QUASATOR.Business.Tests
{
    /// <summary>
    /// AuthBussiness's token rules against the redis-server on 127.0.0.1:6379 (RedisConnection in
    /// App.config). A token is stored the way Login stores it: the TokenResponse under
    /// "Web:Token:" + token and the token under "Web:Token:UserRelationToken:" + UserID.
    /// </summary>
    public class AuthBussinessTests
    {
        private readonly AuthBussiness auth = new AuthBussiness();

        /// <summary>
        /// Writes both keys with the same five-minute expiry, so a test sees the pair as Login
        /// leaves it. The token is a GUID in "N" form: 32 hex digits with no dashes.
        /// </summary>
        private string StoreWebToken(TokenResponse tokenResponse)
        {
            string token = Guid.NewGuid().ToString("N");
            auth.redisHelper.StringSet("Web:Token:" + token, tokenResponse, new TimeSpan(0, 5, 0));
            auth.redisHelper.StringSet("Web:Token:UserRelationToken:" + tokenResponse.UserID, token, new TimeSpan(0, 5, 0));
            return token;
        }

        [Fact]
        public void GetTokenResponse_returns_the_stored_login()
        {
            string token = StoreWebToken(new TokenResponse { UserID = "u-" + Guid.NewGuid().ToString("N"), CompanyID = 326, DBconnstr = "enc" });

            TokenResponse found = auth.GetTokenResponse(token);

            Assert.Equal(326, found.CompanyID);
            Assert.Equal("enc", found.DBconnstr);
        }

        [Fact]
        public void GetTokenResponse_throws_TokenException_for_an_unknown_token()
        {
            Assert.Throws<TokenException>(() => auth.GetTokenResponse(Guid.NewGuid().ToString("N")));
        }

        /// <summary>
        /// Only the Web:Token: keys are written, so GetAppTokenResponse must refuse this token with
        /// a TokenException.
        /// </summary>
        [Fact]
        public void A_web_token_is_no_app_token()
        {
            string token = StoreWebToken(new TokenResponse { UserID = "u-" + Guid.NewGuid().ToString("N") });

            Assert.Throws<TokenException>(() => auth.GetAppTokenResponse(token));
        }

        [Fact]
        public void LogOut_removes_the_token_and_the_user_relation()
        {
            string userId = "u-" + Guid.NewGuid().ToString("N");
            string token = StoreWebToken(new TokenResponse { UserID = userId });

            Assert.True(auth.LogOut(token));

            Assert.Throws<TokenException>(() => auth.GetTokenResponse(token));
            // LogOut must also delete the relation key that StoreWebToken wrote, so reading it
            // back as a string gives null.
            Assert.Null(auth.redisHelper.StringGet<string>("Web:Token:UserRelationToken:" + userId));
        }
    }
}
