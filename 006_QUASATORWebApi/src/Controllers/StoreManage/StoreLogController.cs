/*
 * Serves the stock movement log as a paged list and as an Excel export, both driven by the same
 * kind of search request. Both actions resolve the caller's token, throwing TokenException when
 * none is found, and query a StoreLogBussiness bound to it. Both hide product cost unless the
 * token's authPrivilege contains "101005". The list passes through AnalysisStoreLogList, which
 * fills in operator names from the company user table. The export instead reshapes the DataTable
 * into signed quantities, Chinese headings and a fixed column order before streaming it as .xls.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QUASATOR.Business.StoreManage;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model.Response;
using QUASATOR.Model.StoreManage;
using QUASATOR.Model.StoreManage.Request;
using QUASATOR.Model.StoreManage.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request.BaseData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers.StoreManage
{
    /// <summary>
    /// 库存流水
    /// </summary>
    public class StoreLogController : BaseController
    {
        /// <summary>
        /// 获取库存流水列表
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "5026")]
        [HttpPost]
        public IHttpActionResult GetStoreLogList(QueryStoreLogRequest request)
        {
            var returnResponse = new ReturnResponse<DataListResponse<StoreLogResponse>>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // Raw log rows come back first; AnalysisStoreLogList then fills in names and clears
            // cost before Total and List are copied into a fresh response.
            var model = new StoreLogBussiness(token).GetStoreLogList(request);
            //解析数据
            model = AnalysisStoreLogList(model);
            returnResponse.Data = new DataListResponse<StoreLogResponse>();
            returnResponse.Data.Total = model.Total;
            returnResponse.Data.List = model.List;
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// 解析产品库存数据
        /// </summary>
        /// <param name="Analysislist"></param>
        /// <returns></returns>
        public DataListResponse<StoreLogResponse> AnalysisStoreLogList(DataListResponse<StoreLogResponse> Analysislist)
        {
            // The token is resolved again here instead of being passed in from GetStoreLogList.
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            DataTable user = new InStoreListBussiness().GetCompanyUserList(token.CompanyID);
            var list = Analysislist.List;
            foreach (var model in list)
            {
                // The lookup works as for receiving notes: the trimmed UserName on a match,
                // otherwise the raw non-empty ID, and no change when the ID is empty.
                DataRow[] userarr = user.Select("UserID='" + model.AccountUserID + "'");
                if (userarr.Length != 0)
                    model.AccountUserName = userarr[0]["UserName"].ToString().Trim();
                else
                {
                    if (model.AccountUserID != "")
                        model.AccountUserName = model.AccountUserID;
                }

                //判断权限
                if (!token.authPrivilege.Contains("101005"))
                {
                    // Without "101005" the cost is blanked on each record, so the field is still
                    // in the reply but empty.
                    model.CostRMB = "";
                }
            }
            return Analysislist;
        }

        /// <summary>
        /// 导出库存流水(根据搜索条件)
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "5026")]
        [HttpPost]
        public HttpResponseMessage ExportBySearch(QueryStoreLogRequest request)
        {
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            DataTable resultTable = new StoreLogBussiness(token).QueryExportDataBySearch(request);

            // Two text columns are added to hold the direction and the signed quantity, both
            // derived from IOType and QTY.
            resultTable.Columns.Add("出入库数量");
            resultTable.Columns.Add("出入库类型");
            foreach (DataRow row in resultTable.Rows)
            {
                // IOType "0" is an inbound move and "1" an outbound one, e.g. IOType "1" with QTY
                // 5 gives 出库 and "-5". Any other IOType leaves both new columns empty.
                if (row["IOType"].ToString().Trim() == "0")
                {
                    row["出入库类型"] = "入库";
                    row["出入库数量"] = "+" + row["QTY"].ToString();
                }
                else if (row["IOType"].ToString().Trim() == "1")
                {
                    row["出入库类型"] = "出库";
                    row["出入库数量"] = "-" + row["QTY"].ToString();
                }
                
            }
            // Each listed column must exist in the query result, because indexing a missing name
            // returns null and the rename then throws.
            resultTable.Columns["ProductCode"].ColumnName = "产品编号";
            resultTable.Columns["ProductCName"].ColumnName = "产品名称";
            resultTable.Columns["ProductEName"].ColumnName = "中文名称";
            resultTable.Columns["StoreID"].ColumnName = "仓库";
            resultTable.Columns["IONumber"].ColumnName = "出入库单号";
            resultTable.Columns["AccountDate"].ColumnName = "出入库日期";
            resultTable.Columns["BegQty"].ColumnName = "期初库存";
            resultTable.Columns["EndQty"].ColumnName = "期末库存";
            resultTable.Columns["CostRMB"].ColumnName = "产品成本(RMB)";
            // The operator column keeps the raw AccountUserID, since this export does no name
            // lookup, unlike the list.
            resultTable.Columns["AccountUserID"].ColumnName = "操作员";
            resultTable.Columns["Remark"].ColumnName = "备注";
            resultTable.Columns["ShipmentID"].ColumnName = "ShipmentID";
            resultTable.Columns["SellerID"].ColumnName = "店铺";
            // DoType, IOType and QTY are removed only after the loop above has read them.
            resultTable.Columns.Remove("DoType");
            resultTable.Columns.Remove("IOType");
            resultTable.Columns.Remove("QTY");

            // Ordinals are set from 0 upward, so the fifteen headings end up in exactly this
            // order, with any other columns after them.
            resultTable.Columns["产品编号"].SetOrdinal(0);
            resultTable.Columns["仓库"].SetOrdinal(1);
            resultTable.Columns["出入库单号"].SetOrdinal(2);
            resultTable.Columns["出入库日期"].SetOrdinal(3);
            resultTable.Columns["期初库存"].SetOrdinal(4);
            resultTable.Columns["期末库存"].SetOrdinal(5);
            resultTable.Columns["出入库数量"].SetOrdinal(6);
            resultTable.Columns["出入库类型"].SetOrdinal(7);
            resultTable.Columns["产品成本(RMB)"].SetOrdinal(8);
            resultTable.Columns["操作员"].SetOrdinal(9);
            resultTable.Columns["备注"].SetOrdinal(10);
            resultTable.Columns["ShipmentID"].SetOrdinal(11);
            resultTable.Columns["店铺"].SetOrdinal(12);
            resultTable.Columns["产品名称"].SetOrdinal(13);
            resultTable.Columns["中文名称"].SetOrdinal(14);
            //判断权限
            if (!token.authPrivilege.Contains("101005"))
            {
                // Cost is dropped after ordering, so each column that followed it moves one place
                // left.
                resultTable.Columns.Remove("产品成本(RMB)");
            }

            //导出默认为.xls格式
            var fileName = ("StoreLog") + "_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".xls";
            // The file is named "StoreLog_" plus the local time as yyyy-MM-dd-HH-mm-ss.
            var stream = NPOIHelper.ExcelStream(resultTable, "Sheet1", true);

            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(stream);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            // Content-Disposition is exposed so that cross-origin browser code can read the
            // attachment's file name.
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }
    }
}
