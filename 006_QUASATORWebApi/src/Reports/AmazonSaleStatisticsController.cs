/*
 * Serves a POST endpoint that turns a product sales statistics request into a query object, runs
 * it through the business layer, and reshapes the returned DataTables into dictionaries for a
 * grid. The request first has its token checked. Seller, flag, type, department and lister lists
 * are escaped and joined into quoted SQL value lists. Dates, a row range and a checked sort clause
 * are then filled in. GetLigerUIJson flattens each page row, nests per-period cells and, for
 * parent-ASIN searches, the matching detail rows, then appends the total rows.
 */
using Newtonsoft.Json;
using QUASATOR.Business;
using QUASATOR.Business.Reports;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.Reports.Request;
using QUASATOR.Model.Reports.Response;
using QUASATOR.Model.Response;
using QUASATOR.Model.SystemManage;
using QUASATOR.WebApi;
using QUASATOR.WebApi.Controllers;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request.Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web.Http;
using System.Web.Http.Description;
using System.Web.Script.Serialization;

namespace QUASATOR.WebApi.Reports
{
    /// <summary>
    /// All routes are under api/web/Reports; Token() and authBussiness are used here without being
    /// declared, so they come from BaseController.
    /// </summary>
    [RoutePrefix("api/web/Reports")]
    public class AmazonSaleStatisticsController : BaseController
    {
        #region 得到币种符号
        /// <summary>
        /// Builds a fixed code-to-symbol map on every call and matches the code exactly and
        /// case-sensitively, so "EUR" gives "€". A null or empty code returns "". An unknown code
        /// such as "usd" or "CHF" finds no entry, and FirstOrDefault then yields a default pair
        /// whose Value is null.
        /// </summary>
        public static string getSymbolOfCurrency(string Currency)
        {
            if (!string.IsNullOrEmpty(Currency))
            {
                Dictionary<string, string> currencyList = new Dictionary<string, string>();
                currencyList.Add("USD", "$");
                currencyList.Add("CAD", "C$");
                currencyList.Add("MXN", "M$");
                currencyList.Add("AUD", "A$");
                currencyList.Add("GBP", "￡");
                currencyList.Add("EUR", "€");
                currencyList.Add("JPY", "￥");
                currencyList.Add("INR", "INR");
                currencyList.Add("AED", "AED");

                return currencyList.FirstOrDefault(d => d.Key == Currency).Value;
            }
            return "";
        }

        #endregion

        /// <summary>
        /// Turns each value into a string, mapping null to "", and doubles every single quote, so
        /// O'Neil becomes O''Neil. A value wrapped in quotes by the callers then stays one SQL
        /// literal.
        /// </summary>
        private static string[] EscapeSqlValues<T>(IEnumerable<T> values)
        {
            return values.Select(v => (Convert.ToString(v) ?? "").Replace("'", "''")).ToArray();
        }

        #region 按照ProductCode，期间，销量，金额，统计数据
        /// <summary>
        /// Answers with Data.List holding the page rows followed by the total rows, and Data.Total
        /// holding the business layer's TotalCount.
        /// </summary>
        [Route("GetProductSaleDataStatistic")]
        [HttpPost]
        [ResponseType(typeof(IEnumerable<DataListResponse<dtMainDescriptionDataResponse>>))]
        public IHttpActionResult GetProductSaleDataStatistic(ProductSaleDataStatisticRequest request)
        {
            //获取当前用户登录状态 
            ReturnResponse<DataListResponse<Dictionary<string, object>>> response = new ReturnResponse<DataListResponse<Dictionary<string, object>>>();
            QUASATOR.Model.Response.TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());

            // A token that resolves to no user ends the request with TokenException before any
            // query runs.
            if (tokenResponse == null)
            {
                throw new TokenException("");
            }
            #region 准备参数
            GetProductSaleDataStatisticInputDto dto = new GetProductSaleDataStatisticInputDto();

            var SellerIDS = "";
            // Sellers are chosen by precedence: explicit IDs first, then every seller of the given
            // marketplaces, then every seller of the current user. The result is always a quoted
            // list such as 'A','B'. An empty lookup still produces '' rather than an empty string.
            if (request.SellerIDList != null && request.SellerIDList.Count > 0)
            {
                SellerIDS = "'" + string.Join("','", EscapeSqlValues(request.SellerIDList)) + "'";
            }
            else if (request.MarketPlaceNameList != null && request.MarketPlaceNameList.Count > 0)
            {
                #region 拿到当前站点下的所有SellerId
                // Marketplace names are quoted the same way and passed as one list. Only the
                // SellerID column of each returned row is used.
                string marketName = "'" + string.Join("','", EscapeSqlValues(request.MarketPlaceNameList)) + "'";
                var systemBussiness = new SystemBussiness(tokenResponse);
                var dt = systemBussiness.GetAllSellerIDAndMarketPlaceId(marketName);
                List<string> SellerIDList = new List<string>();
                foreach (DataRow item in dt.Rows)
                {
                    SellerIDList.Add(item["SellerID"].ToString());
                }
                SellerIDS = "'" + string.Join("','", EscapeSqlValues(SellerIDList)) + "'";
                #endregion
            }
            else
            {
                var systemBussiness = new SystemBussiness(tokenResponse);
                // The fallback list depends on the token's IsRegister flag and UserID.
                var items = systemBussiness.GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID).Select(s => s.SellerID);
                SellerIDS = "'" + string.Join("','", EscapeSqlValues(items)) + "'";
            }

            if (request.FlagCodes != null && request.FlagCodes.Count > 0)
            {
                dto.FlagCode = "'" + string.Join("','", EscapeSqlValues(request.FlagCodes)) + "'";
            }
            if (request.ProductType != null && request.ProductType.Count > 0)
            {
                // ProductType is joined with ',' but, unlike the other lists, gets no outer
                // quotes. Whatever consumes it must supply them.
                dto.ProductType = string.Join("','", EscapeSqlValues(request.ProductType));
            }
            if (request.devpValue != null && request.devpValue.Count > 0)
            {
                dto.DeptCode = "'" + string.Join("','", EscapeSqlValues(request.devpValue)) + "'";
            }
            if (request.listerValue != null && request.listerValue.Count > 0)
            {
                dto.Lister = "'" + string.Join("','", EscapeSqlValues(request.listerValue)) + "'";
            }

            //SellerIdList表示的站点选择器用户选择的结果
            dto.SellerId = SellerIDS;
            dto.Sku = StringHelper.NullToString(request.SKU);
            dto.ASIN = StringHelper.NullToString(request.ASIN);
            dto.PASIN = StringHelper.NullToString(request.PASIN);
            dto.ProductCode = StringHelper.NullToString(request.ProductCode);
            dto.ProductCName = StringHelper.NullToString(request.ProductCName);
            dto.ProductName = StringHelper.NullToString(request.ProductName);
            dto.ProductBrand = StringHelper.NullToString(request.ProductBrand);
            dto.Fulfillment = request.Fulfillment;
            dto.IsSum = request.IsSum;
            dto.IncludePending = request.IncludePending;
            dto.IncludeRefunded = request.IncludeRefunded;


            dto.DayOrMonth = request.DayOrMonth;
            dto.SearchType = request.SearchType;



            // Both dates default to today. A non-empty value that fails to parse makes TryParse
            // set the date to DateTime.MinValue, not today.
            DateTime beginTime = DateTime.Now.Date;
            DateTime endTime = DateTime.Now.Date;

            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.InputDateFrom)))
            {
                DateTime.TryParse(StringHelper.NullToString(request.InputDateFrom), out beginTime);
            }

            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.InputDateTo)))
            {
                DateTime.TryParse(StringHelper.NullToString(request.InputDateTo), out endTime);
            }
            dto.StartTime = beginTime;
            dto.EndTime = endTime;
            string sort = !string.IsNullOrEmpty(dto.DataSort) ? dto.DataSort : " TodaySaleQty desc,YestodaySaleQty desc,LastWeekSameDaySaleQty desc";

            int iPageNum = request.PageNum;
            int iPageSize = request.PageSize;
            // Converts the 1-based page number into an inclusive 1-based row range. PageNum 3 with
            // PageSize 20 gives iPageNum 2, so rows 41 to 60. A PageNum of 0 or less is treated as
            // 1, and a PageSize of 0 gives begin 1 and end 0.
            if (iPageNum < 1)
            {
                iPageNum = 1;
            }
            --iPageNum;
            int iRegionStart = (iPageNum * iPageSize) + 1;
            int iRegionEnd = (iPageNum * iPageSize) + iPageSize;
            dto.Rowbegin = iRegionStart;
            dto.RowEnd = iRegionEnd;
            string sortField = StringHelper.NullToString(request.SortField);
            string sortType = StringHelper.NullToString(request.SortType);
            // The sort field may contain only letters, digits, underscores, dots and square
            // brackets; anything else clears it. The sort type is kept only if it trims to asc or
            // desc, in any case.
            if (!Regex.IsMatch(sortField, @"^[\w\.\[\]]*$"))
            {
                sortField = "";
            }
            if (!sortType.Trim().Equals("asc", StringComparison.OrdinalIgnoreCase) && !sortType.Trim().Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                sortType = "";
            }
            // Produces, for example, "Qty desc". With both parts cleared, the result is an empty
            // string.
            dto.DataSort = string.Format(" {0} {1} ", sortField, sortType).Trim();
            // Any product, flag, type, lister or department filter sets the flag for a listing
            // query. Seller IDs, dates and the sum or pending options do not count.
            if (!string.IsNullOrEmpty(dto.Sku) || !string.IsNullOrEmpty(dto.ASIN) || !string.IsNullOrEmpty(dto.PASIN) || !string.IsNullOrEmpty(dto.ProductCode) || !string.IsNullOrEmpty(dto.ProductCName) || !string.IsNullOrEmpty(dto.ProductName) || !string.IsNullOrEmpty(dto.ProductBrand) || !string.IsNullOrEmpty(dto.ProductType) || !string.IsNullOrEmpty(dto.FlagCode) || !string.IsNullOrEmpty(dto.Lister) || !string.IsNullOrEmpty(dto.DeptCode))
            {
                dto.IsNeedSelectListingFirst = true;//是否需要查询listing表
            }
            JavaScriptSerializer js = new JavaScriptSerializer();
            #endregion
            var bussiness = new Amazon_StatisticUseMiddleDataBussiness(tokenResponse);
            PaginationResultDto result = bussiness.GetProductSaleDataStatistic(dto);
            bool IsPASIN = false; //标记父ASIN搜索
            // Only the exact SearchType "PASIN" turns on nesting of the detail rows under each
            // main row.
            if (dto.SearchType == "PASIN")
            {
                IsPASIN = true;
            }

            //数据拼装
            List<Amazon_Account> acclist = new SystemBussiness(tokenResponse).GetAccountInfoList();
            // Passing iRegionStart makes RowNum continue across pages, so page 3 of 20 starts at
            // 41.
            var list = GetLigerUIJson(iRegionStart, acclist, result.CurrentPageDataTable, result.CurrentPageDetailDataTable, result.SumDataTable, IsPASIN);
            response.Data = new DataListResponse<Dictionary<string, object>>();
            response.Data.List = list;
            response.Data.Total = result.TotalCount;

            return response.GetResponse();
        }
        #endregion

        /// <summary>
        /// 数据转换为ligerui中表格需要的json格式
        /// </summary>
        public List<Dictionary<string, object>> GetLigerUIJson(int lower, List<Amazon_Account> acclist, DataTable dtMain, DataTable dt_Detail, DataTable sumTotalTable, bool IsPASIN)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            // sessionFlag is the running row number. It also names each row's detail key, so the
            // key differs for every main row.
            int sessionFlag = lower;
            List<Dictionary<string, object>> json = new List<Dictionary<string, object>>();

            Dictionary<string, object> ds = null;

            foreach (DataRow row in dtMain.Rows)
            {
                ds = new Dictionary<string, object>();
                ds.Add("RowNum", sessionFlag);
                List<Dictionary<string, object>> data = new List<Dictionary<string, object>>();
                foreach (DataColumn col in dtMain.Columns)
                {
                    // Currency adds the raw code plus CurrencyCode with its symbol. SellerID adds
                    // MarketPlaceName from the first matching account, or "" if none matches.
                    // Other plain columns are copied as strings.
                    if (col.ColumnName == "Currency")
                    {
                        ds.Add(col.ColumnName, row[col].ToString());
                        ds.Add("CurrencyCode", getSymbolOfCurrency(row[col].ToString()));
                    }
                    else if (col.ColumnName == "SellerID")
                    {
                        ds.Add("SellerID", row[col].ToString());
                        var data1 = acclist.Find(u => u.SellerID == row[col].ToString()) != null ? acclist.Find(u => u.SellerID == row[col].ToString()).MarketplaceName : "";
                        ds.Add("MarketPlaceName", data1);
                    }
                    else if (col.ColumnName.Contains("d_"))
                    {
                        if (!col.ColumnName.Contains("金额"))
                        {
                            Dictionary<string, object> da = new Dictionary<string, object>();
                            da.Add("Text", col.ColumnName.Replace("d_", "").Replace("_", "/").Replace("-", "/").Replace("#", "<br/>"));
                            da.Add("Value", row[col].ToString());
                            da.Add("DPrice", row[col.ColumnName + "金额"].ToString());
                            data.Add(da);
                        }
                    }
                    else
                    {
                        ds.Add(col.ColumnName, row[col].ToString());
                    }
                }
                ds.Add("Data", data);
                #region 查看详情里面的明细数据
                // The detail table must have a PASIN column, and so must the main table when
                // IsPASIN is set. The matching rows are copied into a clone that keeps the detail
                // schema.
                if (IsPASIN && dt_Detail != null)
                {
                    DataRow[] dr = dt_Detail.Select(" PASIN='" + row["PASIN"].ToString() + "'");
                    if (dr.Length > 0)
                    {
                        DataTable dtT = dt_Detail.Clone();
                        foreach (DataRow item in dr)
                        {
                            dtT.ImportRow(item);
                        }
                        List<Dictionary<string, object>> dtDetailLst = new List<Dictionary<string, object>>();
                        foreach (DataRow rowT in dtT.Rows)
                        {
                            List<Dictionary<string, object>> dataT = new List<Dictionary<string, object>>();
                            Dictionary<string, object> dsT = new Dictionary<string, object>();
                            // Detail rows follow the same column rules as main rows, except that
                            // SellerID is copied as a plain column with no marketplace lookup.
                            foreach (DataColumn colT in dtT.Columns)
                            {
                                if (colT.ColumnName == "Currency")
                                {
                                    dsT.Add(colT.ColumnName, rowT[colT].ToString());
                                    dsT.Add("CurrencyCode", getSymbolOfCurrency(rowT[colT].ToString()));
                                }
                                else if (colT.ColumnName.Contains("d_"))
                                {
                                    if (!colT.ColumnName.Contains("金额"))
                                    {
                                        Dictionary<string, object> da = new Dictionary<string, object>();
                                        da.Add("Text", colT.ColumnName.Replace("d_", "").Replace("_", "/").Replace("-", "/").Replace("#", "<br/>"));
                                        da.Add("Value", rowT[colT].ToString());
                                        da.Add("DPrice", rowT[colT.ColumnName + "金额"].ToString());
                                        dataT.Add(da);
                                    }
                                }
                                else
                                {
                                    dsT.Add(colT.ColumnName, rowT[colT].ToString());
                                }
                            }
                            dsT.Add("Data", dataT);
                            dtDetailLst.Add(dsT);
                        }
                        // The detail list is attached only when at least one detail row matches.
                        // Rows with no matches have no such key at all.
                        ds.Add("CurrentPageDetailDataTable_" + sessionFlag, dtDetailLst);
                    }
                }
                #endregion
                // The counter is incremented only after the detail key has used the current row
                // number.
                sessionFlag++;
                json.Add(ds);
            }

            #region 总计数据
            // Total rows are appended after the page rows with RowNum 0, which no page row can
            // have because numbering starts at 1. They get the Currency and per-period handling
            // but no SellerID lookup. As a result, the list is longer than the page by the number
            // of total rows, while Total counts only data rows.
            foreach (DataRow row in sumTotalTable.Rows)
            {
                List<Dictionary<string, object>> dataT = new List<Dictionary<string, object>>();
                Dictionary<string, object> dsT = new Dictionary<string, object>();
                dsT.Add("RowNum", 0);
                foreach (DataColumn col in sumTotalTable.Columns)
                {
                    if (col.ColumnName == "Currency")
                    {
                        dsT.Add(col.ColumnName, row[col].ToString());
                        dsT.Add("CurrencyCode", getSymbolOfCurrency(row[col].ToString()));
                    }
                    else if (col.ColumnName.Contains("d_"))
                    {
                        if (!col.ColumnName.Contains("金额"))
                        {
                            Dictionary<string, object> da = new Dictionary<string, object>();
                            da.Add("Text", col.ColumnName.Replace("d_", "").Replace("_", "/").Replace("-", "/").Replace("#", "<br/>"));
                            da.Add("Value", row[col].ToString());
                            da.Add("DPrice", row[col.ColumnName + "金额"].ToString());
                            dataT.Add(da);
                        }
                    }
                    else
                    {
                        dsT.Add(col.ColumnName, row[col].ToString());
                    }
                }
                dsT.Add("Data", dataT);
                json.Add(dsT);
            }
            #endregion
            return json;
        }
    }
}
