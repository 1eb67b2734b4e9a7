/*
 * Serves the Amazon listing management screens under the api/web/listing route prefix. It provides
 * a paged listing query that is filtered by the caller's shops and privileges and then enriched
 * row by row with marketplace, linked products, lister names, flags, business prices, buy-box
 * prices and fee estimates. It also covers flag maintenance, CSV-in-zip and Excel exports, Excel
 * imports for listers, fulfillment fees and commission rates, and single or batch edits of prices,
 * remarks and listing content. Every action first resolves the request token through
 * authBussiness.GetTokenResponse(Token()) and throws TokenException when that yields null, then
 * builds its business objects from that token, so company, user and privilege list scope all later
 * work. Where an action sets MessageCode it uses 2000 on its success path and 4002 or 2001 on
 * failures. The static ProjectName prefix is the only shared member and is used when logging
 * errors.
 */
using QUASATOR.Business;
using QUASATOR.Business.BaseData;
using QUASATOR.Business.Listing;
using QUASATOR.Business.SystemFrameWork;
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Listing;
using QUASATOR.Model.Listing.Request;
using QUASATOR.Model.Listing.Response;
using QUASATOR.Model.Response;
using QUASATOR.Model.SystemManage;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;

namespace QUASATOR.WebApi.Controllers.Listing
{
    /// <summary>
    /// Amazon后台管理产品接口
    /// </summary>
    [RoutePrefix("api/web/listing")]
    public class AmazonListingController : BaseController
    {
        /// <summary>
        /// 项目名称
        /// </summary>
        private static string ProjectName = "Listing/AmazonListingController/";

        #region 获取列表下拉框业务员
        /// <summary>
        /// 获取业务员列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [Route("GetSalesManListByPrivilegeID")]
        [HttpPost]
        public IHttpActionResult GetSalesManListByPrivilegeID(IsDropDownRequest req)
        {
            // Returns every company user that GetUserByPrivilegeID finds for privilege code
            // "301002", optionally led by a placeholder entry for dropdowns.
            ReturnResponse<DataListResponse<SalesManResponse>> returnResponse = new ReturnResponse<DataListResponse<SalesManResponse>>();
            // The token is resolved outside any try block, so a TokenException here leaves the
            // action before any data is read and is not turned into a MessageCode.
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            // The company comes from the resolved token rather than from the request, so callers
            // can only list users of their own company.
            List<SalesManResponse> list = systemBussiness.GetUserByPrivilegeID(tokenResponse.CompanyID, "301002");
            // For dropdowns a pseudo-user with an empty UserID and the name "no salesman set" is
            // put first so the client can filter for listings without a salesman. Total is taken
            // after the insert, so 4 real users are reported as Total 5.
            if (req != null && req.IsDropDown == true)
            {
                SalesManResponse salesManResponse = new SalesManResponse();
                salesManResponse.UserID = "";
                salesManResponse.UserName = "未设置业务员";
                list.Insert(0, salesManResponse);
            }
            // Total equals List.Count here because this list is not paged.
            returnResponse.Data = new DataListResponse<SalesManResponse>();
            returnResponse.Data.Total = list.Count;
            returnResponse.Data.List = list;
            return returnResponse.GetResponse();
        }
        #endregion

        #region 获取list开发人员

        /// <summary>
        /// 得到平台开发人员列表
        /// </summary>
        /// <returns></returns>
        [Route("GetDevpListByPrivilegeID")]
        [HttpPost]
        public IHttpActionResult GetDevpListByPrivilegeID()
        {
            // Same shape as the salesman list, but for users holding privilege code "101002", and
            // with no placeholder entry.
            ReturnResponse<DataListResponse<SalesManResponse>> returnResponse = new ReturnResponse<DataListResponse<SalesManResponse>>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            List<SalesManResponse> list = systemBussiness.GetUserByPrivilegeID(tokenResponse.CompanyID, "101002");

            returnResponse.Data = new DataListResponse<SalesManResponse>();
            returnResponse.Data.Total = list.Count;
            returnResponse.Data.List = list;
            return returnResponse.GetResponse();
        }

        #endregion

        #region 获取Amazon管理产品列表
        /// <summary>
        /// 获取Amazon管理产品列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("GetAmazonListingList")]
        [ModulePrivilegeAuthorize(ModulesID = "301001")]
        [HttpPost]
        [ResponseType(typeof(IEnumerable<DataListResponse<AmazonListingResponse>>))]
        public IHttpActionResult GetAmazonListingList(AmazonListingRequest request)
        {
            // Main grid query. It builds a parameter dictionary from the request and the token,
            // fetches one page from the business layer, optionally calls the Amazon account
            // services for buy-box prices and fee estimates, then enriches each returned row in
            // place before sending the page back.
            ReturnResponse<DataListResponse<AmazonListingResponse>> returnResponse = new ReturnResponse<DataListResponse<AmazonListingResponse>>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            // Everything after token resolution sits in this try, so a failure in any enrichment
            // step (a bad number conversion, a failing remote call) replaces the whole page with a
            // 4002 message and a null Data.
            try
            {
                #region 封装查询参数
                // Works out which shops may be queried. Requested shops are kept only if they
                // appear in the caller's allowed shops. With allowed {A, B} and request [B, C],
                // only B stays. With no request list, all allowed shops are used.
                List<string> sellerIDList = new List<string>();
                //获取可用的店铺
                List<SellerIDResponse> sellerIDResponseList = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
                if (request.SellerIDList != null && request.SellerIDList.Count > 0)
                {
                    // If none of the requested shops is allowed, the list ends up empty rather
                    // than falling back to all shops.
                    sellerIDList = request.SellerIDList.Where(s => sellerIDResponseList.Exists(r => r.SellerID == s)).ToList();
                }
                else
                {
                    foreach (SellerIDResponse item in sellerIDResponseList)
                    {
                        sellerIDList.Add(item.SellerID);
                    }
                }
                // A null Flagged leaves the list empty, so the Flagged parameter becomes an empty
                // string. The export action handles null differently and substitutes every flag
                // code.
                List<string> Flagged = new List<string>();
                //表示选择，但是没有选择指定标记
                if (request.Flagged != null)
                {
                    Flagged = request.Flagged;
                }
                // The system parameter IsAmzProductLister is read once and used twice: it is
                // passed to the query, and it drives the Lister display rule in the row loop
                // below.
                string isLister = new ControlsHelper(tokenResponse).FindDisplayMemberByValueMember(CodeTableName.SystemParameter, "IsAmzProductLister");
                IDictionary<string, object> valuePairs = new Dictionary<string, object>();
                // PageNum from the request is passed under the key PageIndex. The dictionary keys
                // are the names the business layer reads, so renaming them breaks the query.
                valuePairs.Add("PageSize", request.PageSize);
                valuePairs.Add("PageIndex", request.PageNum);
                // Shop IDs are joined with the separator '',''. For example, A and B become
                // A'',''B, and a single shop ID is passed unchanged.
                valuePairs.Add("SellerID", string.Join("'',''", sellerIDList.ToArray()));
                valuePairs.Add("SearchMode", StringHelper.NullToString(request.SearchMode));
                valuePairs.Add("KeyWords", StringHelper.NullToString(request.KeyWords));
                valuePairs.Add("Period", StringHelper.NullToString(request.Period));
                valuePairs.Add("FulfillmentChannel", StringHelper.NullToString(request.FulfillmentChannel));
                valuePairs.Add("Status", StringHelper.NullToString(request.Status));
                valuePairs.Add("IsAmzProductLister", isLister);
                valuePairs.Add("UserID", tokenResponse.UserID);
                valuePairs.Add("IsRegister", tokenResponse.IsRegister);
                // IsAllProduct is true only when the caller's privilege list contains "301007".
                // The same test later decides whether the Lister column is rewritten.
                valuePairs.Add("IsAllProduct", tokenResponse.authPrivilege.Contains("301007"));
                valuePairs.Add("IsNotRelational", request.IsNotRelational);

                //角色为业务员、开发人员，获取询价数据时要关联表
                string roleName = "";
                // Derives RoleName from two privilege codes. Holding both gives "all", only
                // "301002" gives "salesman", only "101002" gives "developer", and neither leaves
                // an empty string. The combined test must come first, or a user with both codes
                // would stop at the first single-code branch.
                if (tokenResponse.authPrivilege.Contains("301002") && tokenResponse.authPrivilege.Contains("101002"))
                {
                    roleName = "all"; //管理员权限
                }
                else if (tokenResponse.authPrivilege.Contains("301002"))
                {
                    roleName = "salesman";//业务员权限
                }
                else if (tokenResponse.authPrivilege.Contains("101002"))
                {
                    roleName = "developer";//开发人员
                }
                valuePairs.Add("RoleName", roleName);
                valuePairs.Add("SalesMan", StringHelper.NullToString(request.SalesMan));
                valuePairs.Add("Department", StringHelper.NullToString(request.Department));
                valuePairs.Add("OpenDateFrom", StringHelper.NullToString(request.OpenDateFrom));
                valuePairs.Add("OpenDateTo", StringHelper.NullToString(request.OpenDateTo));
                // Selected flag codes are sent comma-joined. For example, ["1","3"] becomes "1,3".
                valuePairs.Add("Flagged", string.Join(",", Flagged.ToArray()));
                // The request's MarketPlaceName is passed under the key Site.
                valuePairs.Add("Site", StringHelper.NullToString(request.MarketPlaceName));

                // The sort field and direction are interpolated into DataSort text, so both are
                // checked against a whitelist first.
                string keyField = request.SortField;
                string keyType = request.SortType;
                // The field must match only letters, digits, underscore, dot and comma.
                // "OpenDate,Price" passes. "OpenDate desc" fails because of the space and falls
                // back to OpenDate.
                if (string.IsNullOrEmpty(keyField) || !Regex.IsMatch(keyField, @"^[A-Za-z0-9_.,]+$"))
                {
                    keyField = "OpenDate";
                }
                // Any direction other than asc or desc, compared case-insensitively, becomes desc.
                // A request with no sort at all therefore yields " OpenDate desc ".
                if (string.IsNullOrEmpty(keyType) || (keyType.ToLower() != "asc" && keyType.ToLower() != "desc"))
                {
                    keyType = "desc";
                }
                valuePairs.Add("DataSort", string.Format(" {0} {1} ", keyField, keyType));
                #endregion

                // The business layer returns one page in List plus Total. The rest of the method
                // only mutates the rows in List and never changes Total.
                DataListResponse<AmazonListingResponse> dataList = new AmazonListingBussiness(tokenResponse).GetAmazonListingList(valuePairs);

                // Flags, accounts, the user-name map and the image server parameter are loaded
                // once, before the row loop, and reused for every row.
                List<FlagResponse> flagResponv = new FlagBussiness(tokenResponse).GetAllFlag();
                List<Amazon_Account> accountList = new SystemBussiness(tokenResponse).GetAccountInfoList();
                Dictionary<string, string> userDict = GetUserDict(tokenResponse);
                string imageServer = new ControlsHelper(tokenResponse).FindDisplayMemberByValueMember(CodeTableName.SystemParameter, "ImageServer");
                // All enrichment is skipped for an empty page, and the response then carries the
                // page exactly as the query returned it.
                if (dataList.List != null && dataList.List.Count > 0)
                {
                    // dt1 holds the linked internal products for this page's SellerID/SKU pairs on
                    // platform "amazon". It is filtered per row below to fill
                    // AmazonListingProduct.
                    DataTable dt1 = new AmazonListingBussiness(tokenResponse).GetListRelationalByTableSKUAndSite(dataList.List, "amazon");



                    #region 获取BuyBoxPrice
                    // dt collects buy-box results. It stays empty unless IsShowBuyBox is set, and
                    // an empty table makes the per-row buy-box lookup skip entirely.
                    DataTable dt = new DataTable();
                    dt.Columns.Add("Asin");
                    dt.Columns.Add("BuyBoxPrice");
                    dt.Columns.Add("Price");
                    dt.Columns.Add("Shipping");


                    if (request.IsShowBuyBox)
                    {
                        // Buy-box prices are requested per distinct ASIN and shop. Rows (X,S1),
                        // (X,S1), (Y,S1) produce two products, X and Y, for shop S1.
                        List<AmazonProduct> amazonProducts = dataList.List.GroupBy(g => new { g.Asin1, g.SellerID }).Distinct().Select(s => new AmazonProduct()
                        {
                            Asin = s.Key.Asin1,
                            SellerID = s.Key.SellerID
                        }).ToList();
                        // Products are grouped by shop because each shop needs its own account
                        // object and authorization before it can be queried.
                        List<string> accounts = amazonProducts.GroupBy(s => s.SellerID).Select(g => g.Key).ToList();

                        foreach (var SellerID in accounts)
                        {
                            // Each shop's account is loaded and initialised with
                            // InitAccountAuthorization before use.
                            Business.Amazon_AccountNew account = new Amazon_AccountBusiness(tokenResponse).GetAccount(SellerID);
                            new Amazon_AccountBusiness(tokenResponse).InitAccountAuthorization(account, false);
                            // Only accounts whose SPAuthAccount has a non-null Service are
                            // queried. ASINs of other shops are left without buy-box values, and
                            // no error is raised.
                            if (account.SPAuthAccount?.Service != null)
                            {
                                new Amazon_AccountBusiness(tokenResponse).InitAccountAuthorization(account, false);
                                List<AmazonProduct> pro = amazonProducts.FindAll(s => s.SellerID == SellerID);
                                // ASINs are sent in groups of 20 per NewFetchBuyBoxPrice call. For
                                // 45 ASINs this makes three calls of 20, 20 and 5.
                                List<List<AmazonProduct>> recordListGroup = ListHelper.GetListGroup(pro, 20);//取BuyBox价格
                                for (int j = 0; j < recordListGroup.Count; j++)
                                {
                                    List<string> list = recordListGroup[j].Select(s => s.Asin).ToList();
                                    DataTable priceload = new AmazonListingBussiness(tokenResponse).NewFetchBuyBoxPrice(list, account);
                                    foreach (DataRow item in priceload.Rows)
                                    {
                                        // A returned row is kept only if at least one of
                                        // BuyBoxPrice, Price or Shipping is non-empty.
                                        if (!string.IsNullOrEmpty(item["BuyBoxPrice"].ToString()) || !string.IsNullOrEmpty(item["Price"].ToString()) || !string.IsNullOrEmpty(item["Shipping"].ToString()))
                                            dt.ImportRow(item);
                                    }
                                }
                            }
                        }
                    }
                    #endregion



                    #region 获取亚马逊运费预估值和佣金
                    // fFeesEstimates collects fee-estimate results per ASIN. The row loop reads
                    // only its Amount and DetailJson columns.
                    DataTable fFeesEstimates = new DataTable();
                    fFeesEstimates.Columns.Add("Asin");
                    fFeesEstimates.Columns.Add("Amount");
                    fFeesEstimates.Columns.Add("DetailJson");
                    fFeesEstimates.Columns.Add("SellerID");
                    fFeesEstimates.Columns.Add("CommissionRate");//佣金
                    fFeesEstimates.Columns.Add("FulfillmentFee");//运费
                    if (request.IsShowFeesEstimate)
                    {
                        //获取亚马逊平台价格，站点，MF，SellerID
                        List<AmazonProduct> amazonProducts = dataList.List.GroupBy(g => new
                        {
                            g.Currency,
                            g.Price,
                            g.Asin1,
                            g.FulfillmentChannel,
                            g.SellerID
                        }).Distinct().Select(s => new AmazonProduct()
                        {
                            Currency = s.Key.Currency,
                            Price = Convert.ToDecimal(s.Key.Price),
                            Asin = s.Key.Asin1,
                            FulfillmentChannel = s.Key.FulfillmentChannel,
                            SellerID = s.Key.SellerID
                        }).ToList();
                        List<string> accounts = amazonProducts.GroupBy(s => s.SellerID).Select(g => g.Key).ToList();

                        foreach (var SellerID in accounts)
                        {
                            Business.Amazon_AccountNew account = new Amazon_AccountBusiness(tokenResponse).GetAccount(SellerID);
                            new Amazon_AccountBusiness(tokenResponse).InitAccountAuthorization(account, false);
                            if (account.SPAuthAccount?.Service != null)
                            {
                                new Amazon_AccountBusiness(tokenResponse).InitAccountAuthorization(account, false);
                                List<AmazonProduct> pro = amazonProducts.FindAll(s => s.SellerID == SellerID);
                                // Whole AmazonProduct objects are batched here, 20 per call,
                                // because the estimate needs the price, currency and channel and
                                // not just the ASIN.
                                List<List<AmazonProduct>> recordListGroup = ListHelper.GetListGroup(pro, 20);//取预估值
                                for (int j = 0; j < recordListGroup.Count; j++)
                                {
                                    DataTable priceload = new AmazonListingBussiness(tokenResponse).NewFetchFeesEstimate(recordListGroup[j], account);
                                    foreach (DataRow item in priceload.Rows)
                                    {
                                        // A fee row is kept only if it has an Amount or a
                                        // DetailJson value.
                                        if (!string.IsNullOrEmpty(item["Amount"].ToString()) || !string.IsNullOrEmpty(item["DetailJson"].ToString()))
                                            fFeesEstimates.ImportRow(item);
                                    }
                                }
                            }
                        }
                    }
                    #endregion






                    // Per-row enrichment. Every change is made directly on the objects in
                    // dataList.List, which become the response list.
                    foreach (var item in dataList.List)
                    {
                        // MarketplaceName comes from the account whose SellerID matches the row. A
                        // shop missing from the account list gets an empty string.
                        item.MarketplaceName = accountList.Find(u => u.SellerID == item.SellerID) != null ? accountList.Find(u => u.SellerID == item.SellerID).MarketplaceName : "";

                        //获取产品信息
                        DataRow[] dataRows = null;
                        if (dt1 != null)
                        {
                            // Single quotes in SellerID and SKU are doubled for the DataTable
                            // filter expression. For example, SKU AB'C becomes 'AB''C', so the
                            // filter still parses.
                            dataRows = dt1.Select("SellerID='" + item.SellerID.ToString().Replace("'", "''")
                                + "' and SKU='" + item.SellerSKU.ToString().Replace("'", "''") + "'");
                        }
                        if (dataRows != null && dataRows.Length > 0)
                        {
                            item.AmazonListingProduct = new List<AmazonListingProduct>();
                            // Each matching relational row becomes one product entry. The image
                            // URL is generated from company, product code, image server, size 500
                            // and the row's ImageUrl1. Qty goes through Convert.ToInt32, so a
                            // non-integer value ends the whole request in the catch.
                            for (int i = 0; i < dataRows.Length; i++)
                            {
                                AmazonListingProduct product = new AmazonListingProduct();
                                string img = new BizProductItemBussiness(tokenResponse).GenerateProductImageUrl(tokenResponse.CompanyID.ToString(), dataRows[i]["Productcode"].ToString().Trim(), imageServer, 500, dataRows[i]["ImageUrl1"].ToString());
                                product.img = img;
                                product.ProductCode = dataRows[i]["Productcode"].ToString().Trim();
                                product.Qty = Convert.ToInt32(dataRows[i]["Qty"].ToString().Trim());
                                product.ProductCName = dataRows[i]["CName"].ToString().Trim();
                                item.AmazonListingProduct.Add(product);
                            }
                        }
                        else
                        {
                            // A row with no linked products gets an empty list, so the client
                            // receives an array instead of null.
                            item.AmazonListingProduct = new List<AmazonListingProduct>();
                        }
                        //是否维护权限
                        if (isLister == "1" && !tokenResponse.IsRegister && !tokenResponse.authPrivilege.Contains("301007"))
                        {
                            if (tokenResponse.authPrivilege.Contains("301002"))
                            {
                                item.Lister = tokenResponse.UserName;
                            }
                            else if (!string.IsNullOrEmpty(StringHelper.NullToString(item.Lister)))
                            {
                                List<string> userList = new List<string>();
                                // The stored Lister is a list of user IDs. Each ID is looked up in
                                // the company user map and unknown or empty IDs are dropped. With
                                // map {u1: NameOne}, "u1,u9" becomes "NameOne".
                                List<string> usercodeList = UIHelper.strToListStr(item.Lister.Trim());
                                foreach (var userid in usercodeList)
                                {
                                    if (!string.IsNullOrEmpty(userid) && userDict.Keys.Contains(userid))
                                    {
                                        userList.Add(userDict[userid]);
                                    }
                                }
                                item.Lister = string.Join(",", userList.ToArray());
                            }
                        }
                        else
                        {
                            // Outside the restricted case the same ID-to-name translation is
                            // applied unconditionally.
                            if (!string.IsNullOrEmpty(StringHelper.NullToString(item.Lister)))
                            {
                                List<string> userList = new List<string>();
                                List<string> usercodeList = UIHelper.strToListStr(item.Lister.Trim());
                                foreach (var userid in usercodeList)
                                {
                                    if (!string.IsNullOrEmpty(userid) && userDict.Keys.Contains(userid))
                                    {
                                        userList.Add(userDict[userid]);
                                    }
                                }
                                item.Lister = string.Join(",", userList.ToArray());
                            }
                        }

                        //配送方式展示
                        if (!string.IsNullOrEmpty(StringHelper.NullToString(item.FulfillmentChannel)) && item.FulfillmentChannel.ToLower().Contains("amazon"))
                        {
                            item.FulfillmentChannel = "Amazon";
                        }
                        else
                        {
                            item.FulfillmentChannel = "Merchant";
                        }
                        // Flag name and background colour are found by matching the flag's
                        // FlagCode to the row's Flagged value. An unmatched or unset flag gives
                        // empty strings for both.
                        item.FlagName = flagResponv.Find(u => u.FlagCode == item.Flagged) != null ? flagResponv.Find(u => u.FlagCode == item.Flagged).FlagName : "";
                        item.bgColor = flagResponv.Find(u => u.FlagCode == item.Flagged) != null ? flagResponv.Find(u => u.FlagCode == item.Flagged).bgColor : "";
                        // Business pricing is queried separately for each row by SellerID and
                        // SellerSKU, and only the first returned row is used.
                        DataTable dtPrice = new AmazonListingBussiness(tokenResponse).GetBussinesPrice(item.SellerID, item.SellerSKU);
                        if (dtPrice != null && dtPrice.Rows.Count > 0)
                        {
                            item.BusinessPrice = dtPrice.Rows[0]["BusinessPrice"].ToString().Trim();
                            item.quantityPriceType = dtPrice.Rows[0]["quantityPriceType"].ToString().Trim();
                            item.minquantity1 = dtPrice.Rows[0]["minquantity1"].ToString().Trim();
                            item.minquantity2 = dtPrice.Rows[0]["minquantity2"].ToString().Trim();
                            item.minquantity3 = dtPrice.Rows[0]["minquantity3"].ToString().Trim();
                            item.minquantity4 = dtPrice.Rows[0]["minquantity4"].ToString().Trim();
                            item.minquantity5 = dtPrice.Rows[0]["minquantity5"].ToString().Trim();
                            item.quantityPrice1 = dtPrice.Rows[0]["quantityPrice1"].ToString().Trim();
                            item.quantityPrice2 = dtPrice.Rows[0]["quantityPrice2"].ToString().Trim();
                            item.quantityPrice3 = dtPrice.Rows[0]["quantityPrice3"].ToString().Trim();
                            item.quantityPrice4 = dtPrice.Rows[0]["quantityPrice4"].ToString().Trim();
                            item.quantityPrice5 = dtPrice.Rows[0]["quantityPrice5"].ToString().Trim();
                            // Unless quantityPriceType is "fixed" (case-insensitive), the five
                            // tier prices are shown as percentages. For example, "5" becomes "5%"
                            // and an empty tier stays empty.
                            if (item.quantityPriceType.ToLower() != "fixed")
                            {
                                item.quantityPrice1 = item.quantityPrice1 != "" ? item.quantityPrice1 + "%" : "";
                                item.quantityPrice2 = item.quantityPrice2 != "" ? item.quantityPrice2 + "%" : "";
                                item.quantityPrice3 = item.quantityPrice3 != "" ? item.quantityPrice3 + "%" : "";
                                item.quantityPrice4 = item.quantityPrice4 != "" ? item.quantityPrice4 + "%" : "";
                                item.quantityPrice5 = item.quantityPrice5 != "" ? item.quantityPrice5 + "%" : "";
                            }
                        }



                        // Buy-box values are matched by ASIN alone, and only the first matching
                        // row is read. If the same ASIN was fetched for two shops, the first
                        // imported result is used for both. Each empty cell leaves its property
                        // unchanged.
                        if (dt.Rows.Count > 0)
                        {
                            DataRow[] datarow = dt.Select("Asin='" + item.Asin1 + "'");
                            if (datarow != null && datarow.Length > 0)
                            {
                                if (!string.IsNullOrEmpty(datarow[0]["BuyBoxPrice"].ToString()))
                                {
                                    item.BuyBoxPrice = Convert.ToDecimal(datarow[0]["BuyBoxPrice"].ToString());
                                }
                                if (!string.IsNullOrEmpty(datarow[0]["Price"].ToString()))
                                {
                                    item.BuyPrice = Convert.ToDecimal(datarow[0]["Price"].ToString());
                                }
                                if (!string.IsNullOrEmpty(datarow[0]["Shipping"].ToString()))
                                {
                                    item.BuyShipping = Convert.ToDecimal(datarow[0]["Shipping"].ToString());
                                }
                            }
                        }



                        #region 亚马逊FeesEstimate
                        // When fee estimates were fetched, Amount becomes FeesEstimate and
                        // DetailJson is deserialised into the FeesEstimates list. When none were
                        // fetched, FeesEstimates is set to an empty list.
                        List<FeesEstimate> feesEstimates = new List<FeesEstimate>();
                        if (fFeesEstimates.Rows.Count > 0)
                        {
                            DataRow[] datarow = fFeesEstimates.Select("Asin='" + item.Asin1 + "'");
                            if (datarow != null && datarow.Length > 0)
                            {
                                if (!string.IsNullOrEmpty(datarow[0]["Amount"].ToString()))
                                {
                                    item.FeesEstimate = Convert.ToDecimal(datarow[0]["Amount"].ToString());
                                }
                                if (!string.IsNullOrEmpty(datarow[0]["DetailJson"].ToString()))
                                {
                                    // DetailJson is expected to hold a JSON array of FeesEstimate
                                    // objects. A malformed value throws and is answered by the
                                    // outer catch.
                                    feesEstimates = JsonHelper.ToDeserializeObject<List<FeesEstimate>>(datarow[0]["DetailJson"].ToString());
                                    item.FeesEstimates = feesEstimates;
                                }
                            }
                        }
                        else
                        {
                            item.FeesEstimates = feesEstimates;
                        }
                        #endregion





                        //数据库对应信息修改后，这边重新获取备注提示
                        if (string.IsNullOrEmpty(item.NewRemark))
                        {
                            item.NewRemark = "备注";
                        }
                    }
                }
                returnResponse.Data = new DataListResponse<AmazonListingResponse>();
                // Total is the business layer's count, not the size of this page.
                returnResponse.Data.Total = dataList.Total;
                returnResponse.Data.List = dataList.List;
            }
            catch (Exception ex)
            {
                // On any failure the full exception text, stack included, is returned in
                // MessageContent and Data is left unset.
                returnResponse.MessageCode = 4002;
                returnResponse.MessageContent = ex.ToString();
            }
            return returnResponse.GetResponse();
        }
        #endregion

        #region 获取用户
        /// <summary>
        /// Builds a UserID-to-UserName map for the token's company from GetCompanyUserList.
        /// Dictionary.Add throws on a repeated UserID, which fails the calling listing request.
        /// </summary>
        private Dictionary<string, string> GetUserDict(TokenResponse tokenResponse)
        {
            DataTable dt = new AmazonListingBussiness(tokenResponse).GetCompanyUserList(tokenResponse.CompanyID.ToString());
            Dictionary<string, string> dCom = new Dictionary<string, string>();

            foreach (DataRow dr in dt.Rows)
            {
                dCom.Add(dr["UserID"].ToString(), dr["UserName"].ToString());
            }
            return dCom;
        }

        #endregion

        #region 修改标记
        /// <summary>
        /// 修改标记
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("UpListingFlage")]
        [HttpPost]
        public IHttpActionResult UpListingFlage(AmazonListingFlagRequest request)
        {
            // Sets one flag on the selected listing rows. The row keys are converted to integers
            // and passed to UpdateListingMark together with the chosen flag.
            ReturnResponse<long> returnResponse = new ReturnResponse<long>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            // An empty or missing selection is rejected with 4002 and the message "please select
            // products to mark" before any database call.
            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                returnResponse.MessageCode = 4002;
                returnResponse.MessageContent = "请选择要标记的产品";
                return returnResponse.GetResponse();
            }
            try
            {
                // Convert.ToInt32 throws on a key that is not numeric text, and the catch below
                // reports this as 4002.
                List<int> ids = request.SelectedRowKeys.Select(t => Convert.ToInt32(t)).ToList<int>();
                new AmazonListingBussiness(tokenResponse).UpdateListingMark(ids, request.Flagged);
                returnResponse.MessageCode = 2000;
                returnResponse.MessageContent = "";
            }
            catch (Exception ex)
            {
                returnResponse.MessageCode = 4002;
                returnResponse.MessageContent = ex.ToString();
            }
            return returnResponse.GetResponse();
        }

        #endregion

        #region 获取列表标记字段
        /// <summary>
        /// 获取标记列表数据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [Route("GetAllFlag")]
        [ModulePrivilegeAuthorize(ModulesID = "301001")]
        [HttpPost]
        public IHttpActionResult GetAllFlag(IsDropDownRequest req)
        {
            // Returns all flags. For dropdowns it adds a pseudo-flag "未标记" ("unmarked") with
            // FlagCode and SortNo -1 at the front, so the client can filter listings without a
            // flag.
            ReturnResponse<DataListResponse<FlagResponse>> returnResponse = new ReturnResponse<DataListResponse<FlagResponse>>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            List<FlagResponse> flaglist = new FlagBussiness(tokenResponse).GetAllFlag();
            if (req != null && req.IsDropDown == true)
            {
                FlagResponse flag = new FlagResponse();
                flag.FlagName = "未标记";
                flag.FlagCode = -1;
                flag.SortNo = -1;
                flaglist.Insert(0, flag);
            }

            returnResponse.Data = new DataListResponse<FlagResponse>();
            returnResponse.Data.Total = flaglist.Count;
            returnResponse.Data.List = flaglist;
            return returnResponse.GetResponse();
        }

        #endregion

        #region 获取列表标记字段
        /// <summary>
        /// 分页获取标记列表数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("GetAllFlagList")]
        [ModulePrivilegeAuthorize(ModulesID = "301001")]
        [HttpPost]
        [ResponseType(typeof(IEnumerable<DataListResponse<FlagResponse>>))]
        public IHttpActionResult GetAllFlagList(FlagRequest request)
        {
            // Paged flag list. There is no try block here, so a failure in GetFlagList propagates
            // out of the action instead of becoming a MessageCode.
            ReturnResponse<DataListResponse<FlagResponse>> returnResponse = new ReturnResponse<DataListResponse<FlagResponse>>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            #region 查询参数
            IDictionary<string, object> valuePairs = new Dictionary<string, object>();
            valuePairs.Add("PageSize", request.PageSize);
            valuePairs.Add("PageIndex", request.PageNum);
            string keyField = request.SortField;
            string keyType = request.SortType;
            // Uses the same sort whitelist as the listing query, but falls back to
            // "FlagType,FlagName" ascending. With no sort given, DataSort is " FlagType,FlagName
            // asc ".
            if (string.IsNullOrEmpty(keyField) || !Regex.IsMatch(keyField, @"^[A-Za-z0-9_.,]+$"))
            {
                keyField = "FlagType,FlagName";
            }
            if (string.IsNullOrEmpty(keyType) || (keyType.ToLower() != "asc" && keyType.ToLower() != "desc"))
            {
                keyType = "asc";
            }
            valuePairs.Add("DataSort", string.Format(" {0} {1} ", keyField, keyType));
            #endregion
            DataListResponse<FlagResponse> flaglist = new FlagBussiness(tokenResponse).GetFlagList(valuePairs);
            returnResponse.Data = new DataListResponse<FlagResponse>();
            returnResponse.Data.Total = flaglist.Total;
            returnResponse.Data.List = flaglist.List;
            return returnResponse.GetResponse();
        }

        #endregion

        #region 新增标记时校验标记名称

        /// <summary>
        /// 新增标记时校验标记名称
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("AddFlag")]
        [ModulePrivilegeAuthorize(ModulesID = "301008")]
        [HttpPost]
        public IHttpActionResult AddFlag(AddFlagRequest request)
        {
            // Creates a flag after checking that its name is not blank. Duplicate handling, if
            // any, happens in FlagBussiness.AddFlag and is reported through its Msg.
            ReturnResponse<long> returnResponse = new ReturnResponse<long>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            try
            {
                // A name that NullToString turns into an empty string is rejected with 2001 and
                // the message "flag name cannot be empty", without calling the business layer.
                if (StringHelper.NullToString(request.FlagName) == "")
                {
                    returnResponse.MessageCode = 2001;
                    returnResponse.MessageContent = "标记名称不能为空";
                }
                else
                {
                    AjaxResult ajaxResult = new FlagBussiness(tokenResponse).AddFlag(request.FlagName, tokenResponse.UserID);
                    if (!ajaxResult.Status)
                    {
                        returnResponse.MessageCode = 2001;
                        returnResponse.MessageContent = ajaxResult.Msg;
                    }
                    else
                    {
                        returnResponse.MessageCode = 2000;
                        returnResponse.MessageContent = "新增成功";
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the listing endpoints, this catch returns only ex.Message, without the
                // stack trace, and uses 2001.
                returnResponse.MessageCode = 2001;
                returnResponse.MessageContent = ex.Message;
            }
            return returnResponse.GetResponse();
        }

        #endregion

        #region 编辑标记

        /// <summary>
        /// 编辑标记
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("UpdateFlags")]
        [ModulePrivilegeAuthorize(ModulesID = "301008")]
        [HttpPost]
        public IHttpActionResult UpdateFlags(UpdateFlagRequest request)
        {
            // Saves edits to several flags at once. An empty or missing list answers 4002 with no
            // message. Failures from UpdateFlags come back as 2001 with its Msg.
            ReturnResponse<long> returnResponse = new ReturnResponse<long>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            if (request.Flags == null || request.Flags.Count == 0)
            {
                returnResponse.MessageCode = 4002;
                return returnResponse.GetResponse();
            }
            AjaxResult ajaxResult = new FlagBussiness(tokenResponse).UpdateFlags(request.Flags, tokenResponse.UserID);
            if (!ajaxResult.Status)
            {
                returnResponse.MessageCode = 2001;
                returnResponse.MessageContent = ajaxResult.Msg;
            }
            else
            {
                returnResponse.MessageCode = 2000;
                returnResponse.MessageContent = "保存成功";
            }
            return returnResponse.GetResponse();
        }

        #endregion

        #region 删除标记

        /// <summary>
        /// 删除标记
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("DelFlags")]
        [ModulePrivilegeAuthorize(ModulesID = "301008")]
        [HttpPost]
        public IHttpActionResult DelFlags(DelFlagRequest request)
        {
            // Deletes flags by code. Each code is converted with Convert.ToInt32, and there is no
            // try block, so a non-numeric code throws out of the action.
            ReturnResponse<long> returnResponse = new ReturnResponse<long>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            if (request.FlagCode == null || request.FlagCode.Count == 0)
            {
                returnResponse.MessageCode = 4002;
                return returnResponse.GetResponse();
            }
            List<int> flagCodes = request.FlagCode.Select(t => Convert.ToInt32(t)).ToList<int>();
            var op = new FlagBussiness(tokenResponse).DeleteFlag(flagCodes);
            // A failed DeleteFlag is reported as 4002 with the fixed text "删除失败" ("delete
            // failed"), not the business message.
            if (op.Status)
            {
                returnResponse.MessageCode = 2000;
            }
            else
            {
                returnResponse.MessageCode = 4002;
                returnResponse.MessageContent = "删除失败";
            }
            return returnResponse.GetResponse();
        }

        #endregion

        #region Amazon 管理产品 导出

        /// <summary>
        /// Amazon 管理产品 导出
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("ExportAmazonList")]
        [ModulePrivilegeAuthorize(ModulesID = "301004")]
        [HttpPost]
        public HttpResponseMessage ExportAmazonList(AmazonListingExportRequest request)
        {
            // Exports the filtered listings as a CSV file packed in a zip. Filters are built like
            // those of the listing query, but without paging or sort. Column values are then
            // rewritten from user IDs to names, and the zip is streamed back as an attachment.
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();

            try
            {
                #region 查询参数
                List<string> sellerIDList = new List<string>();
                //获取可用的店铺
                List<SellerIDResponse> sellerIDResponseList = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
                // Shop filtering matches the listing query: requested shops are intersected with
                // the caller's allowed shops, and all allowed shops are used when none are
                // requested.
                if (request.SellerIDList != null && request.SellerIDList.Count > 0)
                {
                    sellerIDList = request.SellerIDList.Where(s => sellerIDResponseList.Exists(r => r.SellerID == s)).ToList();
                }
                else
                {
                    foreach (SellerIDResponse item in sellerIDResponseList)
                    {
                        sellerIDList.Add(item.SellerID);
                    }
                }
                List<string> Flagged = new List<string>();
                //表示选择，但是没有选择指定标记
                if (request.Flagged != null)
                {
                    Flagged = request.Flagged;
                }
                else
                {
                    //选择全部标记
                    List<FlagResponse> flagResponseList = new FlagBussiness(tokenResponse).GetAllFlag();
                    foreach (FlagResponse item in flagResponseList)
                    {
                        Flagged.Add(item.FlagCode.ToString());
                    }
                }
                string isLister = new ControlsHelper(tokenResponse).FindDisplayMemberByValueMember(CodeTableName.SystemParameter, "IsAmzProductLister");
                IDictionary<string, object> valuePairs = new Dictionary<string, object>();
                valuePairs.Add("SellerID", string.Join("'',''", sellerIDList.ToArray()));
                valuePairs.Add("SearchMode", StringHelper.NullToString(request.SearchMode));
                valuePairs.Add("KeyWords", StringHelper.NullToString(request.KeyWords));
                valuePairs.Add("Period", StringHelper.NullToString(request.Period));
                valuePairs.Add("FulfillmentChannel", StringHelper.NullToString(request.FulfillmentChannel));
                valuePairs.Add("Status", StringHelper.NullToString(request.Status));
                valuePairs.Add("IsAmzProductLister", isLister);
                valuePairs.Add("UserID", tokenResponse.UserID);
                valuePairs.Add("IsRegister", tokenResponse.IsRegister);
                valuePairs.Add("IsAllProduct", tokenResponse.authPrivilege.Contains("301007"));
                valuePairs.Add("IsNotRelational", request.IsNotRelational);
                valuePairs.Add("SalesMan", StringHelper.NullToString(request.SalesMan));
                valuePairs.Add("Department", StringHelper.NullToString(request.Department));
                valuePairs.Add("OpenDateFrom", StringHelper.NullToString(request.OpenDateFrom));
                valuePairs.Add("OpenDateTo", StringHelper.NullToString(request.OpenDateTo));
                //角色为业务员、开发人员，获取询价数据时要关联表
                string roleName = "";
                if (tokenResponse.authPrivilege.Contains("301002") && tokenResponse.authPrivilege.Contains("101002"))
                {
                    roleName = "all"; //管理员权限
                }
                else if (tokenResponse.authPrivilege.Contains("301002"))
                {
                    roleName = "salesman";//业务员权限
                }
                else if (tokenResponse.authPrivilege.Contains("101002"))
                {
                    roleName = "developer";//开发人员
                }
                valuePairs.Add("RoleName", roleName);
                valuePairs.Add("Flagged", string.Join(",", Flagged.ToArray()));
                // When the client sends explicit row Ids, they are passed comma-joined, for
                // example 7,9,12, so the export can be limited to selected rows.
                if (request.Ids != null)
                {
                    valuePairs.Add("Ids", string.Join(",", request.Ids.ToArray()));
                }
                valuePairs.Add("Site", StringHelper.NullToString(request.MarketPlaceName));
                #endregion

                // The export query also receives whether the caller holds privilege "101005", and
                // the returned DataTable uses Chinese column headings.
                DataTable dt = new AmazonListingBussiness(tokenResponse).Export(valuePairs, tokenResponse.authPrivilege.Contains("101005"));

                #region 获取人员下拉框
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The company user table is loaded once and filtered per exported row to turn
                    // stored user IDs into names.
                    DataTable userdt = new AmazonListingBussiness(tokenResponse).GetCompanyUserList(tokenResponse.CompanyID.ToString());

                    foreach (DataRow item in dt.Rows)
                    {
                        //刊登人员
                        string opUser = item["刊登人员"].ToString();
                        // The "刊登人员" (lister) column is cleaned of empty entries, so ",u1,,u2"
                        // becomes "u1,u2". The whole cleaned string is then looked up as one
                        // UserID. A single ID is replaced by its name, while a list of several IDs
                        // matches no row and stays as IDs.
                        item["刊登人员"] = string.IsNullOrEmpty(opUser) ? "" : string.Join(",", opUser.Split(new char[] { ',' }).Where(s => !string.IsNullOrEmpty(s)).ToArray());
                        DataRow[] userNameRow = userdt.Select("UserID='" + item["刊登人员"].ToString().Trim() + "'");
                        if (userNameRow.Length > 0)
                        {
                            item["刊登人员"] = userNameRow[0]["UserName"].ToString().Trim();
                        }

                        //业务员
                        string salesMan = item["业务员"].ToString();
                        //是维护人员，但是不允许维护所有人，判断是业务员，则这边只能给对应业务员权限
                        if (isLister == "1" && tokenResponse.IsRegister && !tokenResponse.authPrivilege.Contains("301007") && tokenResponse.authPrivilege.Contains("301002"))
                        {
                            item["业务员"] = tokenResponse.UserName;

                        }
                        else
                        {
                            // Otherwise each comma-separated ID is mapped to a user name and
                            // unknown IDs are dropped. For example, "u1,u9" becomes the name of u1
                            // alone.
                            var usercodeList = salesMan.Split(new char[] { ',' }).ToList().Where(s => !string.IsNullOrEmpty(s)).ToArray();
                            List<string> userList = new List<string>();
                            foreach (var userid in usercodeList)
                            {
                                if (!string.IsNullOrEmpty(userid))
                                {

                                    DataRow[] userNameRow2 = userdt.Select("UserID='" + userid + "'");
                                    if (userNameRow2.Length > 0)
                                    {
                                        userList.Add(userNameRow2[0]["UserName"].ToString().Trim());
                                    }
                                }
                            }
                            item["业务员"] = string.Join(",", userList.ToArray());
                        }
                    }

                    string fileName = "";
                    DateTime nowDT = DateTime.Now;
                    // The CSV name joins a minute-level timestamp in two formats and appends the
                    // current second, which is read from a second DateTime.Now call.
                    var csvName = "AmazonListing(ERP)_" + nowDT.ToString("yyyy-MM-dd_HHmm") + "_" + nowDT.ToString("yyyyMMddHHmm") + System.DateTime.Now.Second.ToString() + ".csv";
                    //csv文件路径
                    string csvPath2 = System.Web.HttpContext.Current.Server.MapPath("~/") + @"\Listing\exportfile\" + nowDT.ToString("yyyy-MM-dd") + "\\" + tokenResponse.CompanyID.ToString();
                    fileName = csvPath2 + "\\" + csvName;

                    if (!System.IO.Directory.Exists(csvPath2))
                    {
                        System.IO.Directory.CreateDirectory(csvPath2);
                    }
                    // The zip name adds a seconds-level timestamp and a 32-character GUID, so two
                    // exports in the same minute get different names.
                    string zipName = "AmazonListing(ERP)_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + Guid.NewGuid().ToString("N") + ".zip";
                    //.xls.zip文件路径
                    string zipPath = csvPath2 + zipName;
                    try
                    {
                        // The CSV is written first and added to the zip only if it exists
                        // afterwards. Any failure while writing or compressing makes the action
                        // return null.
                        ExcelHelper.SaveCSV(dt, fileName);
                        List<System.IO.FileInfo> listZipFiles = new List<System.IO.FileInfo>();
                        if (System.IO.File.Exists(fileName))
                        {
                            System.IO.FileInfo fileCsv = new System.IO.FileInfo(fileName);
                            listZipFiles.Add(fileCsv);
                        }
                        FileCompression.Compress(listZipFiles, zipPath, 5, 5);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                    // The zip is opened as a stream and handed to StreamContent, which sends it as
                    // the response body.
                    Stream ms = FileHelper.FileToStream(zipPath);

                    var result = new HttpResponseMessage(HttpStatusCode.OK);
                    result.Content = new StreamContent(ms);
                    result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                    result.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
                    // Access-Control-Expose-Headers lets script on a cross-origin page read
                    // Content-Disposition, which is how the client learns the zip's file name.
                    result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                    result.Content.Headers.ContentDisposition.FileName = zipName;
                    return result;

                }
                #endregion

                // An empty result also returns null. The client cannot tell an empty export from a
                // failed one.
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        #region Amazon 管理产品  价格检查(立即导出)

        /// <summary>
        /// Amazon 管理产品  价格检查(立即导出)
        /// </summary>
        /// <returns></returns>
        [Route("ExportAmazonPriceCheck")]
        [ModulePrivilegeAuthorize(ModulesID = "301004")]
        [HttpPost]
        public HttpResponseMessage ExportAmazonPriceCheck()
        {
            // Exports the price-check data as an .xls attachment. It takes no request body and
            // applies no shop filter in this controller.
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            Stream ms = null;
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            try
            {

                DateTime nowDT = DateTime.Now;
                // Date parts are concatenated without zero padding, so hour 9 appears as "9" and
                // not "09". The same moment then repeats in yyyyMMddHHmm form, followed by the
                // current second.
                string fileName = "AmazonListing(PriceCheck)_" + nowDT.Year.ToString() + "-" + nowDT.Month.ToString() + "-" + nowDT.Day.ToString() + "_" + nowDT.Hour.ToString() + "_" + nowDT.Minute.ToString() + "_" + nowDT.ToString("yyyyMMddHHmm") + System.DateTime.Now.Second.ToString() + ".xls";

                #region 导出
                // A failure while loading the data or building the workbook is logged under
                // ProjectName with the method name, and answered with HTTP 500 carrying the
                // exception message.
                try
                {
                    DataTable dt = new AmazonListingBussiness(tokenResponse).GetPriceCheckData();
                    // NPOIHelper.ExcelStream turns the table into a stream for a worksheet named
                    // "Sheet1".
                    ms = NPOIHelper.ExcelStream(dt, "Sheet1", true);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ProjectName + "ExportAmazonPriceCheck->GetPriceCheckData", tokenResponse, "Amazon 管理产品->价格检查导出", "", "", ex.ToString());
                    return Request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message);
                }
                #endregion

                result.Content = new StreamContent(ms);
                // The content type is application/vnd.ms-excel, and Content-Disposition is exposed
                // for cross-origin script, as in the CSV export.
                result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");
                result.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
                result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
                result.Content.Headers.ContentDisposition.FileName = fileName;
                return result;
            }
            catch (Exception ex)
            {
                // A failure after the workbook was built is logged, and the pre-built HTTP 200
                // response is returned as it stands at that point.
                LogHelper.LogError(ProjectName + "ExportAmazonPriceCheck", tokenResponse, "Amazon 管理产品->价格检查导出", "", "", ex.ToString());
                return result;
            }
        }

        #endregion

        #region 批量停售、开启销售
        /// <summary>
        /// 批量停售、开启销售
        /// </summary>
        /// <returns></returns>
        [Route("StopSales")]
        [ModulePrivilegeAuthorize(ModulesID = "301003")]
        [HttpPost]
        public IHttpActionResult StopSales(AmazonListingStopSalesRequest request)
        {
            // Passes a batch of stop-sale or resume-sale entries to the business layer. An empty
            // list answers 4002 with no message.
            ReturnResponse<long> returnResponse = new ReturnResponse<long>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            try
            {
                if (request.amazonListingStopSales == null || request.amazonListingStopSales.Count == 0)
                {
                    returnResponse.MessageCode = 4002;
                    return returnResponse.GetResponse();
                }
                AjaxResult ajaxResult = new AmazonListingBussiness(tokenResponse).StopSales(request);
                // The success message "停售成功" ("stop sale succeeded") is fixed and is also returned
                // when the batch reopened sales. Business failures and exceptions both come back
                // as 2001.
                if (ajaxResult.Status)
                {
                    returnResponse.MessageCode = 2000;
                    returnResponse.MessageContent = "停售成功";
                }
                else
                {
                    returnResponse.MessageCode = 2001;
                    returnResponse.MessageContent = ajaxResult.Msg;
                }
            }
            catch (Exception ex)
            {
                returnResponse.MessageCode = 2001;
                returnResponse.MessageContent = ex.Message;
            }
            return returnResponse.GetResponse();
        }

        #endregion

        #region 批量修改业务员
        /// <summary>
        /// 批量修改业务员
        /// </summary>
        /// <returns></returns>
        [Route("ImportAmazonListingLister")]
        [ModulePrivilegeAuthorize(ModulesID = "301006")]
        [HttpPost]
        public IHttpActionResult ImportAmazonListingLister()
        {
            // Imports lister assignments from uploaded Excel files. Each file is recognised as
            // either the SellerID/SellerSku template or the ASIN template by its columns, then
            // validated and applied row by row by one of the two private helpers.
            ReturnResponse<BaseResponse> returnResponse = new ReturnResponse<BaseResponse>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            // A request that is not multipart answers HTTP 415 (Unsupported Media Type) before any
            // file is read.
            if (!Request.Content.IsMimeMultipartContent())
            {
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }
            // The files are read from the classic ASP.NET request rather than from the Web API
            // content. Each file is fully buffered into bytes before parsing.
            System.Web.HttpFileCollection postedFiles = System.Web.HttpContext.Current.Request.Files;
            if (postedFiles.Count > 0)
            {
                for (int i = 0; i < postedFiles.Count; i++)
                {
                    System.Web.HttpPostedFile myFile = postedFiles[i];
                    Stream stream = myFile.InputStream;
                    byte[] bt = FileHelper.StreamToBytes(stream);
                    DataTable myData = NPOIHelper.ExcelToDataTable2(bt);

                    DataSet ds = new DataSet();

                    // The presence of both SellerID and SellerSku selects the first template. The
                    // inner test therefore only adds the Lister and ListDate columns, and a
                    // missing one answers 4002 with "请下载最新模板" ("please download the latest
                    // template").
                    if (myData.Columns.Contains("SellerID") && myData.Columns.Contains("SellerSku"))
                    {
                        if (!myData.Columns.Contains("SellerID") || !myData.Columns.Contains("SellerSku") ||
                        !myData.Columns.Contains("Lister") || !myData.Columns.Contains("ListDate"))
                        {
                            returnResponse.MessageCode = 4002;
                            returnResponse.MessageContent = "请下载最新模板";
                        }
                        else
                        {
                            ds.Tables.Add(myData);
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                int errorcountnum = 0;
                                int successrows = 0;

                                string error = "";
                                error = GetDataFromExcel(tokenResponse, ds.Tables[0], out errorcountnum, out successrows);

                                // The summary counts rows that had content. For example, 10
                                // counted rows with 3 rejected give "导入成功7个，导入失败3个" ("imported 7,
                                // failed 3"). With several files, each file's summary replaces the
                                // previous one.
                                returnResponse.MessageContent = "导入成功" + (successrows - errorcountnum).ToString() + "个，导入失败" + errorcountnum.ToString() + "个";
                            }
                        }
                    }

                    else if (myData.Columns.Contains("ASIN"))
                    {
                        if (!myData.Columns.Contains("ASIN") || !myData.Columns.Contains("Lister") || !myData.Columns.Contains("ListDate"))
                        {
                            returnResponse.MessageCode = 4002;
                            returnResponse.MessageContent = "请下载最新模板";
                        }
                        else
                        {
                            ds.Tables.Add(myData);
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                int errorcountnum = 0;
                                int successrows = 0;

                                string error = "";
                                error = GetDataFromExcel2(tokenResponse, ds.Tables[0], out errorcountnum, out successrows);

                                returnResponse.MessageContent = "导入成功" + (successrows - errorcountnum).ToString() + "个，导入失败" + errorcountnum.ToString() + "个";
                            }
                        }
                    }
                }
            }
            return returnResponse.GetResponse();
        }
        /// <summary>
        /// 获取excel导入数据
        /// </summary>
        /// <param name="tokenResponse">登录信息</param>
        /// <param name="dt">Excel数据源</param>
        /// <param name="errorNum">错误数量</param>
        /// <param name="Total">总数量</param>
        /// <returns></returns>
        private string GetDataFromExcel(TokenResponse tokenResponse, DataTable dt, out int errorNum, out int Total)
        {
            // Validates and applies one SellerID/SellerSku sheet. It returns the per-row error
            // text joined with <br/> and reports through the out parameters how many rows had
            // content (Total) and how many were rejected (errorNum).
            errorNum = 0;
            Total = 0;

            if (dt != null && dt.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                // j numbers only rows that had content, starting at 1. Blank rows neither advance
                // it nor count toward Total, so the row numbers in error messages can differ from
                // spreadsheet row numbers.
                int j = 1;
                bool isRecordError = false;
                // Company users and all accounts are loaded once per sheet and filtered per row
                // instead of being queried per row.
                DataTable userdt = new AmazonListingBussiness(tokenResponse).GetCompanyUserList(tokenResponse.CompanyID.ToString());
                DataTable AccountList = new SystemBussiness(tokenResponse).GetAllAccount();

                foreach (DataRow dr in dt.Rows)
                {
                    StringBuilder sbExceptionDetail = new StringBuilder();
                    isRecordError = false;
                    // ListDate is optional. When blank, dateTime2 keeps default(DateTime), that is
                    // DateTime.MinValue, and that value is passed to UpdateLister.
                    DateTime dateTime2 = new DateTime();
                    //任意一列有内容就表示此行有效

                    if (dr["SellerID"].ToString().Trim() != "" || dr["SellerSku"].ToString().Trim() != "" || dr["Lister"].ToString().Trim() != "")
                    {
                        Total = Total + 1;

                        #region SellerID
                        if (dr["SellerID"].ToString().Trim() != "")
                        {
                            // The shop must exist in the account table. Quotes are doubled so that
                            // a SellerID containing an apostrophe still forms a valid filter
                            // expression.
                            DataRow[] sellerIDRow = AccountList.Select("SellerID='" + dr["SellerID"].ToString().Trim().Replace("'", "''") + "'");
                            if (sellerIDRow.Length == 0)
                            {
                                sbExceptionDetail.Append("不存在SellerID" + dr["SellerID"].ToString().Trim() + "；");
                                isRecordError = true;
                            }
                        }
                        else
                        {
                            sbExceptionDetail.Append("缺少SellerID信息；");
                            isRecordError = true;
                        }
                        #endregion
                        #region SKU
                        if (dr["SellerSku"].ToString().Trim() == "")
                        {
                            sbExceptionDetail.Append("缺少SellerSku信息；");
                            isRecordError = true;
                        }
                        // The listing-existence lookup runs only when SellerID and SellerSku
                        // passed their checks, which avoids a database call for a row that is
                        // already rejected.
                        if (!isRecordError)
                        {
                            bool isExist = new ListingBussiness(tokenResponse).ExistListing(dr["SellerID"].ToString().Trim(), dr["SellerSku"].ToString().Trim(), "amazon");
                            if (!isExist)
                            {
                                sbExceptionDetail.Append("不存在SellerID为：" + dr["SellerID"].ToString().Trim() + ",SellerSku为：" + dr["SellerSku"].ToString().Trim() + "的listing；");
                                isRecordError = true;
                            }
                        }
                        #endregion
                        #region Lister
                        if (dr["Lister"].ToString().Trim() != "")
                        {
                            // Lister may hold several comma-separated user IDs. Each ID must match
                            // a user with IsValId '1', and every unknown ID adds its own error
                            // text.
                            string[] kk = dr["Lister"].ToString().Trim().Split(new char[] { ',' });

                            foreach (var item in kk)
                            {
                                DataRow[] listerRow = userdt.Select(" IsValId='1' and UserID='" + item.Trim() + "'");
                                if (listerRow.Length == 0)
                                {
                                    sbExceptionDetail.Append("用户：" + item.Trim() + "不存在；");
                                    isRecordError = true;
                                }
                            }
                        }
                        else
                        {
                            sbExceptionDetail.Append("缺少Lister信息；");
                            isRecordError = true;
                        }

                        #endregion
                        #region 修改时间



                        // A non-blank ListDate must parse with DateTime.TryParse under the server
                        // culture. Otherwise the row is rejected with a date-format error.
                        if (dr["ListDate"].ToString().Trim() != "" && !DateTime.TryParse(dr["ListDate"].ToString(), out dateTime2))
                        {
                            sbExceptionDetail.Append("ListDate日期格式不对；");
                            isRecordError = true;
                        }
                        #endregion

                        //记录错误信息
                        if (isRecordError)
                        {
                            errorNum = errorNum + 1;
                            // Each error fragment ends with "；". The row prefix is inserted before
                            // them and the final character is removed. For example,
                            // "缺少SellerSku信息；缺少Lister信息；" becomes
                            // "rows：3，SellerSku：，error：缺少SellerSku信息；缺少Lister信息".
                            sbExceptionDetail.Insert(0, "rows：" + j + "，SellerSku：" + dr["SellerSku"].ToString() + "，error：");
                            sb.Append(sbExceptionDetail.ToString().Remove(sbExceptionDetail.Length - 1) + "<br/>");
                        }
                        //赋值
                        else
                        {
                            List<ExcuteData> executeList = new List<ExcuteData>();
                            // A valid row produces two statements: the lister update built by
                            // UpdateLister, and an insert into SystemLog. Both go to
                            // ExecuteSqlTrans together.
                            executeList.Add(new AmazonUploadListerBussiness(tokenResponse).UpdateLister(dr["SellerID"].ToString().Trim(), dr["SellerSku"].ToString().Trim(), dr["Lister"].ToString().Trim(), dateTime2));

                            ExcuteData excuteData2 = new ExcuteData();
                            // The log row has a fresh GUID, the database's current time, the
                            // acting user, the client IP and an empty MAC. The description names
                            // the new lister, the SellerID and the SKU.
                            string sql2 = @"insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description) select @recordId,GETDATE(),@userID,@ip,'',@desc";

                            // SystemLog
                            SqlParameter[] paraLog2 = new SqlParameter[] {
                                        new SqlParameter("@recordId",DefaultFunction.GetGuid()),
                                        new SqlParameter("@userID",tokenResponse.UserID),
                                        new SqlParameter("@ip", System.Web.HttpContext.Current.Request.UserHostAddress),
                                        new SqlParameter("@desc","修改了业务员:"+dr["Lister"].ToString().Trim()+",SellerID:"+ dr["SellerID"].ToString().Trim() + " and SellerSKU :" + dr["SellerSku"].ToString().Trim()) };
                            excuteData2 = new ExcuteData(sql2, paraLog2);

                            executeList.Add(excuteData2);

                            if (executeList.Count() > 0)
                            {
                                // The connection string in the token is stored encrypted and is
                                // decrypted with ToDBConneactionDESDecrype just before the
                                // statements run.
                                ExcuteData.ExecuteSqlTrans(executeList, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                            }
                        }
                        j++;
                    }
                }
                return sb.ToString();
            }
            return "";
        }



        /// <summary>
        /// ASIN-template version of the import. A row takes part if ASIN or Lister has text, no
        /// SellerID is checked, and the lister and ListDate are applied per ASIN through
        /// UpdateASINLister.
        /// </summary>
        private string GetDataFromExcel2(TokenResponse tokenResponse, DataTable dt, out int errorNum, out int Total)
        {
            errorNum = 0;
            Total = 0;

            if (dt != null && dt.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                int j = 1;
                bool isRecordError = false;
                DataTable userdt = new AmazonListingBussiness(tokenResponse).GetCompanyUserList(tokenResponse.CompanyID.ToString());
                DataTable AccountList = new SystemBussiness(tokenResponse).GetAllAccount();

                foreach (DataRow dr in dt.Rows)
                {
                    StringBuilder sbExceptionDetail = new StringBuilder();
                    isRecordError = false;
                    DateTime dateTime2 = new DateTime();
                    //任意一列有内容就表示此行有效

                    if (dr["ASIN"].ToString().Trim() != "" || dr["Lister"].ToString().Trim() != "")
                    {
                        Total = Total + 1;
                        #region SKU
                        // A missing ASIN is recorded as an error, and the existence lookup that
                        // follows runs only when no error has been recorded yet.
                        if (dr["ASIN"].ToString().Trim() == "")
                        {
                            sbExceptionDetail.Append("缺少ASIN信息；");
                            isRecordError = true;
                        }
                        if (!isRecordError)
                        {
                            bool isExist = new AmazonUploadListerBussiness(tokenResponse).IsListingASINExist(dr["ASIN"].ToString().Trim());
                            if (!isExist)
                            {
                                sbExceptionDetail.Append("不存在 ASIN 为：" + dr["ASIN"].ToString().Trim() + " 的listing；");
                                isRecordError = true;
                            }
                        }
                        #endregion
                        #region Lister
                        if (dr["Lister"].ToString().Trim() != "")
                        {
                            string[] kk = dr["Lister"].ToString().Trim().Split(new char[] { ',' });

                            foreach (var item in kk)
                            {
                                // Quotes in each lister ID are doubled before filtering. For
                                // example, o'b becomes 'o''b', so the expression stays valid.
                                DataRow[] listerRow = userdt.Select(" IsValId='1' and UserID='" + item.Trim().Replace("'", "''") + "'");
                                if (listerRow.Length == 0)
                                {
                                    sbExceptionDetail.Append("用户：" + item.Trim() + "不存在；");
                                    isRecordError = true;
                                }
                            }
                        }
                        else
                        {
                            sbExceptionDetail.Append("缺少Lister信息；");
                            isRecordError = true;
                        }

                        #endregion
                        #region 修改时间

                        // ListDate follows the same rule as in the SellerID template: it is
                        // optional, but when present it must parse, and when absent
                        // DateTime.MinValue is passed on.
                        if (dr["ListDate"].ToString().Trim() != "" && !DateTime.TryParse(dr["ListDate"].ToString(), out dateTime2))
                        {
                            sbExceptionDetail.Append("ListDate日期格式不对；");
                            isRecordError = true;
                        }
                        #endregion

                        //记录错误信息
                        if (isRecordError)
                        {
                            errorNum = errorNum + 1;
                            // Error lines have the same shape as in the SellerID template, with
                            // the ASIN in place of the SKU and the trailing "；" trimmed.
                            sbExceptionDetail.Insert(0, "rows：" + j + "，ASIN：" + dr["ASIN"].ToString() + "，error：");
                            sb.Append(sbExceptionDetail.ToString().Remove(sbExceptionDetail.Length - 1) + "<br/>");
                        }
                        //赋值
                        else
                        {
                            List<ExcuteData> executeList = new List<ExcuteData>();
                            // The update and its SystemLog insert are executed together, and the
                            // log description names the ASIN instead of the SellerID/SKU pair.
                            executeList.Add(new AmazonUploadListerBussiness(tokenResponse).UpdateASINLister(dr["ASIN"].ToString().Trim(), dr["Lister"].ToString().Trim(), dateTime2));

                            ExcuteData excuteData2 = new ExcuteData();
                            string sql2 = @"insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description) select @recordId,GETDATE(),@userID,@ip,'',@desc";

                            // SystemLog
                            SqlParameter[] paraLog2 = new SqlParameter[] {
                                        new SqlParameter("@recordId",DefaultFunction.GetGuid()),
                                        new SqlParameter("@userID",tokenResponse.UserID),
                                        new SqlParameter("@ip", System.Web.HttpContext.Current.Request.UserHostAddress),
                                        new SqlParameter("@desc","修改了业务员:"+dr["Lister"].ToString().Trim()+",ASIN:"+ dr["ASIN"].ToString().Trim()) };
                            excuteData2 = new ExcuteData(sql2, paraLog2);

                            executeList.Add(excuteData2);

                            if (executeList.Count() > 0)
                            {
                                ExcuteData.ExecuteSqlTrans(executeList, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                            }
                        }
                        j++;
                    }
                }
                return sb.ToString();
            }
            return "";
        }
        #endregion

        #region 批量修改业务员
        /// <summary>
        /// 批量修改业务员
        /// </summary>
        /// <returns></returns>
        [Route("UpdateBatchLister")]
        [ModulePrivilegeAuthorize(ModulesID = "301006")]
        [HttpPost]
        public IHttpActionResult UpdateBatchLister(UpdateBatchListerRequest request)
        {
            // Assigns a lister to a set of listings through the business layer. A missing ListDate
            // is filled with today's date in yyyy-MM-dd form before the call.
            ReturnResponse<long> returnResponse = new ReturnResponse<long>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            try
            {
                if (string.IsNullOrEmpty(request.ListDate))
                {
                    request.ListDate = System.DateTime.Now.ToString("yyyy-MM-dd");
                }
                new AmazonListingBussiness(tokenResponse).UpdateBatchLister(request);
                returnResponse.MessageCode = 2000;
                returnResponse.MessageContent = "";
            }
            catch (Exception ex)
            {
                returnResponse.MessageCode = 4002;
                returnResponse.MessageContent = ex.ToString();
            }
            return returnResponse.GetResponse();
        }

        #endregion

        #region 批量修改备注
        /// <summary>
        /// 批量修改备注
        /// </summary>
        /// <returns></returns>
        [Route("UpdateBatchRemark")]
        [HttpPost]
        public IHttpActionResult UpdateBatchRemark(UpdateBatchRemarkRequest request)
        {
            // Thin wrapper: the request goes unchanged to UpdateBatchRemark. Success gives 2000
            // with an empty message, and any exception gives 4002 with the full exception text.
            ReturnResponse<long> returnResponse = new ReturnResponse<long>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            try
            {
                new AmazonListingBussiness(tokenResponse).UpdateBatchRemark(request);
                returnResponse.MessageCode = 2000;
                returnResponse.MessageContent = "";
            }
            catch (Exception ex)
            {
                returnResponse.MessageCode = 4002;
                returnResponse.MessageContent = ex.ToString();
            }
            return returnResponse.GetResponse();
        }

        #endregion

        #region 批量刷图
        /// <summary>
        /// 批量刷图
        /// </summary>
        /// <returns></returns>
        [Route("RefreshImage")]
        [HttpPost]
        public IHttpActionResult RefreshImage(RefreshImageRequest request)
        {
            // Thin wrapper around RefreshImage with the same result mapping as the batch remark
            // action.
            ReturnResponse<long> returnResponse = new ReturnResponse<long>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            try
            {
                new AmazonListingBussiness(tokenResponse).RefreshImage(request);
                returnResponse.MessageCode = 2000;
                returnResponse.MessageContent = "";
            }
            catch (Exception ex)
            {
                returnResponse.MessageCode = 4002;
                returnResponse.MessageContent = ex.ToString();
            }
            return returnResponse.GetResponse();
        }

        #endregion

        #region 导入亚马逊费用
        ///<summary>
        /// 导入亚马逊费用
        /// </summary>
        /// <returns></returns>
        [Route("ImportFulfillmentFee")]
        [ModulePrivilegeAuthorize(ModulesID = "301002")]
        [HttpPost]
        public IHttpActionResult ImportFulfillmentFee()
        {
            // Imports fulfillment fees from uploaded Excel files, one business update per file. A
            // failure in a later file does not undo the updates already made for earlier files.
            ReturnResponse<BaseResponse> returnResponse = new ReturnResponse<BaseResponse>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            if (!Request.Content.IsMimeMultipartContent())
            {
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }
            try
            {
                System.Web.HttpFileCollection postedFiles = System.Web.HttpContext.Current.Request.Files;
                if (postedFiles.Count > 0)
                {
                    for (int i = 0; i < postedFiles.Count; i++)
                    {
                        System.Web.HttpPostedFile myFile = postedFiles[i];
                        Stream stream = myFile.InputStream;
                        byte[] bt = FileHelper.StreamToBytes(stream);
                        DataTable myData = NPOIHelper.ExcelToDataTable2(bt);
                        UpdateFulfillmentFee(tokenResponse, myData);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions rethrown by the helper arrive here and are returned as 4002, with
                // "导入失败:" ("import failed:") and the full exception text.
                returnResponse.MessageCode = 4002;
                returnResponse.MessageContent = "导入失败:" + ex.ToString();
            }
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// Reads the SellerID, SellerSku and "配送费" (fulfillment fee) columns. A missing column
        /// makes the DataRow indexer throw, which is logged and rethrown to the action.
        /// </summary>
        private void UpdateFulfillmentFee(TokenResponse tokenResponse, DataTable dt)
        {
            try
            {
                if (dt == null || dt.Rows.Count == 0) { return; }
                List<Amazon_Listing> listings = new List<Amazon_Listing>();
                foreach (DataRow dr in dt.Rows)
                {
                    string SellerID = dr["SellerID"].ToString().Trim();
                    string SellerSku = dr["SellerSku"].ToString().Trim();
                    string FulfillmentFee = dr["配送费"].ToString().Trim();
                    // A row is used if either SellerID or SellerSku has text. The fee goes through
                    // DataConvert.ToDecimal, and CommissionRate is left unset on these objects.
                    if (!string.IsNullOrEmpty(SellerID) || !string.IsNullOrEmpty(SellerSku))
                    {
                        Amazon_Listing listing = new Amazon_Listing();
                        listing.SellerID = SellerID;
                        listing.SellerSKU = SellerSku;
                        listing.FulfillmentFee = DataConvert.ToDecimal(FulfillmentFee);
                        listings.Add(listing);
                    }
                }
                // All rows of the sheet are collected first and sent in one
                // UpdateListingCommissionFulfillmentFee call.
                if (listings.Count > 0)
                {
                    new AmazonListingBussiness(tokenResponse).UpdateListingCommissionFulfillmentFee(listings);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ProjectName + "UpdateFulfillmentFee", tokenResponse, "Amazon批量更新配送费", "", "", ex.ToString());
                throw ex;
            }
        }
        #endregion

        #region 导入亚马逊佣金比例
        ///<summary>
        /// 导入亚马逊佣金比例
        /// </summary>
        /// <returns></returns>
        [Route("ImportCommissionRate")]
        [ModulePrivilegeAuthorize(ModulesID = "301002")]
        [HttpPost]
        public IHttpActionResult ImportCommissionRate()
        {
            // Imports commission rates from uploaded Excel files. It follows the same multipart
            // check, per-file loop and error mapping as the fulfillment fee import.
            ReturnResponse<BaseResponse> returnResponse = new ReturnResponse<BaseResponse>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            if (!Request.Content.IsMimeMultipartContent())
            {
                throw new HttpResponseException(HttpStatusCode.UnsupportedMediaType);
            }
            try
            {
                System.Web.HttpFileCollection postedFiles = System.Web.HttpContext.Current.Request.Files;
                if (postedFiles.Count > 0)
                {
                    for (int i = 0; i < postedFiles.Count; i++)
                    {
                        System.Web.HttpPostedFile myFile = postedFiles[i];
                        Stream stream = myFile.InputStream;
                        byte[] bt = FileHelper.StreamToBytes(stream);
                        DataTable myData = NPOIHelper.ExcelToDataTable2(bt);
                        UpdateCommissionRate(tokenResponse, myData);
                    }
                }
            }
            catch (Exception ex)
            {
                returnResponse.MessageCode = 4002;
                returnResponse.MessageContent = "导入失败:" + ex.ToString();
            }
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// Reads the SellerID, SellerSku and "佣金比例" (commission rate) columns into listings that
        /// carry only CommissionRate, and sends them to the same business method as the fee import.
        /// </summary>
        private void UpdateCommissionRate(TokenResponse tokenResponse, DataTable dt)
        {
            try
            {
                if (dt == null || dt.Rows.Count == 0) { return; }
                List<Amazon_Listing> listings = new List<Amazon_Listing>();
                foreach (DataRow dr in dt.Rows)
                {
                    string SellerID = dr["SellerID"].ToString().Trim();
                    string SellerSku = dr["SellerSku"].ToString().Trim();
                    string CommissionRate = dr["佣金比例"].ToString().Trim();
                    if (!string.IsNullOrEmpty(SellerID) || !string.IsNullOrEmpty(SellerSku))
                    {
                        Amazon_Listing listing = new Amazon_Listing();
                        listing.SellerID = SellerID;
                        listing.SellerSKU = SellerSku;
                        // decimal.Parse throws on blank or non-numeric text. Because the update
                        // runs only after the loop, one bad rate anywhere in the sheet stops the
                        // whole file before anything is written.
                        listing.CommissionRate = decimal.Parse(CommissionRate);
                        listings.Add(listing);
                    }
                }
                if (listings.Count > 0)
                {
                    new AmazonListingBussiness(tokenResponse).UpdateListingCommissionFulfillmentFee(listings);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ProjectName + "UpdateCommissionRate", tokenResponse, "Amazon批量更新佣金比例", "", "", ex.ToString());
                throw ex;
            }
        }
        #endregion

        #region 同步亚马逊配送费和佣金
        /// <summary>
        /// 同步亚马逊配送费和佣金
        /// </summary>
        /// <returns></returns>
        [Route("SyncShippingFeesCommissions")]
        [HttpPost]
        public IHttpActionResult SyncShippingFeesCommissions(SyncShippingFeesCommissionsRequest request)
        {
            // Thin wrapper handing the request to SyncShippingFeesCommissions. Success gives 2000,
            // and exceptions give 4002 with the exception text.
            ReturnResponse<long> returnResponse = new ReturnResponse<long>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            try
            {
                new AmazonListingBussiness(tokenResponse).SyncShippingFeesCommissions(request);
                returnResponse.MessageCode = 2000;
                returnResponse.MessageContent = "";
            }
            catch (Exception ex)
            {
                returnResponse.MessageCode = 4002;
                returnResponse.MessageContent = ex.ToString();
            }
            return returnResponse.GetResponse();
        }
        #endregion

        #region 批量修改价格
        /// <summary>
        /// 批量修改价格
        /// </summary>
        /// <returns></returns>
        [Route("BathUpdatePrice")]
        [ModulePrivilegeAuthorize(ModulesID = "301002")]
        [HttpPost]
        public IHttpActionResult BathUpdatePrice(BathUpdatePriceRequest request)
        {
            // Thin wrapper handing the whole batch price request to BathUpdatePrice, with the same
            // result mapping.
            ReturnResponse<long> returnResponse = new ReturnResponse<long>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            try
            {
                new AmazonListingBussiness(tokenResponse).BathUpdatePrice(request);
                returnResponse.MessageCode = 2000;
                returnResponse.MessageContent = "";
            }
            catch (Exception ex)
            {
                returnResponse.MessageCode = 4002;
                returnResponse.MessageContent = ex.ToString();
            }
            return returnResponse.GetResponse();
        }

        #endregion

        #region 手工刷新
        /// <summary>
        /// 手工刷新
        /// </summary>
        /// <returns></returns>
        [Route("AddAmazonManualReportRequest")]
        [HttpPost]
        public IHttpActionResult AddAmazonManualReportRequest(AddAmazonManualReportRequest request)
        {
            // Queues a manual report refresh for each requested shop, allowing at most one refresh
            // per shop every 30 minutes.
            ReturnResponse<BaseResponse> returnResponse = new ReturnResponse<BaseResponse>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            if (request.SellerIDList != null && request.SellerIDList.Count > 0)
            {
                List<string> messageList = new List<string>();
                foreach (var SellerID in request.SellerIDList)
                {
                    // GetManualReportRequest returns, in its Minute column, how many minutes ago
                    // the shop's last manual request was made. No row means the shop has never
                    // been refreshed, and a request is added right away.
                    var listResult = new AmazonListingBussiness().GetManualReportRequest(SellerID);
                    if (listResult != null && listResult.Tables[0].Rows.Count > 0)
                    {
                        DataRow dataRow = listResult.Tables[0].Rows[0];
                        int returnMinute = Convert.ToInt32(dataRow["Minute"].ToString());//刷新距离现在多久了
                        // The limit is strict. For example, Minute 31 allows a new request, while
                        // Minute 30 is refused with a message naming the shop.
                        if (returnMinute > 30)
                        {
                            new AmazonListingBussiness().AddAmazonManualReportRequest(tokenResponse.CompanyID, SellerID, tokenResponse.UserID, request.RequestType);
                        }
                        else
                        {
                            messageList.Add(SellerID + "手工刷新间隔时间小于30分钟,不能再次刷新！");
                        }
                    }
                    else
                    {
                        new AmazonListingBussiness().AddAmazonManualReportRequest(tokenResponse.CompanyID, SellerID, tokenResponse.UserID, request.RequestType);
                    }
                }
                if (messageList.Count > 0)
                {
                    // Refusal messages are joined with @"\n", a verbatim string. The separator is
                    // therefore the two characters backslash and n, not a line break.
                    returnResponse.MessageContent = string.Join(@"\n", messageList.ToArray());

                }
            }
            return returnResponse.GetResponse();
        }
        #endregion

        #region 修改价格
        /// <summary>
        /// 修改价格
        /// </summary>
        /// <returns></returns>
        [Route("updateListingPrice")]
        [HttpPost]
        public IHttpActionResult updateListingPrice(updateListingPriceRequest request)
        {
            // Applies price, quantity, min/max price, fee and commission edits. Price-type changes
            // become rows inserted into Amazon_ChangePriceTask and then pushed per listing, while
            // fee and commission changes are written directly.
            ReturnResponse<BaseResponse> returnResponse = new ReturnResponse<BaseResponse>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            // The column names and types of newdt are those of the Amazon_ChangePriceTask table,
            // which receives the rows in the bulk insert below.
            System.Data.DataTable newdt = new System.Data.DataTable();
            newdt.Columns.Add(new System.Data.DataColumn("SellerID", typeof(string)));
            newdt.Columns.Add(new System.Data.DataColumn("Sku", typeof(string)));
            newdt.Columns.Add(new System.Data.DataColumn("ListingPrice", typeof(decimal)));
            newdt.Columns.Add(new System.Data.DataColumn("QuantityAvailable", typeof(int)));
            newdt.Columns.Add(new System.Data.DataColumn("AddUser", typeof(string)));
            newdt.Columns.Add(new System.Data.DataColumn("AddTime", typeof(System.DateTime)));
            newdt.Columns.Add(new System.Data.DataColumn("Status", typeof(string)));
            newdt.Columns.Add(new System.Data.DataColumn("RecordID", typeof(string)));
            newdt.Columns.Add(new System.Data.DataColumn("CheckUserID", typeof(string)));
            newdt.Columns.Add(new System.Data.DataColumn("CheckDate", typeof(System.DateTime)));
            newdt.Columns.Add(new System.Data.DataColumn("OldPrice", typeof(decimal)));
            newdt.Columns.Add(new System.Data.DataColumn("OldQuantity", typeof(int)));

            newdt.Columns.Add(new System.Data.DataColumn("MinPrice", typeof(decimal)));
            newdt.Columns.Add(new System.Data.DataColumn("MaxPrice", typeof(decimal)));
            if (request.updateListings != null && request.updateListings.Count > 0)
            {
                DataRow dr = null;
                List<Amazon_Listing> amazon_Listings = new List<Amazon_Listing>();
                foreach (var item in request.updateListings)
                {
                    Amazon_Listing listing = new Amazon_Listing();
                    listing.SellerID = StringHelper.NullToString(item.SellerID).Trim();
                    listing.SellerSKU = StringHelper.NullToString(item.sku).Trim();
                    dr = newdt.NewRow();
                    dr["SellerID"] = StringHelper.NullToString(item.SellerID).Trim();
                    dr["Sku"] = StringHelper.NullToString(item.sku).Trim();
                    dr["AddUser"] = tokenResponse.UserID;
                    dr["AddTime"] = DateTime.Now;
                    dr["CheckUserID"] = tokenResponse.UserID;
                    dr["CheckDate"] = DateTime.Now;
                    // Each task row starts with status "Unsubmit" and has the acting user recorded
                    // as both adder and checker.
                    dr["Status"] = "Unsubmit";
                    dr["RecordID"] = null;
                    try
                    {
                        //less的产品才能修改库存
                        if (!item.FulfillmentChannel.ToLower().Contains("amazon"))
                        {
                            if (item.oldqty != item.qty && item.qty > 0)
                            {
                                dr["QuantityAvailable"] = item.qty;
                                dr["OldQuantity"] = item.oldqty;
                            }
                        }

                        // Min and max prices are set only when max exceeds min, and each one only
                        // if it is positive. For example, min 10 and max 20 sets both, while min
                        // 20 and max 10 sets neither.
                        if (item.MaxPriceStr > item.MinPriceStr)
                        {
                            if (item.MinPriceStr > 0)
                            {
                                dr["MinPrice"] = item.MinPriceStr;
                            }
                            if (item.MaxPriceStr > 0)
                            {
                                dr["MaxPrice"] = item.MaxPriceStr;
                            }
                        }
                        // ListingPrice is set only when the price changed, and the old price is
                        // stored alongside it.
                        if (item.price != item.oldprice)
                        {
                            dr["ListingPrice"] = item.price;
                            dr["OldPrice"] = item.oldprice;
                        }



                        // Unset DataRow cells read back as empty text. A task row is therefore
                        // added only when at least one of price, quantity, min or max was actually
                        // set.
                        if (!string.IsNullOrEmpty(dr["ListingPrice"].ToString().Trim())
                            || !string.IsNullOrEmpty(dr["QuantityAvailable"].ToString().Trim())
                            || !string.IsNullOrEmpty(dr["MinPrice"].ToString().Trim())
                            || !string.IsNullOrEmpty(dr["MaxPrice"].ToString().Trim()))
                        {
                            newdt.Rows.Add(dr);
                        }

                        // Fee and commission are copied only when they differ from the old values.
                        // A listing with neither change stays null on both and is not added.
                        if (item.FulfillmentFee != item.oldFulfillmentFee)
                        {
                            listing.FulfillmentFee = item.FulfillmentFee;
                        }
                        if (item.CommissionRate != item.oldCommissionRate)
                        {
                            listing.CommissionRate = item.CommissionRate;
                        }
                        if (listing.FulfillmentFee != null || listing.CommissionRate != null)
                        {
                            amazon_Listings.Add(listing);
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
                //是否所有价格都调整失败了
                bool IsSuccess = false;
                if (newdt.Rows.Count > 0)
                {
                    // The task rows are bulk-inserted with ExecuteTransactionScopeInsert.
                    // Per-listing updates and the upload step run only if that insert reports
                    // success.
                    IsSuccess = UserDbHelperSQL.ExecuteTransactionScopeInsert(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), newdt, "Amazon_ChangePriceTask", 500);
                    if (IsSuccess)
                    {
                        List<string> IsSellerIDList = new List<string>();
                        // Each row is also applied with updateListingPrice. A failure on one row
                        // is logged and the loop moves on to the next row.
                        foreach (DataRow Row in newdt.Rows)
                        {
                            // Distinct shops are collected in order of first appearance. For
                            // example, rows for S1, S1, S2 give [S1, S2].
                            if (!IsSellerIDList.Contains(Row["SellerID"].ToString()))
                            {
                                IsSellerIDList.Add(Row["SellerID"].ToString());
                            }

                            try
                            {
                                new AmazonListingBussiness(tokenResponse).updateListingPrice(Row["SellerID"].ToString(), Row["Sku"].ToString(), Row["ListingPrice"].ToString(), Row["QuantityAvailable"].ToString(), Row["MaxPrice"].ToString(), Row["MinPrice"].ToString());
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogError(ProjectName + "updateListingPrice", tokenResponse, "Amazon 管理产品", "", "", ex.ToString());
                            }
                        }

                        // UploadAmazonPriceOrQTY is called once, with the list of affected shops.
                        new AmazonListingBussiness(tokenResponse).UploadAmazonPriceOrQTY(IsSellerIDList);
                    }
                }

                // Fee and commission changes are saved whether or not any price task row was
                // inserted.
                if (amazon_Listings.Count > 0)
                {

                    new AmazonListingBussiness(tokenResponse).UpdateListingCommissionFulfillmentFee(amazon_Listings);
                }
            }
            return returnResponse.GetResponse();
        }

        #endregion

        #region 上次刷新时间列表
        /// <summary>
        /// 获取上次刷新列表数据
        /// </summary>
        /// <returns></returns>
        [Route("GetSyncTimeList")]
        [HttpPost]
        [ResponseType(typeof(IEnumerable<DataListResponse<SyncTimeResponse>>))]
        public IHttpActionResult GetSyncTimeList(SyncTimeRequest request)
        {
            // Paged list of last synchronisation times, filtered by the request's Key.
            ReturnResponse<DataListResponse<SyncTimeResponse>> returnResponse = new ReturnResponse<DataListResponse<SyncTimeResponse>>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            try
            {
                #region 查询参数
                IDictionary<string, object> valuePairs = new Dictionary<string, object>();
                valuePairs.Add("Key", request.Key);
                valuePairs.Add("PageSize", request.PageSize);
                valuePairs.Add("PageIndex", request.PageNum);
                #endregion
                DataListResponse<SyncTimeResponse> paymentModelLst = new AmazonListingBussiness(tokenResponse).GetSyncTimeList(valuePairs);
                returnResponse.Data = new DataListResponse<SyncTimeResponse>();
                returnResponse.Data.Total = paymentModelLst.Total;
                returnResponse.Data.List = paymentModelLst.List;
            }
            catch (Exception)
            {
            }
            return returnResponse.GetResponse();
        }
        #endregion

        #region 保存经销商价格
        /// <summary>
        /// 保存经销商价格
        /// </summary>
        /// <returns></returns>
        [Route("SaveBusinessPrice")]
        [HttpPost]
        public IHttpActionResult SaveBusinessPrice(SaveBusinessPriceRequest request)
        {
            // Saves business (tiered) prices through SaveBusinessPrice. A reported failure returns
            // 4002 with its Msg, and an exception returns 4002 with the full exception text.
            ReturnResponse<bool> response = new ReturnResponse<bool>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            try
            {
                AjaxResult ajaxResult = new AmazonListingBussiness(tokenResponse).SaveBusinessPrice(request);
                if (!ajaxResult.Status)
                {
                    response.MessageCode = 4002;
                    response.MessageContent = ajaxResult.Msg.ToString();
                }
                else
                {
                    response.MessageCode = 2000;
                    response.MessageContent = "";
                }
            }
            catch (Exception ex)
            {
                response.MessageCode = 4002;
                response.MessageContent = ex.ToString();
            }
            return response.GetResponse();
        }
        #endregion


        #region 删除SKU对照关系
        /// <summary>
        /// 删除SKU对照关系
        /// </summary>
        /// <returns></returns>
        [Route("DeleteSkuRelational")]
        [ModulePrivilegeAuthorize(ModulesID = "301803")]
        [HttpPost]
        public IHttpActionResult DeleteSkuRelational(DeleteSkuRelationalRequest request)
        {
            // Removes the SKU mapping for one SellerID/SellerSKU pair. Both values must be
            // present, and the mapping must exist so that a missing one gets a specific message.
            ReturnResponse<bool> response = new ReturnResponse<bool>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            try
            {
                if (string.IsNullOrEmpty(StringHelper.NullToString(request.SellerID)) || string.IsNullOrEmpty(StringHelper.NullToString(request.SellerSKU)))
                {
                    response.MessageCode = 4002;
                    response.MessageContent = "SellerID和SellerSKU不能为空";
                    return response.GetResponse();
                }
                // Checking existence first lets the response name the exact shop and SKU. Only
                // then is the deletion done, passing the user and client IP.
                if (!new ListingSkuRelationalBussiness(tokenResponse).ExistSkuRelational(request.SellerID, request.SellerSKU))
                {
                    response.MessageCode = 4002;
                    response.MessageContent = "当前SellerID:" + request.SellerID + "不存在SKU：" + request.SellerSKU + " 对应关系";
                    return response.GetResponse();
                }
                AjaxResult ajaxResult = new ListingSkuRelationalBussiness(tokenResponse).DeleteSkuRelational(request.SellerID, request.SellerSKU, tokenResponse.UserID, System.Web.HttpContext.Current.Request.UserHostAddress);
                if (!ajaxResult.Status)
                {
                    response.MessageCode = 4002;
                    response.MessageContent = ajaxResult.Msg.ToString();
                }
                else
                {
                    response.MessageCode = 2000;
                    response.MessageContent = "";
                }
            }
            catch (Exception ex)
            {
                response.MessageCode = 4002;
                response.MessageContent = ex.ToString();
            }
            return response.GetResponse();
        }
        #endregion



        #region 列表备注查询
        /// <summary>
        /// amazon产品列表备注
        /// </summary>
        /// <returns></returns>
        [Route("getAmazonListingRemarklist")]
        [HttpPost]
        [ResponseType(typeof(IEnumerable<DataListResponse<AmazonListingRemarkResponse>>))]
        public IHttpActionResult getAmazonListingRemarklist(AmazonListingRemarkRequest req)
        {
            // Returns the remark history of one listing, with InputUserID replaced by the user's
            // name where the company map knows the ID. Unknown IDs are returned unchanged.
            ReturnResponse<DataListResponse<AmazonListingRemarkResponse>> response =
               new ReturnResponse<DataListResponse<AmazonListingRemarkResponse>>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            try
            {
                //获取数据
                if (req.ListingID == null || req.ListingID <= 0)
                {
                    response.MessageCode = 4002;
                    response.MessageContent = "提交的参数错误";
                }

                // 语句执行
                var returndata = new AmazonListingBussiness(tokenResponse).getAmazonListingRemarklist(req);
                // 用户转换
                var userDictionary = new SystemBussiness().GetUserListByCompanyID(tokenResponse.CompanyID);
                if (returndata.List != null && returndata.List.Count > 0)
                {
                    foreach (AmazonListingRemarkResponse item in returndata.List)
                    {
                        item.InputUserID = userDictionary.ContainsKey(item.InputUserID) ? userDictionary[item.InputUserID] : item.InputUserID;
                    }
                }
                response.Data = new DataListResponse<AmazonListingRemarkResponse>();
                response.Data.Total = returndata.Total;
                response.Data.List = returndata.List;
            }
            catch
            {

            }

            return response.GetResponse();
        }
        #endregion

        #region 保存产品备注
        /// <summary>
        /// 保存产品备注
        /// </summary>
        /// <returns></returns>
        [Route("SaveListingRemark")]
        [HttpPost]
        public IHttpActionResult SaveListingRemark(SaveListingRemarkRequest request)
        {
            // Saves one remark for a listing, recording the user and client IP.
            ReturnResponse<bool> response = new ReturnResponse<bool>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            try
            {
                //弹出编辑框后，会有ID为0的情况导致参数错误
                int listId = 0;
                // ListingID is converted through ToString and TryParse, so anything that does not
                // parse leaves listId at 0 and is rejected below together with an empty remark.
                int.TryParse(request.ListingID.ToString(), out listId);
                string ListingRemark = request.Remark;
                //数据合法性判断
                if (listId > 0 && !string.IsNullOrEmpty(ListingRemark))
                {
                    bool isOk = new AmazonListingBussiness(tokenResponse).SaveListingRemark(listId, tokenResponse.UserID, System.Web.HttpContext.Current.Request.UserHostAddress, ListingRemark);
                    if (isOk)
                    {
                        response.MessageCode = 2000;
                        response.MessageContent = "保存成功";
                    }
                    else
                    {
                        response.MessageCode = 4002;
                        response.MessageContent = "保存失败";
                    }
                }
                else
                {
                    response.MessageCode = 4002;
                    response.MessageContent = "提交的参数错误";
                }
            }
            catch (Exception ex)
            {
                response.MessageCode = 4002;
                response.MessageContent = ex.ToString();
            }
            return response.GetResponse();
        }
        #endregion

        #region 获取product Model弹出框数据
        [Route("GetListingModel")]
        [HttpPost]
        public IHttpActionResult GetListingModel(ListingModelRequest request)
        {
            // Loads the product model popup data for one SellerID and SKU. Any exception is
            // returned as 4002 with its full text.
            ReturnResponse<AmazonListingModelResponse> response = new ReturnResponse<AmazonListingModelResponse>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            try
            {
                AmazonListingModelResponse data = new AmazonListingBussiness(tokenResponse).GetListingModel(request.SellerID, request.SKU);
                response.Data = data;
            }
            catch (Exception ex)
            {
                response.MessageCode = 4002;
                response.MessageContent = ex.ToString();
            }
            return response.GetResponse();
        }
        #endregion


        #region Amazon Listing 编辑 保存
        /// <summary>
        /// Amazon Listing 编辑 保存
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [Route("SaveAmazonListingEidt")]
        [ModulePrivilegeAuthorize(ModulesID = "30100202")]
        [HttpPost]
        public IHttpActionResult SaveAmazonListingEidt(Amazon_Add_New_ProductRequest request)
        {
            // Saves one section of a listing edit, chosen by DataType (info, price, images,
            // description, moreDetail or keywords). Each section fills the matching fields of an
            // Amazon_Add_New_Product, validates them and calls the matching ListingBussiness save
            // method with the client IP.
            ReturnResponse<BaseResponse> response = new ReturnResponse<BaseResponse>();
            var tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null) throw new TokenException();
            AjaxResult ajaxResult = new AjaxResult();
            #region 参数有效性验证
            string sellerID, SKU, Title, DataType;
            int listingId;
            sellerID = request.SellerID;
            SKU = request.SKU;
            Title = request.Title;
            DataType = request.DataType;
            listingId = request.ID;

            // SellerID and SKU are always required. Title is required for every DataType except
            // images and price.
            if (string.IsNullOrEmpty(sellerID) || string.IsNullOrEmpty(SKU))
            {
                ajaxResult.Status = false;
                ajaxResult.Msg = "缺少 店铺,Site 或 SKU";
            }
            else if (string.IsNullOrEmpty(Title) && DataType != "images" && DataType != "price")
            {
                ajaxResult.Status = false;
                ajaxResult.Msg = "缺少 Title";
            }
            else
            {
                // Fields shared by every section are set once here: the product is marked
                // "Submit", carries the acting user, and has the listing ID from the request.
                Amazon_Add_New_Product product = new Amazon_Add_New_Product();
                product.SellerID = sellerID;
                product.SKU = SKU;
                product.AddUser = tokenResponse.UserID;
                product.Status = "Submit";
                product.ID = listingId;
                product.Title = Title;
                // isSelect records whether the images or moreDetail section supplied at least one
                // value. If neither did, nothing is saved and the message "最少填写一项才能保存" ("fill in
                // at least one item to save") is returned.
                bool isSelect = false;

                #region 获取当前是什么数据
                switch (DataType)
                {

                    case "info":
                        {
                            string Brand = request.Brand;

                            product.Title = Title;
                            product.Brand = Brand;
                            product.Status = "Submit";
                            product.DataType = "info";
                            ajaxResult = new ListingBussiness(tokenResponse).SaveInfo(product, System.Web.HttpContext.Current.Request.UserHostAddress);
                        }
                        break;
                    // ItemPrice is set only when positive. At least one of ItemPrice and SalePrice
                    // must be positive, otherwise the request is rejected.
                    case "price":
                        {
                            decimal ItemPrice, SalePrice;
                            ItemPrice = 0;
                            decimal.TryParse(request.ItemPrice.ToString(), out ItemPrice);
                            if (ItemPrice > 0)
                            {
                                product.ItemPrice = ItemPrice;
                            }
                            SalePrice = 0;
                            decimal.TryParse(request.SalePrice.ToString(), out SalePrice);
                            DateTime SaleStartDate, SaleEndDate;
                            SaleStartDate = DateTime.Parse("1900-1-1");
                            SaleEndDate = DateTime.Parse("1900-1-1");
                            if (ItemPrice <= 0 && SalePrice <= 0)
                            {
                                ajaxResult.Status = false;
                                ajaxResult.Msg = "Standard Price 和 Sale Price最少填一项";
                                // A break inside a case leaves the whole switch, so SavePrice is
                                // skipped and the error message is reported.
                                break;
                            }
                            else
                            {
                                // A positive SalePrice also needs both a start and an end date
                                // that parse. For example, ItemPrice 20 with SalePrice 15 and
                                // valid dates sets both prices and both dates.
                                if (SalePrice > 0)
                                {
                                    if (DateTime.TryParse(request.SaleStartDate.ToString(), out SaleStartDate) && DateTime.TryParse(request.SaleEndDate.ToString(), out SaleEndDate))
                                    {
                                        product.SalePrice = SalePrice;
                                        product.SaleStartDate = SaleStartDate;
                                        product.SaleEndDate = SaleEndDate;
                                    }
                                    else
                                    {
                                        ajaxResult.Status = false;
                                        ajaxResult.Msg = "促销开始时间、结束时间格式不正确";
                                        break;
                                    }
                                }
                            }
                            product.DataType = "price";
                            ajaxResult = new ListingBussiness(tokenResponse).SavePrice(product, System.Web.HttpContext.Current.Request.UserHostAddress);
                        }
                        break;
                    case "images":
                        {
                            // Each image field either holds an http URL, which is kept as is, or a
                            // base64 data URL to be uploaded. The same steps repeat for the main,
                            // swatch and eight other image fields.
                            string MainImageURL = StringHelper.NullToStringTrim(request.MainImageURL);
                            if (MainImageURL != "" && MainImageURL.IndexOf("http") < 0)
                            {
                                // For a data URL such as "data:image/png;base64,...", the part
                                // after the comma is decoded. CutImage fits it to 800 by 800 and
                                // returns base64, which is decoded again and wrapped in a stream.
                                var base64 = MainImageURL.Split(',');
                                byte[] imageBytes = Convert.FromBase64String(base64[1]);
                                string returnImageStr = ImageUpLoadHelper.CutImage(imageBytes, 800, 800);
                                byte[] bytes = Convert.FromBase64String(returnImageStr);
                                MemoryStream memoryStream = new MemoryStream(bytes);
                                string dateStr2 = System.DateTime.Now.ToString("yyMMddhhmmss");
                                // The file name is a timestamp, a 32-character GUID and an
                                // extension taken from the MIME part: "data:image/png;base64"
                                // becomes "data:image/png" and then "png". The timestamp uses hh,
                                // a 12-hour clock.
                                string nameString = dateStr2 + Guid.NewGuid().ToString("N") + "." + base64[0].Split(';')[0].Split('/')[1];
                                // Images are uploaded under listingupload, then a folder for the
                                // day, then the CompanyID. The returned URL replaces the data URL
                                // in the field.
                                MainImageURL = ImageUpLoadHelper.Upload(System.String.Format("listingupload/{0}/{1}", System.DateTime.Now.ToString("yyyy-MM-dd"), tokenResponse.CompanyID), nameString, memoryStream); //上传图片连接
                            }
                            //Swatch Image
                            string SwatchImageURL = StringHelper.NullToStringTrim(request.SwatchImageURL);
                            if (SwatchImageURL != "" && SwatchImageURL.IndexOf("http") < 0)
                            {
                                var base64 = SwatchImageURL.Split(',');
                                byte[] imageBytes = Convert.FromBase64String(base64[1]);
                                string returnImageStr = ImageUpLoadHelper.CutImage(imageBytes, 800, 800);
                                byte[] bytes = Convert.FromBase64String(returnImageStr);
                                MemoryStream memoryStream = new MemoryStream(bytes);
                                string dateStr2 = System.DateTime.Now.ToString("yyMMddhhmmss");
                                string nameString = dateStr2 + Guid.NewGuid().ToString("N") + "." + base64[0].Split(';')[0].Split('/')[1];
                                SwatchImageURL = ImageUpLoadHelper.Upload(System.String.Format("listingupload/{0}/{1}", System.DateTime.Now.ToString("yyyy-MM-dd"), tokenResponse.CompanyID), nameString, memoryStream); //上传图片连接
                            }
                            //OtherImageURL1
                            string OtherImageURL1 = StringHelper.NullToStringTrim(request.OtherImageURL1);
                            if (OtherImageURL1 != "" && OtherImageURL1.IndexOf("http") < 0)
                            {
                                var base64 = OtherImageURL1.Split(',');
                                byte[] imageBytes = Convert.FromBase64String(base64[1]);
                                string returnImageStr = ImageUpLoadHelper.CutImage(imageBytes, 800, 800);
                                byte[] bytes = Convert.FromBase64String(returnImageStr);
                                MemoryStream memoryStream = new MemoryStream(bytes);
                                string dateStr2 = System.DateTime.Now.ToString("yyMMddhhmmss");
                                string nameString = dateStr2 + Guid.NewGuid().ToString("N") + "." + base64[0].Split(';')[0].Split('/')[1];
                                OtherImageURL1 = ImageUpLoadHelper.Upload(System.String.Format("listingupload/{0}/{1}", System.DateTime.Now.ToString("yyyy-MM-dd"), tokenResponse.CompanyID), nameString, memoryStream); //上传图片连接
                            }
                            //OtherImageURL2
                            string OtherImageURL2 = StringHelper.NullToStringTrim(request.OtherImageURL2);
                            if (OtherImageURL2 != "" && OtherImageURL2.IndexOf("http") < 0)
                            {
                                var base64 = OtherImageURL2.Split(',');
                                byte[] imageBytes = Convert.FromBase64String(base64[1]);
                                string returnImageStr = ImageUpLoadHelper.CutImage(imageBytes, 800, 800);
                                byte[] bytes = Convert.FromBase64String(returnImageStr);
                                MemoryStream memoryStream = new MemoryStream(bytes);
                                string dateStr2 = System.DateTime.Now.ToString("yyMMddhhmmss");
                                string nameString = dateStr2 + Guid.NewGuid().ToString("N") + "." + base64[0].Split(';')[0].Split('/')[1];
                                OtherImageURL2 = ImageUpLoadHelper.Upload(System.String.Format("listingupload/{0}/{1}", System.DateTime.Now.ToString("yyyy-MM-dd"), tokenResponse.CompanyID), nameString, memoryStream); //上传图片连接
                            }
                            //OtherImageURL3
                            string OtherImageURL3 = StringHelper.NullToStringTrim(request.OtherImageURL3);
                            if (OtherImageURL3 != "" && OtherImageURL3.IndexOf("http") < 0)
                            {
                                var base64 = OtherImageURL3.Split(',');
                                byte[] imageBytes = Convert.FromBase64String(base64[1]);
                                string returnImageStr = ImageUpLoadHelper.CutImage(imageBytes, 800, 800);
                                byte[] bytes = Convert.FromBase64String(returnImageStr);
                                MemoryStream memoryStream = new MemoryStream(bytes);
                                string dateStr2 = System.DateTime.Now.ToString("yyMMddhhmmss");
                                string nameString = dateStr2 + Guid.NewGuid().ToString("N") + "." + base64[0].Split(';')[0].Split('/')[1];
                                OtherImageURL3 = ImageUpLoadHelper.Upload(System.String.Format("listingupload/{0}/{1}", System.DateTime.Now.ToString("yyyy-MM-dd"), tokenResponse.CompanyID), nameString, memoryStream); //上传图片连接
                            }
                            //OtherImageURL4
                            string OtherImageURL4 = StringHelper.NullToStringTrim(request.OtherImageURL4);
                            if (OtherImageURL4 != "" && OtherImageURL4.IndexOf("http") < 0)
                            {
                                var base64 = OtherImageURL4.Split(',');
                                byte[] imageBytes = Convert.FromBase64String(base64[1]);
                                string returnImageStr = ImageUpLoadHelper.CutImage(imageBytes, 800, 800);
                                byte[] bytes = Convert.FromBase64String(returnImageStr);
                                MemoryStream memoryStream = new MemoryStream(bytes);
                                string dateStr2 = System.DateTime.Now.ToString("yyMMddhhmmss");
                                string nameString = dateStr2 + Guid.NewGuid().ToString("N") + "." + base64[0].Split(';')[0].Split('/')[1];
                                OtherImageURL4 = ImageUpLoadHelper.Upload(System.String.Format("listingupload/{0}/{1}", System.DateTime.Now.ToString("yyyy-MM-dd"), tokenResponse.CompanyID), nameString, memoryStream); //上传图片连接
                            }
                            //OtherImageURL5
                            string OtherImageURL5 = StringHelper.NullToStringTrim(request.OtherImageURL5);
                            if (OtherImageURL5 != "" && OtherImageURL5.IndexOf("http") < 0)
                            {
                                var base64 = OtherImageURL5.Split(',');
                                byte[] imageBytes = Convert.FromBase64String(base64[1]);
                                string returnImageStr = ImageUpLoadHelper.CutImage(imageBytes, 800, 800);
                                byte[] bytes = Convert.FromBase64String(returnImageStr);
                                MemoryStream memoryStream = new MemoryStream(bytes);
                                string dateStr2 = System.DateTime.Now.ToString("yyMMddhhmmss");
                                string nameString = dateStr2 + Guid.NewGuid().ToString("N") + "." + base64[0].Split(';')[0].Split('/')[1];
                                OtherImageURL5 = ImageUpLoadHelper.Upload(System.String.Format("listingupload/{0}/{1}", System.DateTime.Now.ToString("yyyy-MM-dd"), tokenResponse.CompanyID), nameString, memoryStream); //上传图片连接
                            }
                            //OtherImageURL6
                            string OtherImageURL6 = StringHelper.NullToStringTrim(request.OtherImageURL6);
                            if (OtherImageURL6 != "" && OtherImageURL6.IndexOf("http") < 0)
                            {
                                var base64 = OtherImageURL6.Split(',');
                                byte[] imageBytes = Convert.FromBase64String(base64[1]);
                                string returnImageStr = ImageUpLoadHelper.CutImage(imageBytes, 800, 800);
                                byte[] bytes = Convert.FromBase64String(returnImageStr);
                                MemoryStream memoryStream = new MemoryStream(bytes);
                                string dateStr2 = System.DateTime.Now.ToString("yyMMddhhmmss");
                                string nameString = dateStr2 + Guid.NewGuid().ToString("N") + "." + base64[0].Split(';')[0].Split('/')[1];
                                OtherImageURL6 = ImageUpLoadHelper.Upload(System.String.Format("listingupload/{0}/{1}", System.DateTime.Now.ToString("yyyy-MM-dd"), tokenResponse.CompanyID), nameString, memoryStream); //上传图片连接
                            }
                            //OtherImageURL7
                            string OtherImageURL7 = StringHelper.NullToStringTrim(request.OtherImageURL7);
                            if (OtherImageURL7 != "" && OtherImageURL7.IndexOf("http") < 0)
                            {
                                var base64 = OtherImageURL7.Split(',');
                                byte[] imageBytes = Convert.FromBase64String(base64[1]);
                                string returnImageStr = ImageUpLoadHelper.CutImage(imageBytes, 800, 800);
                                byte[] bytes = Convert.FromBase64String(returnImageStr);
                                MemoryStream memoryStream = new MemoryStream(bytes);
                                string dateStr2 = System.DateTime.Now.ToString("yyMMddhhmmss");
                                string nameString = dateStr2 + Guid.NewGuid().ToString("N") + "." + base64[0].Split(';')[0].Split('/')[1];
                                OtherImageURL7 = ImageUpLoadHelper.Upload(System.String.Format("listingupload/{0}/{1}", System.DateTime.Now.ToString("yyyy-MM-dd"), tokenResponse.CompanyID), nameString, memoryStream); //上传图片连接
                            }
                            //OtherImageURL8
                            string OtherImageURL8 = StringHelper.NullToStringTrim(request.OtherImageURL8);
                            if (OtherImageURL8 != "" && OtherImageURL8.IndexOf("http") < 0)
                            {
                                var base64 = OtherImageURL8.Split(',');
                                byte[] imageBytes = Convert.FromBase64String(base64[1]);
                                string returnImageStr = ImageUpLoadHelper.CutImage(imageBytes, 800, 800);
                                byte[] bytes = Convert.FromBase64String(returnImageStr);
                                MemoryStream memoryStream = new MemoryStream(bytes);
                                string dateStr2 = System.DateTime.Now.ToString("yyMMddhhmmss");
                                string nameString = dateStr2 + Guid.NewGuid().ToString("N") + "." + base64[0].Split(';')[0].Split('/')[1];
                                OtherImageURL8 = ImageUpLoadHelper.Upload(System.String.Format("listingupload/{0}/{1}", System.DateTime.Now.ToString("yyyy-MM-dd"), tokenResponse.CompanyID), nameString, memoryStream); //上传图片连接
                            }
                            // Only non-empty image fields are copied onto the product, and any one
                            // of them is enough to allow the save.
                            if (!string.IsNullOrEmpty(MainImageURL))
                            {
                                product.MainImageURL = MainImageURL;
                                isSelect = true;
                            }
                            if (!string.IsNullOrEmpty(SwatchImageURL))
                            {
                                product.SwatchImageURL = SwatchImageURL;
                                isSelect = true;
                            }
                            if (!string.IsNullOrEmpty(OtherImageURL1))
                            {
                                product.OtherImageURL1 = OtherImageURL1;
                                isSelect = true;
                            }
                            if (!string.IsNullOrEmpty(OtherImageURL2))
                            {
                                product.OtherImageURL2 = OtherImageURL2;
                                isSelect = true;
                            }
                            if (!string.IsNullOrEmpty(OtherImageURL3))
                            {
                                product.OtherImageURL3 = OtherImageURL3;
                                isSelect = true;
                            }
                            if (!string.IsNullOrEmpty(OtherImageURL4))
                            {
                                product.OtherImageURL4 = OtherImageURL4;
                                isSelect = true;
                            }
                            if (!string.IsNullOrEmpty(OtherImageURL5))
                            {
                                product.OtherImageURL5 = OtherImageURL5;
                                isSelect = true;
                            }
                            if (!string.IsNullOrEmpty(OtherImageURL6))
                            {
                                product.OtherImageURL6 = OtherImageURL6;
                                isSelect = true;
                            }
                            if (!string.IsNullOrEmpty(OtherImageURL7))
                            {
                                product.OtherImageURL7 = OtherImageURL7;
                                isSelect = true;
                            }
                            if (!string.IsNullOrEmpty(OtherImageURL8))
                            {
                                product.OtherImageURL8 = OtherImageURL8;
                                isSelect = true;
                            }

                            if (isSelect)
                            {
                                product.DataType = "images";
                                ajaxResult = new ListingBussiness(tokenResponse).SaveImages(product, System.Web.HttpContext.Current.Request.UserHostAddress);
                            }
                            else
                            {
                                ajaxResult.Msg = "最少填写一项才能保存";
                            }
                        }
                        break;
                    case "description":
                        {
                            product.DataType = "description";
                            product.Description = StringHelper.NullToStringTrim(request.Description);

                            // Description, bullet points and CPSIA warning are trimmed. An empty
                            // string means the value was not supplied.
                            product.BulletPoint1 = StringHelper.NullToStringTrim(request.BulletPoint1);
                            product.BulletPoint2 = StringHelper.NullToStringTrim(request.BulletPoint2);
                            product.BulletPoint3 = StringHelper.NullToStringTrim(request.BulletPoint3);
                            product.BulletPoint4 = StringHelper.NullToStringTrim(request.BulletPoint4);
                            product.BulletPoint5 = StringHelper.NullToStringTrim(request.BulletPoint5);
                            product.CPSIAWarning = StringHelper.NullToStringTrim(request.CPSIAWarning);
                            if (!string.IsNullOrEmpty(product.Description))
                            {
                                isSelect = true;
                            }
                            if (!string.IsNullOrEmpty(product.CPSIAWarning))
                            {
                                isSelect = true;
                            }
                            List<string> dlist = new List<string>();

                            if (!string.IsNullOrEmpty(product.BulletPoint1))
                            {
                                dlist.Add(product.BulletPoint1);

                            }
                            if (!string.IsNullOrEmpty(product.BulletPoint2))
                            {
                                dlist.Add(product.BulletPoint2);

                            }
                            if (!string.IsNullOrEmpty(product.BulletPoint3))
                            {
                                dlist.Add(product.BulletPoint3);

                            }
                            if (!string.IsNullOrEmpty(product.BulletPoint4))
                            {
                                dlist.Add(product.BulletPoint4);

                            }
                            if (!string.IsNullOrEmpty(product.BulletPoint5))
                            {
                                dlist.Add(product.BulletPoint5);

                            }
                            // Bullet points must be all five or none. For example, three filled
                            // points are rejected, while zero or five pass.
                            if (dlist.Count > 0 && dlist.Count < 5)
                            {
                                ajaxResult.Status = false;
                                ajaxResult.Msg = "Bullet Point 要么5项都填，要么都不填，因为只要填了其中一项，就会覆盖之前的";
                                break;
                            }




                            // Opening and closing script, span and font tags are removed
                            // case-insensitively, while the text between them is kept. For
                            // example, "<span style='x'>Hi</span>" becomes "Hi".
                            if (!string.IsNullOrEmpty(product.Description))
                            {
                                product.Description = Regex.Replace(product.Description, @"<script[^>]*?>", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                product.Description = Regex.Replace(product.Description, @"</script>", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                product.Description = Regex.Replace(product.Description, @"<span[^>]*?>", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                product.Description = Regex.Replace(product.Description, @"</span>", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                product.Description = Regex.Replace(product.Description, @"<font[^>]*?>", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                product.Description = Regex.Replace(product.Description, @"</font>", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                            }

                            ajaxResult = new ListingBussiness(tokenResponse).SaveDescription(product, System.Web.HttpContext.Current.Request.UserHostAddress);

                        }
                        break;
                    case "moreDetail":
                        {
                            product.DataType = "moreDetail";
                            product.ShippingWeight = request.ShippingWeight;
                            product.ShippingWeightUnit = request.ShippingWeightUnit;
                            product.ItemLength = request.ItemLength;
                            product.ItemLengthUnit = request.ItemLengthUnit;
                            product.ItemWidth = request.ItemWidth;
                            product.ItemHeight = request.ItemHeight;
                            product.ItemWeight = request.ItemWeight;
                            product.ItemWeightUnit = request.ItemWeightUnit;
                            product.PackageLength = request.PackageLength;
                            product.PackageLengthUnit = request.PackageLengthUnit;
                            product.PackageWidth = request.PackageWidth;
                            product.PackageHeight = request.PackageHeight;
                            product.PackageWeight = request.PackageWeight;
                            product.PackageWeightUnit = request.PackageWeightUnit;
                            // A positive weight needs its unit, or the save stops with a message.
                            // A zero, negative or missing weight is cleared to null. The same rule
                            // is applied to shipping, item and package weight.
                            if (product.ShippingWeight > 0)
                            {
                                if (string.IsNullOrEmpty(product.ShippingWeightUnit))
                                {
                                    ajaxResult.Status = false;
                                    ajaxResult.Msg = "请选择Shipping Weight的单位！";
                                    break;
                                }
                                isSelect = true;
                            }
                            else
                            {
                                product.ShippingWeight = null;
                            }
                            if (product.ItemWeight > 0)
                            {
                                if (string.IsNullOrEmpty(product.ItemWeightUnit))
                                {
                                    ajaxResult.Status = false;
                                    ajaxResult.Msg = "请选择产品重量单位！";
                                    break;
                                }
                                isSelect = true;

                            }
                            else
                            {
                                product.ItemWeight = null;
                            }
                            if (product.PackageWeight > 0)
                            {
                                if (string.IsNullOrEmpty(product.PackageWeightUnit))
                                {
                                    ajaxResult.Status = false;
                                    ajaxResult.Msg = "请选择包装重量单位！";
                                    break;
                                }
                                isSelect = true;

                            }
                            else
                            {
                                product.PackageWeight = null;
                            }
                            // If any item dimension is positive, ItemLengthUnit is required, and
                            // the package dimensions follow the same rule with PackageLengthUnit.
                            if (product.ItemLength > 0 || product.ItemWidth > 0 || product.ItemHeight > 0)
                            {
                                if (string.IsNullOrEmpty(product.ItemLengthUnit))
                                {
                                    ajaxResult.Status = false;
                                    ajaxResult.Msg = "请选择产品尺寸计量单位！";
                                    break;
                                }
                                isSelect = true;

                            }
                            //Package Dimension
                            if (product.PackageLength > 0 || product.PackageWidth > 0 || product.PackageHeight > 0)
                            {
                                if (string.IsNullOrEmpty(product.PackageLengthUnit))
                                {
                                    ajaxResult.Status = false;
                                    ajaxResult.Msg = "请选择包装尺寸计量单位！";
                                    break;
                                }
                                isSelect = true;

                            }
                            // Dimensions that are not positive are cleared to null, so only real
                            // measurements are saved. For example, ItemLength 10 with ItemWidth 0
                            // keeps the length and drops the width.
                            if (product.PackageLength != null)
                            {
                                if (product.PackageLength <= 0)
                                {
                                    product.PackageLength = null;
                                }

                            }
                            if (product.PackageWidth != null)
                            {
                                if (product.PackageWidth <= 0)
                                {
                                    product.PackageWidth = null;
                                }
                            }
                            if (product.PackageHeight != null)
                            {
                                if (product.PackageHeight <= 0)
                                {
                                    product.PackageHeight = null;
                                }
                            }
                            // A package or item weight that is not positive is cleared together
                            // with its unit, so a unit is never saved without a weight.
                            if (product.PackageWeight != null)
                            {
                                if (product.PackageWeight <= 0)
                                {
                                    product.PackageWeight = null;
                                    product.PackageWeightUnit = "";
                                }
                            }

                            if (product.ItemLength != null)
                            {
                                if (product.ItemLength <= 0)
                                {
                                    product.ItemLength = null;
                                }
                            }
                            if (product.ItemWidth != null)
                            {
                                if (product.ItemWidth <= 0)
                                {
                                    product.ItemWidth = null;
                                }
                            }
                            if (product.ItemHeight != null)
                            {
                                if (product.ItemHeight <= 0)
                                {
                                    product.ItemHeight = null;
                                }
                            }
                            if (product.ItemWeight != null)
                            {
                                if (product.ItemWeight <= 0)
                                {
                                    product.ItemWeight = null;
                                    product.ItemWeightUnit = "";
                                }
                            }

                            if (isSelect)
                            {
                                ajaxResult = new ListingBussiness(tokenResponse).SaveMoreDetail(product, System.Web.HttpContext.Current.Request.UserHostAddress);
                            }
                            else
                            {
                                ajaxResult.Msg = "最少填写一项才能保存";
                            }
                        }
                        break;
                    case "keywords":
                        {
                            // The keywords section requires SearchTerms1, and saves only that
                            // field.
                            string SearchTerms1 = request.SearchTerms1;
                            if (string.IsNullOrEmpty(SearchTerms1))
                            {
                                ajaxResult.Status = false;
                                ajaxResult.Msg = "请输入 Search Terms";
                                break;
                            }
                            product.SearchTerms1 = SearchTerms1;
                            product.DataType = "keywords";
                            ajaxResult = new ListingBussiness(tokenResponse).SaveSearchTerms(product, System.Web.HttpContext.Current.Request.UserHostAddress);
                        }
                        break;
                    // Any other DataType, including a missing one, is rejected with "数据类型错误"
                    // ("wrong data type").
                    default:
                        {
                            ajaxResult.Status = false;
                            ajaxResult.Msg = "数据类型错误";
                        }
                        break;

                }
                #endregion
            }
            #endregion
            // Every branch above ends in ajaxResult. A true Status gives 2000 with "保存成功"
            // ("saved"), and anything else gives 4002 with ajaxResult's Msg.
            if (ajaxResult.Status)
            {
                response.MessageCode = 2000;
                response.MessageContent = "保存成功";
            }
            else
            {
                response.MessageCode = 4002;
                response.MessageContent = ajaxResult.Msg;
            }
            return response.GetResponse();
        }
        #endregion
    }
}
