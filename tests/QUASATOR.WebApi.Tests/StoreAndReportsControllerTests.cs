/*
 * Posts incomplete requests to purchase, stock, store, report and refund routes under signed web
 * logins and checks the code or text each controller answers. Most answers come before the
 * database. The FBA sales test instead expects the 5000 of a failed SQL Server connection, which
 * shows the request got past the module check.
 */
using Xunit;

namespace QUASATOR.WebApi.Tests
{
    /// <summary>
    /// The input checks of the purchase, store and report controllers that answer before the
    /// database.
    /// </summary>
    public class StoreAndReportsControllerTests
    {
        [Fact]
        public void Purchase_plans_and_checks_to_delete_must_be_chosen()
        {
            // One module-201812 token serves both purchase routes.
            string token = Api.Login("201812");

            Assert.Equal(4002, (int)Api.Post("PurchasePlan/DelPurchasePlan", "{}", token)["MessageCode"]);
            Assert.Equal(4002, (int)Api.Post("PurchaseCheck/DelPurchaseCheck", "{}", token)["MessageCode"]);
        }

        [Fact]
        public void An_in_store_bill_needs_its_store()
        {
            // Data_0 is present but empty, so the receiving-store check is the one that answers.
            var result = Api.Post("InStore/SaveInStore", "{\"Token\":\"t\",\"Data_0\":{}}", Api.Login());

            Assert.Equal(4002, (int)result["MessageCode"]);
            Assert.Equal("接收仓库不能为空！", (string)result["MessageContent"]);
        }

        [Fact]
        public void In_store_bills_to_delete_must_be_chosen()
        {
            // Unlike the purchase routes, this route answers 2001 when nothing is chosen.
            Assert.Equal(2001, (int)Api.Post("InStoreList/DeleteInStore", "{}", Api.Login("501104"))["MessageCode"]);
        }

        [Fact]
        public void The_list_helpers_of_the_purchase_and_stock_controllers_are_no_actions()
        {
            string token = Api.Login();
            foreach (string path in new[] { "ScanReceipt/AnalysisReceivingNoteList", "InStore/AnalysisInStoreList", "InStoreList/AnalysisInStoreList",
                "PurchaseInStore/AnalysisInStoreList", "PurchasePlan/AnalysisPurchasePlanList", "PurchaseCheck/AnalysisPurchasePlanList", "EmergencyPurchase/AnalysisPurchasePlanList" })
            {
                // A helper that is not an action gets Web API's own not-found body. Its Message
                // starts with this text, and it has no MessageCode.
                Assert.StartsWith("No HTTP resource was found", (string)Api.Post(path, "{}", token)["Message"]);
            }
        }

        [Theory]
        [InlineData("Reports/WarehouseReport/LocalInventoryTotalReport/GetList", "602304")]
        [InlineData("MainPage/GetSaleTop10Data", "401101")]
        [InlineData("Reports/AdReport/GetList", "603601")]
        public void A_report_needs_a_valid_date_range(string path, string module)
        {
            // The start date parses but the end date does not, so the range check fails on the
            // second one.
            var result = Api.Post(path, "{\"OrderDateFrom\":\"2024-01-01\",\"OrderDateTo\":\"not a date\"}", Api.Login(module));

            Assert.Equal(4002, (int)result["MessageCode"]);
            Assert.Equal("查询日期为空或者格式不合法", (string)result["MessageContent"]);
        }

        [Fact]
        public void A_refund_needs_an_amount()
        {
            // A zero amount is refused with this text.
            var result = Api.Post("AmazonRefund/SubmitFullRefund", "{\"TotalRefundAmount\":0}", Api.Login());

            Assert.Equal("Refund amount can't be less than 0.", (string)result["MessageContent"]);
        }

        [Fact]
        public void The_sale_curve_needs_its_start()
        {
            // An empty body gives no start time. The login holds no modules, so this check answers
            // without one.
            Assert.Equal("起始时间不能为空", (string)Api.Post("Reports/SaleStatistic/SaleCurve/GetSaleCurveData", "{}", Api.Login())["MessageContent"]);
        }

        [Fact]
        public void The_FBA_immediate_sales_report_reaches_the_shops_of_its_module()
        {
            string path = "web/Reports/GetAmazonFBAImmediateSalesReportData";
            string json = "{\"SellerIDList\":[\"S1\"],\"PageNum\":1,\"PageSize\":20}";

            // With module 602801 the report looks up the shops' sites: the SQL Server connection fails.
            Assert.Equal(5000, (int)Api.Post(path, json, Api.Login("602801"))["MessageCode"]);
            // Module 602304 is the warehouse report's module in the theory above, so the same
            // request is refused with 4003 before any query.
            Assert.Equal(4003, (int)Api.Post(path, json, Api.Login("602304"))["MessageCode"]);
        }

        [Fact]
        public void The_FBA_inventory_list_needs_its_shops()
        {
            Assert.Equal("店铺不能为空!", (string)Api.Post("Store/QueryFBAInventoryList", "{}", Api.Login("501301"))["MessageContent"]);
        }

        [Fact]
        public void A_shipment_task_takes_warehouse_codes_of_four_characters()
        {
            // The escaped \n splits the value into two lines. ABCD passes, and ABCDE, five
            // characters long, is the one named in the error.
            var result = Api.Post("Store/UpdateAutoCreateFBAShipmentInfo", "{\"SetTargetStore\":\"ABCD\\nABCDE\"}", Api.Login("502702"));

            Assert.Equal(10001, (int)result["MessageCode"]);
            Assert.Equal("仓库 ABCDE 的格式不正确", (string)result["MessageContent"]);
        }

        [Fact]
        public void A_label_template_needs_its_name()
        {
            Assert.Equal("模板名称不能为空,请确认!", (string)Api.Post("Store/InsertFBAFNSKULabelTemplateInfo", "{}", Api.Login("501301"))["MessageContent"]);
        }
    }
}
