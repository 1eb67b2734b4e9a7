/*
 * Tests two advert rules that need no database. GetState maps Ads API state names to the
 * change-log labels, and UpdatePartAdvert picks the route for a campaign update by campaign type.
 * The route test handles one request per campaign type on a local HttpListener. The update runs on
 * a separate task because GetContext blocks until that request arrives. The test then checks the
 * path, method and scope header that the update sent.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using QUASATOR.Business.AmazonPPC;
using QUASATOR.Model.AmazonPPC;
using QUASATOR.Model.AmazonPPC.APIEntity.Response;
using QUASATOR.Model.Enum.AmazonPPC;
using Xunit;

namespace QUASATOR.Business.Tests
{
    /// <summary>
    /// The advert rules that the advert controllers' update jobs rest on and that need no
    /// database: the state labels of the change log and the Ads API route of an update.
    /// </summary>
    public class AdvertBussinessTests
    {
        [Fact]
        public void GetState_labels_the_api_states_and_keeps_other_values()
        {
            // Matching ignores surrounding spaces and letter case (" Enabled ", "PAUSED",
            // "archived"), and any other value, such as "12.5", is returned unchanged.
            Assert.Equal("已启动", AdvertBussiness.GetState(" Enabled "));
            Assert.Equal("已暂停", AdvertBussiness.GetState("PAUSED"));
            Assert.Equal("已归档", AdvertBussiness.GetState("archived"));
            Assert.Equal("12.5", AdvertBussiness.GetState("12.5"));
        }

        [Fact]
        public async Task UpdatePartAdvert_puts_to_the_campaign_type_route()
        {
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            string prefix = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
            port.Stop();
            // ServiceUrl ends in "v1/", yet the expected paths are /v2/sp/campaigns and
            // /sb/campaigns, so the update route replaces the path of ServiceUrl and keeps only
            // its scheme, host and port.
            var account = new Amazon_AdAccount { ServiceUrl = prefix + "v1/", AccessToken = "Bearer t", ProfileId = "42" };
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(prefix);
                listener.Start();
                foreach (var type in new[] { CampaignTypeEnum.sp, CampaignTypeEnum.sb })
                {
                    var call = Task.Run(() => AdvertAPIBussiness.UpdatePartAdvert<APIResponseBase>(account, "[{\"campaignId\":1}]", AdvertApiTypeEnum.campaigns, type));
                    HttpListenerContext context = listener.GetContext();
                    string path = context.Request.Url.AbsolutePath, method = context.Request.HttpMethod, scope = context.Request.Headers["Amazon-Advertising-API-Scope"];
                    byte[] body = System.Text.Encoding.UTF8.GetBytes("[{\"code\":\"SUCCESS\"}]");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();

                    Assert.Equal("SUCCESS", (await call).code);
                    Assert.Equal(type == CampaignTypeEnum.sp ? "/v2/sp/campaigns" : "/sb/campaigns", path);
                    Assert.Equal("PUT", method);
                    // ProfileId "42" must reach the service in the Amazon-Advertising-API-Scope
                    // header.
                    Assert.Equal("42", scope);
                }
            }
        }
    }
}
