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
            string token = Api.Login("201812");

            Assert.Equal(4002, (int)Api.Post("PurchasePlan/DelPurchasePlan", "{}", token)["MessageCode"]);
            Assert.Equal(4002, (int)Api.Post("PurchaseCheck/DelPurchaseCheck", "{}", token)["MessageCode"]);
        }

        [Fact]
        public void An_in_store_bill_needs_its_store()
        {
            var result = Api.Post("InStore/SaveInStore", "{\"Token\":\"t\",\"Data_0\":{}}", Api.Login());

            Assert.Equal(4002, (int)result["MessageCode"]);
            Assert.Equal("接收仓库不能为空！", (string)result["MessageContent"]);
        }

        [Fact]
        public void In_store_bills_to_delete_must_be_chosen()
        {
            Assert.Equal(2001, (int)Api.Post("InStoreList/DeleteInStore", "{}", Api.Login("501104"))["MessageCode"]);
        }

        [Theory]
        [InlineData("Reports/WarehouseReport/LocalInventoryTotalReport/GetList", "602304")]
        [InlineData("MainPage/GetSaleTop10Data", "401101")]
        [InlineData("Reports/AdReport/GetList", "603601")]
        public void A_report_needs_a_valid_date_range(string path, string module)
        {
            var result = Api.Post(path, "{\"OrderDateFrom\":\"2024-01-01\",\"OrderDateTo\":\"not a date\"}", Api.Login(module));

            Assert.Equal(4002, (int)result["MessageCode"]);
            Assert.Equal("查询日期为空或者格式不合法", (string)result["MessageContent"]);
        }

        [Fact]
        public void A_refund_needs_an_amount()
        {
            var result = Api.Post("AmazonRefund/SubmitFullRefund", "{\"TotalRefundAmount\":0}", Api.Login());

            Assert.Equal("Refund amount can't be less than 0.", (string)result["MessageContent"]);
        }

        [Fact]
        public void The_sale_curve_needs_its_start()
        {
            Assert.Equal("起始时间不能为空", (string)Api.Post("Reports/SaleStatistic/SaleCurve/GetSaleCurveData", "{}", Api.Login())["MessageContent"]);
        }
    }
}
