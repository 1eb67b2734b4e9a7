/*
 * Tests the SP-API client against an HttpListener on this machine in two ways: a getOrders call,
 * whose headers are compared with a signature the test computes again from the same credentials,
 * region and x-amz-date, and the download of a feed result from a plain URL. Each test reserves a
 * free port with a short-lived TcpListener and serves exactly one request on a background task.
 * Each test closes its HttpListener in finally. The Hmac and Hex helpers provide the hashing steps
 * of the signature calculation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using AmazonSPAPISDK.BaseEntity;
using AmazonSPAPISDK.Response;
using Xunit;

namespace AmazonSPAPISDK.Tests
{
    /// <summary>
    /// A getOrders call made through the client reaches a listener on this machine (ServiceUrl),
    /// and its Authorization header is checked against AWS Signature Version 4 worked out here.
    /// </summary>
    public class SignedRequestTests
    {
        private const string AccessKeyId = "AKIDEXAMPLE";
        private const string SecretKey = "wJalrXUtnFEMI/K7MDENG+bPxRfiCYEXAMPLEKEY";

        [Fact]
        public async Task Orders_request_is_signed_with_SigV4()
        {
            // A TcpListener on port 0 gets a free port from the system; its number is read and the
            // socket is released so that the HttpListener below can bind that port.
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            int port = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // Answers exactly one request and returns its headers with lower-case keys, so the
            // asserts can look them up by fixed names. The empty Orders payload lets the client
            // parse the reply as a success.
            var received = Task.Run(() =>
            {
                HttpListenerContext context = listener.GetContext();
                var headers = context.Request.Headers.AllKeys.ToDictionary(k => k.ToLowerInvariant(), k => context.Request.Headers[k]);
                // Request.QueryString undoes the percent-encoding, so this value is the token as
                // the service would decode it, which is then compared with the raw "a+b/c==" given
                // to the client.
                headers["nexttoken"] = context.Request.QueryString["NextToken"];
                byte[] body = Encoding.UTF8.GetBytes("{\"payload\":{\"Orders\":[]}}");
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
                return headers;
            });

            try
            {
                var client = new AmazonSPAPIServiceClient("http://127.0.0.1:" + port, AccessKeyId, "us-east-1", SecretKey, "Atza|token");
                ResponseBase response = client.MakeRequest(EnumRequestType.Orders, typeof(OrderListResponse), new List<RequestParameter>
                {
                    new RequestParameter("MarketplaceIds", new List<string> { "ATVPDKIKX0DER", "A2EUQ1WTGCTBG2" }, EnumParametersType.Query),
                    new RequestParameter("CreatedAfter", "2020-01-01T00:00:00Z", EnumParametersType.Query),
                    new RequestParameter("NextToken", "a+b/c==", EnumParametersType.Query)
                });
                // MakeRequest has already returned by this point, so awaiting only collects the
                // headers that the one-shot listener captured.
                Dictionary<string, string> headers = await received;

                Assert.True(response.IsSuccess);
                Assert.Equal("Atza|token", headers["x-amz-access-token"]);
                // A query value with reserved characters reaches the service as it was given.
                Assert.Equal("a+b/c==", headers["nexttoken"]);

                string amzDate = headers["x-amz-date"];
                // The first eight characters of x-amz-date (yyyyMMddTHHmmssZ) are the date, so the
                // scope becomes, for example, 20200101/us-east-1/execute-api/aws4_request.
                string scope = amzDate.Substring(0, 8) + "/us-east-1/execute-api/aws4_request";
                // The expected canonical request has the method, the path, and the query
                // parameters sorted by name with values percent-encoded (':' to %3A, ',' to %2C,
                // '+' to %2B, '/' to %2F, '=' to %3D). The two MarketplaceIds are joined by a
                // comma. Next come the host without its port, x-amz-date, a blank line, the signed
                // header list and the fixed payload hash.
                string canonicalRequest = "GET\n/orders/v0/orders\n"
                    + "CreatedAfter=2020-01-01T00%3A00%3A00Z&MarketplaceIds=ATVPDKIKX0DER%2CA2EUQ1WTGCTBG2&NextToken=a%2Bb%2Fc%3D%3D\n"
                    + "host:127.0.0.1\nx-amz-date:" + amzDate + "\n\nhost;x-amz-date\n"
                    + "e3b0c44298fc1c149afbf4c8996fb92427ae41e4649b934ca495991b7852b855";
                string stringToSign = "AWS4-HMAC-SHA256\n" + amzDate + "\n" + scope + "\n" + Hex(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(canonicalRequest)));
                // The signing key is a chain of HMACs: the date is keyed with "AWS4" plus the
                // secret, then the region, the service and "aws4_request" are each keyed with the
                // result before them.
                byte[] key = Hmac(Encoding.UTF8.GetBytes("AWS4" + SecretKey), amzDate.Substring(0, 8));
                key = Hmac(Hmac(Hmac(key, "us-east-1"), "execute-api"), "aws4_request");

                // Only host and x-amz-date are signed, so this exact match also shows that
                // x-amz-access-token stays out of the signed headers.
                Assert.Equal("AWS4-HMAC-SHA256 Credential=" + AccessKeyId + "/" + scope + ", SignedHeaders=host;x-amz-date, Signature="
                    + Hex(Hmac(key, stringToSign)), headers["authorization"]);
            }
            finally
            {
                listener.Close();
            }
        }

        [Fact]
        public void A_feed_result_without_encryption_details_is_downloaded_as_it_is()
        {
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            int port = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task.Run(() =>
            {
                HttpListenerContext context = listener.GetContext();
                byte[] body = Encoding.UTF8.GetBytes("Feed Processing Summary");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });
            // The GUID folder does not exist before the call, so ReadAllText can only succeed if
            // the download creates the directory as well as the file.
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"), "result.txt");
            try
            {
                // The FeedDocument carries only a url and no encryption details, and the listener
                // replies with plain text, so the file must hold exactly the served bytes.
                AmazonSPAPIServiceClient.DownloadFeedResultReport(new FeedDocument { url = "http://127.0.0.1:" + port + "/doc" }, file);
                Assert.Equal("Feed Processing Summary", System.IO.File.ReadAllText(file));
            }
            finally
            {
                listener.Close();
            }
        }

        private static byte[] Hmac(byte[] key, string data)
        {
            using (var hmac = new HMACSHA256(key))
                return hmac.ComputeHash(Encoding.UTF8.GetBytes(data));
        }

        private static string Hex(byte[] bytes)
        {
            // Writes each byte as two lower-case hex digits, which is the form SigV4 uses in the
            // string to sign and in the Signature value.
            return string.Concat(bytes.Select(b => b.ToString("x2")));
        }
    }
}
