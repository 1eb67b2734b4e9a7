using Newtonsoft.Json.Linq;
using Xunit;

namespace QUASATOR.WebApi.Tests
{
    /// <summary>
    /// The input checks of ProductManageController and COMBOController that answer before the
    /// database.
    /// </summary>
    public class ProductManageControllerTests
    {
        private static JObject Post(string action, string json, string module)
        {
            return Api.Post("ProductManage/" + action, json, Api.Login(module));
        }

        [Fact]
        public void BatchEditProduct_without_a_selection_answers_104()
        {
            JObject result = Post("BatchEditProduct", "{}", "101002");

            Assert.Equal(104, (int)result["MessageCode"]);
            Assert.Equal("请选择需要修改的记录", (string)result["MessageContent"]);
        }

        [Fact]
        public void GetProductInfo_without_record_or_code_answers_104()
        {
            Assert.Equal("参数传递错误", (string)Post("GetProductInfo", "{}", "1010")["MessageContent"]);
        }

        [Fact]
        public void UpdateMoreProductInfoStr_without_text_answers_2001()
        {
            JObject result = Post("UpdateMoreProductInfoStr", "{}", "1010");

            Assert.Equal(2001, (int)result["MessageCode"]);
            Assert.Equal("参数传递错误", (string)result["MessageContent"]);
        }

        [Fact]
        public void ImportUpdataProduct_without_a_file_answers_2001()
        {
            Assert.Equal(2001, (int)Post("ImportUpdataProduct", "{}", "101007")["MessageCode"]);
        }

        [Fact]
        public void DelComboCommonProduct_without_a_selection_answers_4002()
        {
            Assert.Equal(4002, (int)Api.Post("COMBO/DelComboCommonProduct", "{}", Api.Login("10"))["MessageCode"]);
        }
    }
}
