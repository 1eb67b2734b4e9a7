/*
 * Runs the Sdk's Handler and AuthenticationEndpoint against a local HttpListener whose background
 * Serve loop answers each request with the status and body held in replyStatus and replyBody.
 * Serve stores the last request's method, Authorization header and body, and counts requests in
 * hits. The tests read these after each awaited call. xUnit builds a new instance for each test,
 * so every test gets its own port, listener and counters, and Dispose closes the listener
 * afterwards.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Jalvavia.Sdk.Http;
using Jalvavia.Sdk.Marketplace;
using Jalvavia.Sdk.Marketplace.Exception;
using Jalvavia.Sdk.Marketplace.V3.Api;
using Jalvavia.Sdk.Primitive;
using RestSharp;
using Xunit;

namespace Jalvavia.Sdk.Tests
{
    /// <summary>
    /// The Sdk's Handler and endpoints against an HttpListener on 127.0.0.1 that answers every
    /// request with one fixed status and body, and records how often and how it was called.
    /// </summary>
    public class HandlerTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly BaseConfig config;
        /// <summary>
        /// Serve writes these after each request it answers, and the tests read them once the
        /// awaited call has returned.
        /// </summary>
        private int hits;
        private string method, authorization, body;
        private int replyStatus = 200;
        private string replyBody = "";

        public HandlerTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Task.Run(Serve);
            config = new BaseConfig("client-id", "client-secret") { BaseUrl = $"http://127.0.0.1:{port}/" };
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // GetContextAsync throws once the listener is stopped or closed, and the loop then
                // ends instead of spinning.
                try { context = await listener.GetContextAsync(); } catch { return; }
                method = context.Request.HttpMethod;
                authorization = context.Request.Headers["Authorization"];
                // The body is read before the reply is sent, so a POST body such as the token
                // grant is available for the asserts.
                body = new StreamReader(context.Request.InputStream).ReadToEnd();
                hits++;
                context.Response.StatusCode = replyStatus;
                var bytes = Encoding.UTF8.GetBytes(replyBody);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose() => listener.Close();

        [Fact]
        public async Task The_default_policy_tries_once_and_hands_back_a_failed_reply_or_connection()
        {
            replyStatus = 503;
            var handler = new Handler(config);

            var response = await handler.GetAsync(new Request(config) { Resource = "v3/items" });

            Assert.Equal(HttpStatusCode.ServiceUnavailable, response.StatusCode);
            Assert.Equal(1, hits);
            Assert.Equal("GET", method);
            Assert.Equal(config.GetAuthorization(), authorization);

            // With the listener stopped the port no longer accepts connections. The second call
            // must come back as ResponseStatus.Error, and the unchanged hits count of 1 shows
            // there is no retry.
            listener.Stop();
            var refused = await handler.GetAsync(new Request(config) { Resource = "v3/items" });

            Assert.Equal(ResponseStatus.Error, refused.ResponseStatus);
            Assert.Equal(1, hits);
        }

        [Fact]
        public async Task GetAccessToken_posts_the_client_credentials_and_throws_ApiException_on_a_refusal()
        {
            replyBody = "{\"access_token\":\"tok\",\"token_type\":\"Bearer\",\"expires_in\":900}";
            var endpoint = new AuthenticationEndpoint(new ApiClient(config));

            var token = await endpoint.GetAccessToken();

            Assert.Equal("POST", method);
            Assert.Equal("grant_type=client_credentials", body);
            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("client-id:client-secret")), authorization);
            Assert.Equal("tok", token.AccessToken);
            // expires_in is 900 seconds, so the expiry should be now plus 900. The lower bound of
            // 890 allows for up to ten seconds between parsing the token and this check.
            Assert.InRange(token.ExpiresDateTime, DateTime.Now.AddSeconds(890), DateTime.Now.AddSeconds(900));

            replyStatus = 401;
            replyBody = "{\"errors\":{\"error\":[{\"code\":\"UNAUTHORIZED\",\"description\":\"bad secret\"}]}}";
            var ex = await Assert.ThrowsAsync<ApiException>(() => endpoint.GetAccessToken());
            // On the 401 reply the exception carries the raw response body unchanged in Details.
            Assert.Equal(replyBody, ex.Details);
        }
    }
}
