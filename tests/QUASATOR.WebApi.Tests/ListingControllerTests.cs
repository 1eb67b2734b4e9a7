/*
 * Posts requests that lack a selection or a required key to the listing, listing-monitor and
 * Jalvavia routes, each under a login holding one module. Each test checks the code or text the
 * controller answers with. Some action names are reached both by an attribute route and by the
 * convention route, so one token can cover two controllers.
 */
using Xunit;

namespace QUASATOR.WebApi.Tests
{
    /// <summary>
    /// The input checks of the Listing and Jalvavia controllers that answer before the database,
    /// through their attribute routes (api/web/listing/..., api/jalvaviaitems/...) and the
    /// convention route (api/Listing/...).
    /// </summary>
    public class ListingControllerTests
    {
        /// <summary>
        /// Each row pairs a route with the module its login holds. The convention-route row uses
        /// the shorter module 30.
        /// </summary>
        [Theory]
        [InlineData("web/listing/DelAmazonChangePriceTask", "30150203")]
        [InlineData("web/listing/DelAmazonListingScheduledList", "30150404")]
        [InlineData("web/listing/DelAmazonPreventFollowSellList", "30150404")]
        [InlineData("web/listing/DelListingSkuRelational", "301803")]
        [InlineData("Listing/DeleteProductBlack", "30")]
        public void A_delete_without_a_selection_answers_4002(string path, string module)
        {
            Assert.Equal(4002, (int)Api.Post(path, "{\"SelectedRowKeys\":[]}", Api.Login(module))["MessageCode"]);
        }

        [Fact]
        public void Saving_follow_sell_alert_counts_needs_the_list_module()
        {
            // The same empty body gives 2000 with module 30150401 and a different code with no
            // module. The answer therefore depends on the login's modules, not on the body.
            Assert.Equal(2000, (int)Api.Post("web/listing/SaveAmazonPreventFollowSellList", "{}", Api.Login("30150401"))["MessageCode"]);
            Assert.NotEqual(2000, (int)Api.Post("web/listing/SaveAmazonPreventFollowSellList", "{}", Api.Login())["MessageCode"]);
        }

        [Fact]
        public void Marking_listings_needs_a_selection_on_either_controller()
        {
            // api/web/listing/UpListingFlage is AmazonListingController's; ListingController's
            // copy answers on the convention route.
            string token = Api.Login("301001");

            Assert.Equal("请选择要标记的产品", (string)Api.Post("web/listing/UpListingFlage", "{}", token)["MessageContent"]);
            Assert.Equal("请选择要标记的产品", (string)Api.Post("Listing/UpListingFlage", "{}", token)["MessageContent"]);
        }

        [Fact]
        public void ListingMonitor_checks_its_keyword_and_site_input()
        {
            Assert.Equal(4002, (int)Api.Post("web/ListingMonitor/UpdateKeywordsState", "{\"keywordid\":\"1\",\"status\":2}", Api.Login("801802"))["MessageCode"]);
            Assert.Equal(4002, (int)Api.Post("web/ListingMonitor/SaveAmazonReviewMonitoringASIN", "{}", Api.Login("801902"))["MessageCode"]);
        }

        [Fact]
        public void Jalvavia_sku_relations_to_delete_need_every_key()
        {
            string token = Api.Login("30190103");

            // An empty array answers 20001 before any per-item check. One item without Sku gets
            // the text that names all four required keys.
            Assert.Equal(20001, (int)Api.Post("jalvaviaitems/deleteitemsskurelational", "[]", token)["MessageCode"]);
            var result = Api.Post("jalvaviaitems/deleteitemsskurelational", "[{\"SellerId\":\"s\",\"ProductCode\":\"p\",\"Site\":\"US\"}]", token);
            Assert.Equal("数据校验失败，SellerId、ProductCode、Site、Sku必填", (string)result["MessageContent"]);
        }
    }
}
