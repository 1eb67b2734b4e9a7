/*
 * Drives a bulk product update through Excel. DownloadImportUpdateTemplate loads a stored .xls
 * file, adds one header per chosen column to its Template sheet, and adds reference sheets, most
 * with dropdowns, for columns whose values come from a fixed set. ImportUpdataProduct reads the
 * first uploaded file into a DataTable and passes it to checkImportUpdateData. That method
 * validates every row, maps display texts back to stored codes, and only when no row fails renames
 * the headers to field values and calls ImportUpdateProduct. Both directions depend on
 * GetImportUpdateCheckItemList: its Text values become the headers, and on import the same list
 * checks them and maps them back to Value.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using QUASATOR.Business.BaseData;
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.BaseData.Request;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Model.PurchaseManage.Request;
using QUASATOR.Model.PurchaseManage.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;
using System.Web.SessionState;

namespace QUASATOR.WebApi.Controllers.BaseData
{
    public partial class ProductManageController : BaseController
    {

        #region 产品信息批量导入更新

        /// <summary>
        /// 下载导入更新模板，动态下拉框
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "101007")]
        public HttpResponseMessage DownloadImportUpdateTemplate(ImportUpdateDownTemplateRequest request)
        {
            // A null token response stops the request before any file is read or built.
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException();
            }
            // A null list fails, and so does a list whose only entries are ProductCode, e.g.
            // ["ProductCode"] or ["ProductCode","ProductCode"]. At least one other column must be
            // chosen.
            if (request.CheckItemList == null || request.CheckItemList.FindAll(p => p != "ProductCode").Count == 0)
            {
                throw new CustomException("请选择导入更新的数据列");
            }
            string TemplateName = "ProductModifyTemplate.xls";
            // The template path is built from the application root, so the file must be deployed
            // under Template\BaseData\ProductList.
            string SourcePath = System.Web.HttpContext.Current.Server.MapPath("~/") + "\\Template\\BaseData\\ProductList\\" + TemplateName;
            if (!File.Exists(SourcePath))
            {
                throw new CustomException("未找到导入更新模板");
            }
            // ProductCode is taken out of the selection so the loop below adds headers only for
            // the other chosen columns. List.Remove drops only the first occurrence.
            if (request.CheckItemList.Contains("ProductCode"))
            {
                request.CheckItemList.Remove("ProductCode");
            }
            // dt holds no data and only collects the header names. Their order follows the check
            // item list, not the order of the request, and each header is added at most once even
            // if the request repeats a value.
            List<ImportUpdateCheckItem> CheckItemList = new ProductManageBussiness().GetImportUpdateCheckItemList();
            System.Data.DataTable dt = new System.Data.DataTable("ModifyProductTemplate");

            foreach (ImportUpdateCheckItem item in CheckItemList)
            {
                if (request.CheckItemList.Contains(item.Value))
                {
                    dt.Columns.Add(item.Text.Trim());
                }
            }

            // The workbook type is picked by file extension. With the fixed .xls name the HSSF
            // branch is taken. The edits below stay in memory and are never written back to the
            // template file.
            IWorkbook Workbook = null;
            using (FileStream filexls = File.OpenRead(SourcePath))
            {
                if (SourcePath.IndexOf(".xlsx") > 0) // 2007版本
                {
                    Workbook = new XSSFWorkbook(filexls);
                }
                else // 2003版本
                {
                    Workbook = new HSSFWorkbook(filexls);
                }

            }
            // Each header is appended to the Template sheet. Every NPOIHelper call returns the
            // workbook, which is reassigned each time.
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                string ColumnName = dt.Columns[i].ColumnName;

                Workbook = NPOIHelper.SheetAddCell(Workbook, "Template", ColumnName);
            }
            // The 成分 sheet lists each name with its code, then a blank row and a rule row. No
            // AddFormula call follows, so this column gets no dropdown, and users type a
            // comma-separated list of codes such as 01,02,04.
            if (dt.Columns.Contains("成分"))
            {

                DataTable tempDataTable = new DataTable();
                tempDataTable.Columns.Add(new System.Data.DataColumn("Name"));
                tempDataTable.Columns.Add(new System.Data.DataColumn("Value"));
                System.Data.DataRow r1 = tempDataTable.NewRow();
                r1["Name"] = "成分";
                r1["Value"] = "编码";
                tempDataTable.Rows.Add(r1);

                System.Data.DataRow r2 = tempDataTable.NewRow();
                r2["Name"] = "含电池";
                r2["Value"] = "01";
                tempDataTable.Rows.Add(r2);

                System.Data.DataRow r3 = tempDataTable.NewRow();
                r3["Name"] = "含液体";
                r3["Value"] = "02";
                tempDataTable.Rows.Add(r3);

                System.Data.DataRow r4 = tempDataTable.NewRow();
                r4["Name"] = "纯电池";
                r4["Value"] = "03";
                tempDataTable.Rows.Add(r4);

                System.Data.DataRow r5 = tempDataTable.NewRow();
                r5["Name"] = "含粉末";
                r5["Value"] = "04";
                tempDataTable.Rows.Add(r5);

                System.Data.DataRow r6 = tempDataTable.NewRow();
                r6["Name"] = "易碎";
                r6["Value"] = "05";
                tempDataTable.Rows.Add(r6);

                System.Data.DataRow r7 = tempDataTable.NewRow();
                r7["Name"] = "弱磁";
                r7["Value"] = "06";
                tempDataTable.Rows.Add(r7);

                System.Data.DataRow r8 = tempDataTable.NewRow();
                r8["Name"] = "强磁";
                r8["Value"] = "07";
                tempDataTable.Rows.Add(r8);

                System.Data.DataRow r9 = tempDataTable.NewRow();
                r9["Name"] = "带电";
                r9["Value"] = "08";
                tempDataTable.Rows.Add(r9);

                System.Data.DataRow r10 = tempDataTable.NewRow();
                r10["Name"] = "内置电池";
                r10["Value"] = "09";
                tempDataTable.Rows.Add(r10);

                System.Data.DataRow r11 = tempDataTable.NewRow();
                r11["Name"] = "外置电池";
                r11["Value"] = "10";
                tempDataTable.Rows.Add(r11);

                System.Data.DataRow r12 = tempDataTable.NewRow();
                r12["Name"] = "违禁";
                r12["Value"] = "11";
                tempDataTable.Rows.Add(r12);


                System.Data.DataRow r13 = tempDataTable.NewRow();
                r13["Name"] = "婴幼儿用品";
                r13["Value"] = "12";
                tempDataTable.Rows.Add(r13);

                System.Data.DataRow r14 = tempDataTable.NewRow();
                r14["Name"] = "餐具厨具";
                r14["Value"] = "13";
                tempDataTable.Rows.Add(r14);

                System.Data.DataRow r15 = tempDataTable.NewRow();
                r15["Name"] = "保健/医疗用品";
                r15["Value"] = "14";
                tempDataTable.Rows.Add(r15);

                System.Data.DataRow r16 = tempDataTable.NewRow();
                r16["Name"] = "食品";
                r16["Value"] = "15";
                tempDataTable.Rows.Add(r16);

                System.Data.DataRow r17 = tempDataTable.NewRow();
                r17["Name"] = "成人用品";
                r17["Value"] = "16";
                tempDataTable.Rows.Add(r17);
                System.Data.DataRow r18 = tempDataTable.NewRow();
                r18["Name"] = "儿童玩具";
                r18["Value"] = "17";
                tempDataTable.Rows.Add(r18);

                System.Data.DataRow r19 = tempDataTable.NewRow();
                r19["Name"] = "美妆用品";
                r19["Value"] = "18";
                tempDataTable.Rows.Add(r19);

                System.Data.DataRow r20 = tempDataTable.NewRow();
                r20["Name"] = "无线产品";
                r20["Value"] = "19";
                tempDataTable.Rows.Add(r20);
                System.Data.DataRow r21 = tempDataTable.NewRow();
                r21["Name"] = "";
                r21["Value"] = "";
                tempDataTable.Rows.Add(r21);
                System.Data.DataRow r22 = tempDataTable.NewRow();
                r22["Name"] = "规则:";
                r22["Value"] = "当产品有含电池、含液体和含粉末属性时，应填  01,02,04";
                tempDataTable.Rows.Add(r22);

                Workbook = NPOIHelper.DataTableToSheet(Workbook, "成分", tempDataTable);
            }
            // Built like the 成分 sheet: code pairs, a blank row and a rule row, with no dropdown
            // because the cell may hold several codes, e.g. 01,02,03.
            if (dt.Columns.Contains("认证"))
            {

                DataTable tempDataTable = new DataTable();
                tempDataTable.Columns.Add(new System.Data.DataColumn("Name"));
                tempDataTable.Columns.Add(new System.Data.DataColumn("Value"));
                System.Data.DataRow r1 = tempDataTable.NewRow();
                r1["Name"] = "3C认证(中国)";
                r1["Value"] = "01";
                tempDataTable.Rows.Add(r1);

                System.Data.DataRow r2 = tempDataTable.NewRow();
                r2["Name"] = "CE认证(欧洲)";
                r2["Value"] = "02";
                tempDataTable.Rows.Add(r2);

                System.Data.DataRow r3 = tempDataTable.NewRow();
                r3["Name"] = "FCC认证(美国)";
                r3["Value"] = "03";
                tempDataTable.Rows.Add(r3);

                System.Data.DataRow r4 = tempDataTable.NewRow();
                r4["Name"] = "PSE认证(日本)";
                r4["Value"] = "04";
                tempDataTable.Rows.Add(r4);

                System.Data.DataRow r5 = tempDataTable.NewRow();
                r5["Name"] = "TUV认证(德国)";
                r5["Value"] = "05";
                tempDataTable.Rows.Add(r5);

                System.Data.DataRow r6 = tempDataTable.NewRow();
                r6["Name"] = "IC认证(加拿大)";
                r6["Value"] = "06";
                tempDataTable.Rows.Add(r6);
                System.Data.DataRow r7 = tempDataTable.NewRow();
                r7["Name"] = "";
                r7["Value"] = "";
                tempDataTable.Rows.Add(r7);
                System.Data.DataRow r8 = tempDataTable.NewRow();
                r8["Name"] = "规则:";
                r8["Value"] = "当产品有3C认证(中国)、CE认证(欧洲)和FCC认证(美国)属性时，应填  01,02,03";
                tempDataTable.Rows.Add(r8);

                Workbook = NPOIHelper.DataTableToSheet(Workbook, "认证", tempDataTable);
            }
            // Unit sheets come from the business layer. AddFormula links the 重量单位 header on the
            // Template sheet to column A of its reference sheet, which gives that column a
            // dropdown. On import the same GetImportWeightUnit table maps the chosen text back to
            // a code.
            if (dt.Columns.Contains("重量单位"))
            {
                DataTable tempDataTable = new ProductManageBussiness(tokenResponse).GetImportWeightUnit();
                Workbook = NPOIHelper.DataTableToSheet(Workbook, "重量单位", tempDataTable);
                Workbook = NPOIHelper.AddFormula(Workbook, "Template", "重量单位", "重量单位!$A:$A", "重量单位");
            }
            if (dt.Columns.Contains("长度单位"))
            {
                DataTable tempDataTable = new ProductManageBussiness(tokenResponse).GetImportLengthUnit();
                Workbook = NPOIHelper.DataTableToSheet(Workbook, "长度单位", tempDataTable);
                Workbook = NPOIHelper.AddFormula(Workbook, "Template", "长度单位", "长度单位!$A:$A", "长度单位");
            }
            // Categories get a reference sheet but no AddFormula call, so this column has no
            // dropdown.
            if (dt.Columns.Contains("产品分类"))
            {
                DataTable tempDataTable = new ProductManageBussiness(tokenResponse).GetAllTypeInfoConnectOnce();
                Workbook = NPOIHelper.DataTableToSheet(Workbook, "产品分类", tempDataTable);
            }
            if (dt.Columns.Contains("单位"))
            {
                DataTable tempDataTable = new ProductManageBussiness(tokenResponse).GetImportProductUnit();
                Workbook = NPOIHelper.DataTableToSheet(Workbook, "单位", tempDataTable);
                Workbook = NPOIHelper.AddFormula(Workbook, "Template", "单位", "单位!$A:$A", "单位");
            }
            // The status names are listed in code order 0 to 4. On import, statusNames maps a name
            // back to its position in that array, so the two lists must keep the same texts in the
            // same order.
            if (dt.Columns.Contains("产品状态"))
            {
                DataTable tempDataTable = new System.Data.DataTable();
                tempDataTable.Columns.Add(new System.Data.DataColumn("Name"));
                tempDataTable.Columns.Add(new System.Data.DataColumn("Value"));
                System.Data.DataRow r1 = tempDataTable.NewRow();
                r1["Name"] = "正式(Normal)";
                r1["Value"] = "0";
                tempDataTable.Rows.Add(r1);

                System.Data.DataRow r2 = tempDataTable.NewRow();
                r2["Name"] = "非正式(InActive)";
                r2["Value"] = "1";
                tempDataTable.Rows.Add(r2);

                System.Data.DataRow r3 = tempDataTable.NewRow();
                r3["Name"] = "停产(Discontinued)";
                r3["Value"] = "2";
                tempDataTable.Rows.Add(r3);

                System.Data.DataRow r4 = tempDataTable.NewRow();
                r4["Name"] = "缺货(StockOut)";
                r4["Value"] = "3";
                tempDataTable.Rows.Add(r4);


                System.Data.DataRow r5 = tempDataTable.NewRow();
                r5["Name"] = "清库(CleanInventory)";
                r5["Value"] = "4";
                tempDataTable.Rows.Add(r5);
                Workbook = NPOIHelper.DataTableToSheet(Workbook, "产品状态", tempDataTable);

                Workbook = NPOIHelper.AddFormula(Workbook, "Template", "产品状态", "产品状态!$A:$A", "产品状态");
            }

            // This dropdown uses column B of the warehouse sheet rather than column A.
            if (dt.Columns.Contains("默认仓库"))
            {
                DataTable tempDataTable = new ProductManageBussiness(tokenResponse).GetImportStore();
                Workbook = NPOIHelper.DataTableToSheet(Workbook, "默认仓库", tempDataTable);
                Workbook = NPOIHelper.AddFormula(Workbook, "Template", "默认仓库", "默认仓库!$B:$B", "默认仓库");
            }

            // Purchaser and developer lists are fetched by privilege ID for the token's company.
            // The import side passes the same IDs in checkImportUpdateData, so changing one
            // without the other breaks the name-to-ID mapping.
            if (dt.Columns.Contains("采购员"))
            {
                DataTable tempDataTable = new ProductManageBussiness().GetUserByPrivilegeID(tokenResponse.CompanyID.ToString(), "201001");
                Workbook = NPOIHelper.DataTableToSheet(Workbook, "采购员", tempDataTable);
                Workbook = NPOIHelper.AddFormula(Workbook, "Template", "采购员", "采购员!$B:$B", "采购员");
            }

            if (dt.Columns.Contains("开发员"))
            {
                DataTable tempDataTable = new ProductManageBussiness().GetUserByPrivilegeID(tokenResponse.CompanyID.ToString(), "101002");
                Workbook = NPOIHelper.DataTableToSheet(Workbook, "开发员", tempDataTable);
                Workbook = NPOIHelper.AddFormula(Workbook, "Template", "开发员", "开发员!$B:$B", "开发员");
            }

            if (dt.Columns.Contains("产品标签"))
            {
                DataTable tempDataTable = new ProductManageBussiness(tokenResponse).GetProductLabelKeyValList();
                Workbook = NPOIHelper.DataTableToSheet(Workbook, "产品标签", tempDataTable);
                Workbook = NPOIHelper.AddFormula(Workbook, "Template", "产品标签", "产品标签!$B:$B", "产品标签");
            }
            // For 质检方式 the Name and Value columns are equal, so the chosen text is also the value.
            // The import makes no lookup for this column.
            if (dt.Columns.Contains("质检方式"))
            {
                DataTable tempDataTable = new System.Data.DataTable();
                tempDataTable.Columns.Add(new System.Data.DataColumn("Name"));
                tempDataTable.Columns.Add(new System.Data.DataColumn("Value"));
                System.Data.DataRow r1 = tempDataTable.NewRow();
                r1["Name"] = "全检";
                r1["Value"] = "全检";
                tempDataTable.Rows.Add(r1);

                System.Data.DataRow r2 = tempDataTable.NewRow();
                r2["Name"] = "抽检";
                r2["Value"] = "抽检";
                tempDataTable.Rows.Add(r2);

                System.Data.DataRow r3 = tempDataTable.NewRow();
                r3["Name"] = "免检";
                r3["Value"] = "免检";
                tempDataTable.Rows.Add(r3);

                Workbook = NPOIHelper.DataTableToSheet(Workbook, "质检方式", tempDataTable);

                Workbook = NPOIHelper.AddFormula(Workbook, "Template", "质检方式", "质检方式!$A:$A", "质检方式");
            }
            // The battery types also use the text as their value, and the dropdown draws from
            // column A.
            if (dt.Columns.Contains("电池类型"))
            {
                DataTable tempDataTable = new System.Data.DataTable();
                tempDataTable.Columns.Add(new System.Data.DataColumn("Name"));
                tempDataTable.Columns.Add(new System.Data.DataColumn("Value"));
                System.Data.DataRow r1 = tempDataTable.NewRow();
                r1["Name"] = "纯电池";
                r1["Value"] = "纯电池";
                tempDataTable.Rows.Add(r1);

                System.Data.DataRow r2 = tempDataTable.NewRow();
                r2["Name"] = "内置电池";
                r2["Value"] = "内置电池";
                tempDataTable.Rows.Add(r2);

                Workbook = NPOIHelper.DataTableToSheet(Workbook, "电池类型", tempDataTable);

                Workbook = NPOIHelper.AddFormula(Workbook, "Template", "电池类型", "电池类型!$A:$A", "电池类型");
            }
            // The workbook is written to memory and rewound to position 0. Without the Seek,
            // StreamContent would start at the end and send an empty body.
            var result = new HttpResponseMessage(HttpStatusCode.OK);
            MemoryStream ms = new MemoryStream();
            Workbook.Write(ms);
            ms.Seek(0, SeekOrigin.Begin);
            result.Content = new StreamContent(ms);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // Exposing Content-Disposition lets browser scripts on another origin read the
            // download file name.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = TemplateName;
            return result;
        }
        /// <summary>
        /// 导入更新数据
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "101007")]
        public IHttpActionResult ImportUpdataProduct()
        {
            // Same token check as the template download. It runs before the request format is
            // looked at.
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
            {
                throw new TokenException();
            }
            ReturnResponse<ImportUpdateResult> returnresponse = new ReturnResponse<ImportUpdateResult> { };
            // Format and file-count problems are returned as coded responses (2001, 104) rather
            // than thrown.
            if (!Request.Content.IsMimeMultipartContent())
            {
                returnresponse.MessageCode = 2001;
                returnresponse.MessageContent = "请求格式不正确，请求头设置Content-Type:multipart/form-data";
                return returnresponse.GetResponse();
            }

            // Files are read from HttpContext.Current.Request.Files, and only the first one is
            // used. Any extra uploads are ignored.
            var httpFileCollection = HttpContext.Current.Request.Files;
            if (httpFileCollection.Count == 0)
            {
                returnresponse.MessageCode = 104;
                returnresponse.MessageContent = "未检测到上传的文件";
                return returnresponse.GetResponse();
            }
            // Any exception in this block, including the CustomException thrown for a bad template
            // or a failed update, becomes a 104 response that carries the exception message.
            try
            {
                #region
                var doc = httpFileCollection[0];
                using (System.IO.Stream stream = doc.InputStream)
                {
                    byte[] arrays = FileHelper.StreamToBytes(stream);

                    // The whole upload is read into memory as bytes, then converted into a
                    // DataTable.
                    DataTable dt = NPOIHelper.ExcelToDataTable2(arrays);
                    // A null table or one with no rows gets a 104 response, and
                    // checkImportUpdateData is not called.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // The result goes into Data even when rows failed, so the caller must
                        // inspect FailureInfoList or FailureTable to tell success from rejection.
                        ImportUpdateResult result = checkImportUpdateData(dt, tokenResponse);
                        returnresponse.Data = result;
                        return returnresponse.GetResponse();

                    }
                    else
                    {
                        returnresponse.MessageCode = 104;
                        returnresponse.MessageContent = "未发现可以导入的数据，请检查导入文件";
                        return returnresponse.GetResponse();
                    }

                }
            }
            catch (Exception excep)
            {
                returnresponse.MessageCode = 104;
                returnresponse.MessageContent = excep.Message;
                return returnresponse.GetResponse();
            }
            #endregion
        }

        /// <summary>
        /// 检查导入更新的数据：表头换成字段名，下拉列的显示值换成编码，有错的行全部返回，全部正确才更新
        /// </summary>
        private ImportUpdateResult checkImportUpdateData(DataTable dt, TokenResponse token)
        {
            // The headers are the Text of the check items, as DownloadImportUpdateTemplate writes
            // them; 产品编号 keys every row.
            List<ImportUpdateCheckItem> checkItemList = new ProductManageBussiness().GetImportUpdateCheckItemList();
            // 产品编号 is required, and every header must match the trimmed Text of some check item.
            // One unknown or renamed header rejects the whole file before any row is read.
            if (!dt.Columns.Contains("产品编号") || dt.Columns.Cast<DataColumn>().Any(c => !checkItemList.Exists(p => p.Text.Trim() == c.ColumnName.Trim())))
            {
                throw new CustomException("模板错误，请下载新模板！");
            }

            // FailureTable starts as an empty table, so a fully successful import returns an empty
            // table and list. Clone copies only the schema. Errorinfo is added as the last column,
            // so a failed row's original values plus one error string fill it exactly.
            ImportUpdateResult importResult = new ImportUpdateResult { FailureTable = new DataTable(), FailureInfoList = new List<ImportUpdateFailureInfo>() };
            DataTable failureList = dt.Clone();
            failureList.Columns.Add("Errorinfo");
            DataTable successList = dt.Clone();

            ProductManageBussiness business = new ProductManageBussiness(token);
            // The lookup sheets of the template offer display texts; each maps to the code stored.
            Dictionary<string, DataTable> lookups = new Dictionary<string, DataTable>();
            // Lookup tables are loaded once per import, and only for columns present in the file,
            // rather than once per cell.
            if (dt.Columns.Contains("重量单位")) lookups.Add("重量单位", business.GetImportWeightUnit());
            if (dt.Columns.Contains("长度单位")) lookups.Add("长度单位", business.GetImportLengthUnit());
            if (dt.Columns.Contains("单位")) lookups.Add("单位", business.GetImportProductUnit());
            // Each name's array index is its stored status code, e.g. 停产(Discontinued) is at index
            // 2.
            string[] statusNames = { "正式(Normal)", "非正式(InActive)", "停产(Discontinued)", "缺货(StockOut)", "清库(CleanInventory)" };
            // These columns are checked only for being parseable as decimals and are passed on as
            // text. decimal.TryParse uses the current culture.
            string[] numberColumns = { "净重", "毛重", "体积重", "长度", "宽度", "高度", "包装长度", "包装宽度", "包装高度", "装箱数量", "包装箱重(kg)", "采购价RMB", "产品成本RMB", "采购价USD", "产品成本USD", "包装成本", "其他成本", "退税率", "建议销售价(USD)", "最小起订量", "报关重量(g)", "申报价值", "清关价值", "采购周期(天)" };

            foreach (DataRow reader in dt.Rows)
            {
                string productCode = reader["产品编号"].ToString().Trim();
                // Rows without a product code are skipped, as in the declared-charge import.
                if (string.IsNullOrEmpty(productCode))
                {
                    continue;
                }
                // The working row uses the success table's schema and holds trimmed strings.
                // DBNull converts to "", so blank cells become empty strings.
                DataRow row = successList.NewRow();
                row.ItemArray = reader.ItemArray.Select(v => (object)v.ToString().Trim()).ToArray();
                List<string> errorInfo = new List<string>();
                // A missing product adds an error, but the column checks still run, so one row can
                // report several problems.
                if (!business.ProductExists(productCode))
                {
                    errorInfo.Add("产品编号 在系统中不存在");
                }
                foreach (DataColumn column in dt.Columns)
                {
                    string name = column.ColumnName.Trim();
                    string value = row[column.ColumnName].ToString();
                    // Empty cells are neither validated nor mapped, and stay empty in the row
                    // passed on.
                    if (string.IsNullOrEmpty(value))
                    {
                        continue;
                    }
                    decimal number;
                    // The number check comes first. For example, 净重 "1.5" passes and keeps the
                    // text "1.5", while "abc" adds "净重 必须为数字".
                    if (numberColumns.Contains(name) && !decimal.TryParse(value, out number))
                    {
                        errorInfo.Add(name + " 必须为数字");
                    }
                    else if (lookups.ContainsKey(name))
                    {
                        // The cell is replaced by what FindKeyValueMember returns when given the
                        // lookup table with the DisplayMember and ValueMember column names. An
                        // empty return is caught below as not found.
                        row[column.ColumnName] = FindKeyValueMember(lookups[name], "DisplayMember", value, "ValueMember");
                    }
                    else if (name == "产品状态")
                    {
                        // Only an exact match with a statusNames entry is accepted, and it becomes
                        // its index as text. "Normal" alone gives "", which is then reported as
                        // not found.
                        row[column.ColumnName] = Array.IndexOf(statusNames, value) < 0 ? "" : Array.IndexOf(statusNames, value).ToString();
                    }
                    else if (name == "采购员" || name == "开发员")
                    {
                        // The user list is fetched again for every non-empty cell, so a file of
                        // 100 rows with 采购员 filled makes 100 calls. Names are mapped to user IDs.
                        DataTable users = new ProductManageBussiness().GetUserByPrivilegeID(token.CompanyID.ToString(), name == "采购员" ? "201001" : "101002");
                        row[column.ColumnName] = FindKeyValueMember(users, "UserName", value, "UserID");
                    }
                    else if (name == "父产品编号")
                    {
                        // The parent product code is replaced by that product's record ID. An
                        // empty result marks it as not found.
                        row[column.ColumnName] = new BizComboProductBussiness(token).GetProductRecordIDByProductCode(value);
                    }
                    // This runs for every non-empty cell. Unmapped columns and cells that failed
                    // the number check keep their text and pass, so only mapping failures add
                    // "在系统中不存在". Each cell gives at most one error.
                    if (string.IsNullOrEmpty(row[column.ColumnName].ToString()))
                    {
                        errorInfo.Add(name + " 在系统中不存在");
                    }
                }
                if (errorInfo.Count > 0)
                {
                    DataRow failure = failureList.NewRow();
                    // The failure row keeps the original untrimmed cells from reader rather than
                    // the mapped ones, plus all messages joined with ";", e.g. "a;b".
                    failure.ItemArray = reader.ItemArray.Concat(new object[] { string.Join(";", errorInfo) }).ToArray();
                    failureList.Rows.Add(failure);
                }
                else
                {
                    successList.Rows.Add(row);
                }
            }

            // All or nothing: one failed row keeps every product unchanged.
            if (failureList.Rows.Count > 0)
            {
                // Each failed row also appears in FailureInfoList with its product code and joined
                // errors, and nothing is updated.
                importResult.FailureTable = failureList;
                foreach (DataRow dr in failureList.Rows)
                {
                    importResult.FailureInfoList.Add(new ImportUpdateFailureInfo { ProductCode = dr["产品编号"].ToString(), ErrorInfo = dr["Errorinfo"].ToString() });
                }
                return importResult;
            }

            // Headers are renamed from display Text to field Value only after validation, because
            // the lookups and checks above are keyed by the display names.
            foreach (DataColumn column in successList.Columns)
            {
                column.ColumnName = checkItemList.Find(p => p.Text.Trim() == column.ColumnName.Trim()).Value;
            }
            // A failed update is thrown as a CustomException with the business message, and
            // ImportUpdataProduct returns it as a 104 response.
            Model.BaseData.ReturnResponse updateResult = business.ImportUpdateProduct(successList);
            if (!updateResult.IsSuccess)
            {
                throw new CustomException(updateResult.MessageData.ToString());
            }
            // On success the result still holds its empty FailureTable and FailureInfoList.
            return importResult;
        }

        #endregion
    }
}
