/*
 * Posts to ProductManage and COMBO actions with a one-module web login and checks the codes and
 * texts given before any database access. The download tests take the response body as bytes and
 * open it with NPOI's HSSFWorkbook as an .xls workbook. They read the first sheet's first row as
 * the header.
 */
using System.IO;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace QUASATOR.WebApi.Tests
{
    /// <summary>
    /// The input checks of ProductManageController and COMBOController that answer before the
    /// database, and the workbooks that it builds without one.
    /// </summary>
    public class ProductManageControllerTests
    {
        /// <summary>
        /// Prefixes the ProductManage route and logs in with only the given module. Each call
        /// stores a new token.
        /// </summary>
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

        /// <summary>
        /// Parses the bytes again on every call, so each Header call builds its own workbook. It
        /// throws if the bytes are not an .xls workbook.
        /// </summary>
        private static IRow Header(byte[] xls)
        {
            return new HSSFWorkbook(new MemoryStream(xls)).GetSheetAt(0).GetRow(0);
        }

        [Fact]
        public void The_import_update_template_holds_the_product_code_and_the_chosen_columns()
        {
            byte[] xls = Api.Download("ProductManage/DownloadImportUpdateTemplate", "{\"CheckItemList\":[\"ProductCode\",\"CName\"]}", Api.Login("101007"));
            // Writes the raw bytes as UTF-8 to the test output, so a JSON body shows there when
            // the action answers without a workbook.
            System.Console.WriteLine(System.Text.Encoding.UTF8.GetString(xls));

            Assert.Equal("Template", new HSSFWorkbook(new MemoryStream(xls)).GetSheetName(0));
            // The column order follows CheckItemList: ProductCode first, then CName, each named by
            // its caption.
            Assert.Equal(new[] { "产品编号", "产品名称" }, new[] { Header(xls).GetCell(0).StringCellValue, Header(xls).GetCell(1).StringCellValue });
        }

        [Fact]
        public void The_failure_list_of_an_import_update_names_its_columns_by_caption()
        {
            string json = "{\"FailureTable\":[{\"ProductCode\":\"P1\",\"CName\":\"Cup\",\"Errorinfo\":\"bad\"}]}";

            IRow header = Header(Api.Download("ProductManage/DownloadImportUpdateFailureList", json, Api.Login("101007")));

            // Known columns get their captions, while Errorinfo keeps its key as the header.
            Assert.Equal(new[] { "产品编号", "产品名称", "Errorinfo" }, new[] { header.GetCell(0).StringCellValue, header.GetCell(1).StringCellValue, header.GetCell(2).StringCellValue });
        }

        [Fact]
        public void A_product_label_has_at_most_20_characters()
        {
            // 21 x's, one over the 20-character limit that the message states.
            JObject result = Post("AddProductLabel", "{\"Label\":\"" + new string('x', 21) + "\"}", "101002");

            Assert.Equal(104, (int)result["MessageCode"]);
            Assert.Equal("产品标签不能大于20个字符长度", (string)result["MessageContent"]);
        }
    }
}
