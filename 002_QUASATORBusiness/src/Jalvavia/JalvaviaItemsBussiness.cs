/*
 * Serves a marketplace item-listing screen: paged item queries enriched with bound product codes,
 * image URLs, salesman names and display labels, plus edits to salesman assignment, price and
 * inventory. Every public method works through the repositories built in the constructor. The
 * items and accounts repositories use SQLConnString, while the user and log repositories use
 * MainConnString. A price change is sent to the marketplace price endpoint through its SDK first,
 * refreshing the stored access token when it has expired, and the local record is updated only
 * after that call returns. Deleting relations, changing a price and changing inventory are each
 * written to the system log with the caller's user ID and client address.
 */
using QUASATOR.Business.SystemFrameWork;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.DAL.Repository.System;
using QUASATOR.DAL.DRAVOZASystem;
using QUASATOR.DAL.Jalvavia;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using QUASATOR.Model.Jalvavia;
using QUASATOR.Model.Jalvavia.Items.Request;
using QUASATOR.Model.Jalvavia.Items.Response;
using QUASATOR.Model.Jalvavia.Orders.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Jalvavia.Sdk;
using Jalvavia.Sdk.Marketplace;
using static Jalvavia.Sdk.Marketplace.V3.Api.PricesEndpoint;

namespace QUASATOR.Business.Jalvavia
{
    /// <summary>
    /// Business service for listing rows, built per request from the caller's token; the base class
    /// supplies TokenResponse and the two connection strings.
    /// </summary>
    public class JalvaviaItemsBussiness : BaseServices<Model.Jalvavia.Jalvavia_Listing>
    {
        private readonly JalvaviaItemsRepository jalvaviaItemsRepository;
        private readonly JalvaviaAccountsRepository jalvaviaAccountsRepository;
        private readonly SystemUserRepository systemUserRepository;
        private readonly SystemLogRepository systemLogRepository;
        /// <summary>
        /// Kept so the paged query can pass the caller's IsRegister flag and UserID down to the
        /// repository, which scopes the rows.
        /// </summary>
        private readonly TokenResponse _tokenResponse;
        public JalvaviaItemsBussiness(TokenResponse tokenResponse)
            : base(tokenResponse)
        {
            _tokenResponse = tokenResponse;
            // The items and accounts repositories read the SQLConnString database, while users and
            // logs below use MainConnString, so one method can span two databases.
            jalvaviaItemsRepository = new JalvaviaItemsRepository(SQLConnString);
            jalvaviaAccountsRepository = new JalvaviaAccountsRepository(SQLConnString);
            systemUserRepository = new SystemUserRepository(MainConnString);
            systemLogRepository = new SystemLogRepository(MainConnString);
        }

        //获取SKU关系绑定表List

        public List<ItemsSkuRelationResponse> GetListingSkuRelationalList(string sku, string site, string vendorID, string productName, string productCode, ref int totalCount, int pageIndex = 1, int pageSize = 20)
        {
            // Pure pass-through; the repository fills totalCount through the ref argument for the
            // pager, and pageIndex is 1-based by default.
            return jalvaviaItemsRepository.GetListingSkuRelationalList(sku, site, vendorID, productName, productCode, ref totalCount, pageIndex, pageSize);
        }

        //删除绑定表 批量
        public bool DeleteListingSkuRelationaList(List<DeleteItemsSkuRelationlRequest> deleteItems)
        {
            // The delete runs before the log entry is built, so if it throws, nothing is logged
            // and the exception reaches the caller.
            jalvaviaItemsRepository.DeleteListingSkuRelationaList(deleteItems);


            // Joins the deleted SKUs with "、", so deleting A1 and B2 logs "删除的SKU:A1、B2".
            string messageLog = $"删除的SKU:{string.Join("、", deleteItems.Select(t => t.Sku).ToArray())}";
            // Reads the client address from HttpContext.Current, so this needs a live ASP.NET
            // request; the method then returns true regardless of how many rows were affected.
            systemLogRepository.SaveLog(this.TokenResponse.UserID, System.Web.HttpContext.Current.Request.UserHostAddress, messageLog, "3019", "Jalvavia Items");
            return true;

        }

        public List<JalvaviaItemsQueryResponse> QueryJalvaviaItemsListByPage(List<string> sellerIds, string marketplaceName, string itemId, string sku,
            string productType, string brand, string shipNodeType, string publishedStatus, ref int totalCount, int pageIndex, int pageSize)
        {
            // The repository does filtering and paging and sets totalCount; everything after this
            // only decorates the rows of the current page.
            var items = jalvaviaItemsRepository.QueryJalvaviaItemsListByPage(sellerIds, marketplaceName, itemId, sku, productType, brand, shipNodeType, publishedStatus, _tokenResponse.IsRegister, _tokenResponse.UserID, ref totalCount, pageIndex, pageSize);
            // Stays null when the page is empty, and GetProductCodeList then returns null for
            // every row.
            List<ProductRelationalResponse> productRelationalResponses = null;

            // Loads all valid users once, so each row's comma-separated salesman IDs can be
            // resolved in memory.
            var systemUsers = systemUserRepository.Query(t => t.IsValid == "1");

            if (items != null && items.Count > 0)
            {

                // SKUs and seller IDs are gathered separately, so the relation query may return
                // pairs that are not on this page; GetProductCodeList later keeps only exact
                // SellerID plus SKU matches.
                var skus = items.Select(t => t.Sku).ToList();
                var sellerIdList = items.Select(t => t.SellerID).Distinct().ToList();


                //图片
                var ImageServer = new ControlsHelper(TokenResponse).FindDisplayMemberByValueMember(CodeTableName.SystemParameter, "ImageServer");
                // Guards the relation query against empty lists.
                if (skus != null && skus.Count > 0 && sellerIdList != null && sellerIdList.Count > 0)
                {

                    // Fetches the product relations bound to this page's SKUs and sellers; their
                    // image URLs are rewritten in place before rows are mapped.
                    productRelationalResponses = jalvaviaItemsRepository.GetListingSkuRelational(skus, sellerIdList);

                    //图片特殊处理
                    if (productRelationalResponses != null && productRelationalResponses.Count > 0)
                    {
                        productRelationalResponses.ForEach(p =>
                        {
                            // Builds each bound product's image URL from the company ID, the
                            // trimmed product code, the configured ImageServer value and size 500,
                            // passing the stored ImageUrl1 along; a new helper is created per
                            // relation.
                            var imgUrl = new QUASATOR.Business.BaseData.BizProductItemBussiness(TokenResponse).GenerateProductImageUrl(this.TokenResponse.CompanyID.ToString(), p.ProductCode.Trim(), ImageServer, 500, p.ImageUrl1);
                            p.ImageUrl1 = imgUrl;
                        });
                    }

                }

            }

            // A null result gives an empty list; an empty result falls through to the mapping,
            // which also yields an empty list.
            if (items == null)
            {
                return new List<JalvaviaItemsQueryResponse>();
            }
            // Maps each row to the response. The thumbnail is adjusted with patterns for
            // odnHeight= and odnWidth= followed by digits, each paired with a value of 40. The
            // mart code becomes a country label, the description is stripped of HTML, salesman IDs
            // become names, and the currency code becomes a symbol, or empty when absent.
            return items.Select(t => new JalvaviaItemsQueryResponse
            {
                ID = t.ID,
                ImageURL = AdjustImageSize(t.ImageURL, new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("odnHeight=(\\d{0,})","odnHeight=40"),
                    new KeyValuePair<string, string>("odnWidth=(\\d{0,})","odnWidth=40"),
                }),
                ItemId = t.ItemId,
                Sku = t.Sku,
                Mart = GetCnMart(t.Mart),
                SellerID = t.SellerID,
                Wpid = t.Wpid,
                ProductName = t.ProductName,
                Description = ClearHtml(t.Description),
                ProductType = t.ProductType,
                PublishedStatus = t.PublishedStatus,
                WFSAvailToSellQty = t.WFSAvailToSellQty,
                WFSOnHandQty = t.WFSOnHandQty,
                Brand = t.Brand,
                Salesman = GetSalesmanUserNameList(t.Salesman, systemUsers),
                SalesmanUserNames = GetSalesmanUserNames(t.Salesman, systemUsers),
                StatusText = GetStatusText(t.PublishedStatus),
                Currency = !string.IsNullOrEmpty(t.Currency) ? CurrencyHelper.GetCurrencySymboByCurrencyID(t.Currency) : string.Empty,
                LifecycleStatus = t.LifecycleStatus,
                Amount = (decimal)t.Amount,
                ShipNodeType = t.ShipNode_Type,
                InventoryCount = t.InventoryCount,
                PageUrl = GetJalvaviaUrl(t.ItemId),
                FreeShipping = t.FreeShipping,
                ProductCodeList = GetProductCodeList(productRelationalResponses, t.Sku, t.SellerID),
                ShipNodeTypeText = GetShipNodeTypeStr(t.ShipNode_Type)
            }).ToList();

        }



        /// <summary>
        /// Turns a comma-separated list of user IDs into a comma-separated list of names. IDs with
        /// no matching user are dropped. For example, "u1,,u9,u2", where u9 is unknown, splits to
        /// u1, u9, u2 and returns "Alice,Bob" for the names of u1 and u2.
        /// </summary>
        public string GetSalesmanUserNames(string salesman, List<SystemUser> systemUsers)
        {

            if (string.IsNullOrEmpty(salesman))
            {

                // Null or empty input is returned as given, so null stays null.
                return salesman;

            }

            var lis_Salesman = salesman.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries)?.ToList();


            if (lis_Salesman == null || lis_Salesman.Count == 0)
            {
                // Reached for input made only of commas, such as ",,"; that text is returned
                // unchanged.
                return salesman;
            }

            var userNameList = new List<string>();
            lis_Salesman.ForEach(t =>
            {
                var user = systemUsers.FirstOrDefault(m => m.UserID == t);
                if (user != null)
                {
                    userNameList.Add(user.UserName);
                }
            });
            if (userNameList.Count == 0)
            {
                // All IDs were unknown, so an empty string is returned rather than the raw IDs.
                return string.Empty;
            }
            return string.Join(",", userNameList.ToArray());
        }

        /// <summary>
        /// Same parsing as GetSalesmanUserNames, but returns ID and name pairs, and returns null
        /// whenever nothing resolves, so the client sees no list rather than an empty one.
        /// </summary>
        public List<SalesmanInfo> GetSalesmanUserNameList(string salesman, List<SystemUser> systemUsers)
        {
            if (string.IsNullOrEmpty(salesman))
            {
                return null;
            }

            var lis_Salesman = salesman.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries)?.ToList();


            if (lis_Salesman == null || lis_Salesman.Count == 0)
            {
                return null;
            }

            var userNameList = new List<SalesmanInfo>();
            lis_Salesman.ForEach(t =>
            {
                var user = systemUsers.FirstOrDefault(m => m.UserID == t);
                if (user != null)
                {
                    userNameList.Add(new SalesmanInfo { UserID = user.UserID, UserName = user.UserName });
                }
            });
            if (userNameList.Count == 0)
            {
                return null;
            }
            return userNameList;
        }

        /// <summary>
        /// Returns the relations bound to one listing, matched on both SellerID and SKU, so the
        /// same SKU under two sellers gets separate lists; returns null when no relations were
        /// loaded.
        /// </summary>
        public List<ProductRelationalResponse> GetProductCodeList(List<ProductRelationalResponse> productRelationalResponses, string sku, string sellerId)
        {
            if (productRelationalResponses == null)
            {
                return null;
            }


            return productRelationalResponses.Where(t => t.SellerID == sellerId && t.SKU == sku).ToList();


        }

        /// <summary>
    /// 与返回接口一致
    /// 0	SellerFulfilled	自发货
    ///1	WFSFulfilled	WFS
    ///2	3PLFulfilled	第三方
    /// </summary>
    /// <param name="shipNodeType"></param>
    /// <returns></returns>
    public string GetShipNodeTypeStr(string shipNodeType)
    {
      // Matching is exact and case-sensitive; any other value, including null, yields an empty
      // string.
      var shipNodeTypeStr = string.Empty;
      switch (shipNodeType)
      {
        case "SellerFulfilled":
          {
            shipNodeTypeStr = "自发货";
            break;
          }
        case "WFSFulfilled":
          {
            shipNodeTypeStr = "WFS";
            break;
          }
        case "3PLFulfilled":
          {
            shipNodeTypeStr = "第三方";
            break;
          }
        default:
          break;
      }
      return shipNodeTypeStr;
    }


        public string GetJalvaviaUrl(string itemId)
        {
            if (string.IsNullOrEmpty(itemId))
            {
                return string.Empty;
            }
            // Appends the item ID to a fixed product-page path and query string; an empty item ID
            // gives an empty link instead.
            return "https://www.jalvavia.com/ip/Mongoose-Durham-mountain-bike-21-speeds-29-inch-wheels-gray-mens-style/" + itemId + "?athbdg=L1300";
        }


        public string ClearHtml(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            // Empty input short-circuits above, so the tag stripper only sees non-empty text.
            return TranslationHTMLParsingHelper.ReplaceHtmlTag(str, 0);
        }

        /// <summary>
        /// Maps a mart code to a country label by substring after upper-casing, so "x_us" and
        /// "X_US" both match; "_US" is tested first, and codes matching neither give an empty
        /// string.
        /// </summary>
        private string GetCnMart(string mart)
        {
            if (string.IsNullOrEmpty(mart))
            {
                return string.Empty;
            }
            if (mart.ToUpper().Contains("_US"))
            {
                return "美国";
            }
            if (mart.ToUpper().Contains("_CA"))
            {
                return "加拿大";
            }
            return string.Empty;
        }




        /// <summary>
        /// Imports salesman assignments from a sheet with SellerID, SKU, Salesman and
        /// SalesmanUpdateDate columns. Each row is checked in order: the seller has a valid
        /// account, the SKU exists, the seller and SKU pair exists, the salesman list is not empty,
        /// every ID belongs to an active user of the caller's company, and the date parses. Valid
        /// rows are updated one at a time, so earlier rows stay updated when later rows fail.
        /// </summary>
        public JsonResult<List<ExcelVerifyErrorInfo>> ImportSalesman(DataTable dataSalesmansSource)
        {
            JsonResult<List<ExcelVerifyErrorInfo>> json = new JsonResult<List<ExcelVerifyErrorInfo>>();

            // Accounts and company users are loaded once before the loop; the SKU existence checks
            // below go to the items repository for each row.
            var accounts = jalvaviaAccountsRepository.Query(t => t.IsValid.Equals("1"));
            var systemUsers = systemUserRepository.Query(t => t.IsValid == "1" && t.CompanyID == this.TokenResponse.CompanyID).Select(t => t.UserID).ToList();
            List<ExcelVerifyErrorInfo> errorlist = new List<ExcelVerifyErrorInfo>();
            // Zero-based row counter used in error messages; it is incremented on every path,
            // including the skipped blank row, so numbers track the row's position in the table.
            int item = 0;
            foreach (DataRow dr in dataSalesmansSource.Rows)
            {
                string sellerId = dr["SellerID"].ToString().Trim();
                string sku = dr["SKU"].ToString().Trim();
                string salesman = dr["Salesman"].ToString().Trim();
                string salesmanUpdateDate = dr["SalesmanUpdateDate"].ToString();
                DateTime salesmanUpdateDateTime = new DateTime();
                // A row with SellerID, SKU and Salesman all blank is skipped silently and reports
                // no error.
                if (sellerId == "" && sku == "" && salesman == "")
                {
                    item++;
                }
                else if (string.IsNullOrEmpty(sellerId) || !accounts.Any(t => t.SellerID == sellerId))
                {
                    errorlist.Add(new ExcelVerifyErrorInfo(item, "", "第" + item.ToString() + "行SellerID列中数据无效,未检测到店铺数据"));
                    item++;
                    continue;
                }
                else if (string.IsNullOrEmpty(sku) || !jalvaviaItemsRepository.IsExist(t => t.Sku == sku))
                {
                    errorlist.Add(new ExcelVerifyErrorInfo(item, "", "第" + item.ToString() + "行SKU列中数据无效"));
                    item++;
                    continue;
                }
                else if (!jalvaviaItemsRepository.IsExist(t => t.SellerID == sellerId && t.Sku == sku))
                {
                    errorlist.Add(new ExcelVerifyErrorInfo(item, "", "第" + item.ToString() + "行根据SellerID和SKU列未查找到记录"));
                    item++;
                    continue;
                }
                else if (string.IsNullOrEmpty(salesman))
                {
                    errorlist.Add(new ExcelVerifyErrorInfo(item, "", "第" + item.ToString() + "行Salesman列为空"));
                    item++;
                    continue;
                }
                else
                {
                    // Splitting with RemoveEmptyEntries means "u1,,u2" stores as "u1,u2"; a value
                    // such as "," leaves no IDs and is reported as empty.
                    var lis_Salesman = salesman.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries)?.ToArray();
                    if (lis_Salesman.Length == 0)
                    {
                        errorlist.Add(new ExcelVerifyErrorInfo(item, "", "第" + item.ToString() + "行Salesman列为空"));
                        item++;
                        continue;
                    }

                    // Lists every ID not found among the company's active users, so one message
                    // names all bad IDs in the row, joined with "、".
                    var ds = lis_Salesman.Where(t => !systemUsers.Contains(t));
                    if (ds.Count() > 0)
                    {
                        errorlist.Add(new ExcelVerifyErrorInfo(item, "", "第" + item.ToString() + "行Salesman列中UserID:" + string.Join("、", ds.ToArray()) + "无效"));
                        item++;
                        continue;
                    }

                    // A blank date is allowed and leaves salesmanUpdateDateTime at
                    // default(DateTime), which is what UpdateSalesMan receives in that case.
                    if (!string.IsNullOrEmpty(salesmanUpdateDate) && !DateTime.TryParse(salesmanUpdateDate, out salesmanUpdateDateTime))
                    {
                        errorlist.Add(new ExcelVerifyErrorInfo(item, "", "第" + item.ToString() + "行SalesmanUpdateDate列中日期不正确"));
                        item++;
                        continue;
                    }


                    try
                    {
                        var salesmanValue = string.Join(",", lis_Salesman.ToArray());
                        // The cleaned IDs are re-joined with commas, so stray empty entries from
                        // the sheet are not stored.
                        jalvaviaItemsRepository.UpdateSalesMan(sellerId, sku, salesmanUpdateDateTime, salesmanValue);

                    }
                    catch (Exception ex1)
                    {
                        // A failing update is recorded against its row, and the import moves on to
                        // the next row.
                        errorlist.Add(new ExcelVerifyErrorInfo(item, "", "第" + item.ToString() + "更新发生错误,错误明细:" + ex1.Message));
                        item++;
                        continue;
                    }

                    item++;
                }
            }


            if (errorlist.Count == 0)
            {
                return JsonResult<List<ExcelVerifyErrorInfo>>.Success(null, "");

            }
            else
            {
                // Any error fails the whole result with code 500 and the error list, even though
                // valid rows have already been written.
                return JsonResult<List<ExcelVerifyErrorInfo>>.Fail(errorlist, 500, "");
            }
        }


        /// <summary>
        /// Checks, in order, that the record exists, the price is not negative (zero is allowed),
        /// the seller has a valid account, and the account's marketplace is US. Only then does it
        /// call the remote price endpoint. The local Amount changes only if that call does not
        /// throw.
        /// </summary>
        public async Task<JsonResult<bool>> UpdateJalvaviaItemsPrice(int id, decimal price)
        {
            var items = jalvaviaItemsRepository.QueryByID(id);
            if (items == null)
            {
                return JsonResult<bool>.Fail(false, 500, "无效的Id");
            }
            if (price < 0)
            {
                return JsonResult<bool>.Fail(false, 500, "修改的价格不能小于零");
            }

            var jalvaviaAccount = jalvaviaAccountsRepository.QuerySingle(t => t.SellerID == items.SellerID && t.IsValid == "1");
            if (jalvaviaAccount == null)
            {
                return JsonResult<bool>.Fail(false, 500, "未查询到店铺" + items.SellerID + "授权信息,无法修改价格");
            }

            if (!jalvaviaAccount.MarketplaceName.ToUpper().Equals("US"))
            {
                return JsonResult<bool>.Fail(false, 500, "仅支持US站点改价");

            }

            //调用沃尔玛调价接口///////
            try
            {
                var clientId = jalvaviaAccount.ClientId;
                // The stored client secret is kept encrypted and is decrypted here with AES-256
                // before the SDK client is built.
                var clientSecret = AesUtil.Aes256Decrypt(jalvaviaAccount.ClientSecret, "<AUTHORIZATION_KEY>");
                var access_token = jalvaviaAccount.AccessToken;

                var client = new ApiClient(new global::Jalvavia.Sdk.Primitive.BaseConfig(clientId, clientSecret));

                //如果AccessToken过期
                if (jalvaviaAccount.AccessTokenExpiresTime < DateTime.Now)
                {
                    var endpt_tokensVisibility = new global::Jalvavia.Sdk.Marketplace.V3.Api.AuthenticationEndpoint(client);
                    var access_info = await endpt_tokensVisibility.GetAccessToken();
                    access_token = access_info.AccessToken;
                    jalvaviaAccount.AccessToken = access_token;
                    jalvaviaAccount.AccessTokenExpiresTime = access_info.ExpiresDateTime;
                    jalvaviaAccountsRepository.Update(jalvaviaAccount);
                }

                var endpt = new global::Jalvavia.Sdk.Marketplace.V3.Api.PricesEndpoint(client);
                // Sends one BASE price for the item's SKU, in the currency stored on the local
                // record.
                var filter = new global::Jalvavia.Sdk.Marketplace.V3.Api.Request.PricesFilter
                {
                    AccessToken = access_token,
                    ItemsPrice = new global::Jalvavia.Sdk.Marketplace.V3.Api.Request.JalvaviaItemsPrice
                    {
                        Sku = items.Sku,
                        PricingList = new List<global::Jalvavia.Sdk.Marketplace.V3.Api.Request.Pricing>()
                        {
                            new global::Jalvavia.Sdk.Marketplace.V3.Api.Request.Pricing
                            {
                                currentPriceType = "BASE",
                                currentPrice = new global::Jalvavia.Sdk.Marketplace.V3.Api.Request.CurrentPrice
                                {
                                    amount = price,
                                    currency = items.Currency
                                }
                            }
                    }

                    }
                };

                await endpt.UpdatePrice(filter);

            }
            catch (Exception e)
            {
                // Every exception from decrypting, refreshing the token or calling the endpoint
                // collapses into this one message, and the local price is left unchanged.
                return JsonResult<bool>.Fail(false, 500, "调用沃尔玛调价接口失败，稍后再试");

            }
            // The old amount is captured before it is overwritten so the log can show both values.
            var originalAmount = items.Amount;
            items.Amount = price;
            jalvaviaItemsRepository.Update(items);

            var messageLog = $"沃尔玛店铺:{items.SellerID},SKU:{items.Sku},UPC:{items.Upc},原价格:{originalAmount},调整后价格:{price}";

            systemLogRepository.SaveLog(this.TokenResponse.UserID, System.Web.HttpContext.Current.Request.UserHostAddress, messageLog, "3019", "Jalvavia Items");




            // The success result carries false as its data, so callers should read the success
            // flag rather than the data.
            return JsonResult<bool>.Success(false, "");
        }


        /// <summary>
        /// Replaces a listing's salesman list. Each ID must be an active user of the given
        /// companyId, which comes from the argument, not the token. A null or empty list clears the
        /// assignment, and IDs ["a","b"] store as "a,b".
        /// </summary>
        public JsonResult<bool> UpdateJalvaviaSalesman(int id, int companyId, List<string> userIds)
        {
            var items = jalvaviaItemsRepository.QueryByID(id);
            if (items == null)
            {
                return JsonResult<bool>.Fail(false, 500, "无效的产品Id");
            }

            var systemUsers = systemUserRepository.Query(t => t.IsValid == "1" && t.CompanyID == companyId);

            if (userIds != null && userIds.Count > 0)
            {
                var userIdList = systemUsers.Select(t => t.UserID).ToList();
                if (userIds.Any(t => !userIdList.Contains(t)))
                {
                    return JsonResult<bool>.Fail(false, 500, "传入了非此公司的业务员");
                }
            }

            if (userIds != null && userIds.Count > 0)
            {
                items.Salesman = string.Join(",", userIds.ToArray()); ;
            }
            else
            {
                items.Salesman = string.Empty;
            }
            // The update date is stamped even when the list is cleared; this path writes no system
            // log entry.
            items.SalesmanUpdateDate = DateTime.Now;
            jalvaviaItemsRepository.Update(items);

            return JsonResult<bool>.Success(false, "");
        }

        /// <summary>
        /// Checks the record, rejects negative counts, and allows changes only when the ship node
        /// type is SellerFulfilled in any letter case. It also requires a valid US account before
        /// writing the new count and logging the old and new values.
        /// </summary>
        public async Task<JsonResult<bool>> UpdateJalvaviaItemsInventory(int id, int inventoryCount)
        {
            var items = jalvaviaItemsRepository.QueryByID(id);
            if (items == null)
            {
                return JsonResult<bool>.Fail(false, 500, "无效的Id");
            }
            if (inventoryCount < 0)
            {
                return JsonResult<bool>.Fail(false, 500, "修改的库存不能小于零");
            }
            if (!items.ShipNode_Type.ToLower().Equals("sellerfulfilled"))
            {
                return JsonResult<bool>.Fail(false, 500, "运输方式为卖家发货方可修改库存");

            }



            var jalvaviaAccount = jalvaviaAccountsRepository.QuerySingle(t => t.SellerID == items.SellerID && t.IsValid == "1");
            if (jalvaviaAccount == null)
            {
                return JsonResult<bool>.Fail(false, 500, "未查询到店铺" + items.SellerID + "授权信息,无法调整库存");
            }

            if (!jalvaviaAccount.MarketplaceName.ToUpper().Equals("US"))
            {
                return JsonResult<bool>.Fail(false, 500, "仅支持US站点修改库存");

            }

            // The previous count is kept for the log message before the record is overwritten.
            var originalInventoryCount = items.InventoryCount;
            items.InventoryCount = inventoryCount;
            jalvaviaItemsRepository.Update(items);

            var messageLog = $"沃尔玛店铺:{items.SellerID},SKU:{items.Sku},UPC:{items.Upc},原库存:{originalInventoryCount},调整后库存:{inventoryCount}";

            systemLogRepository.SaveLog(this.TokenResponse.UserID, System.Web.HttpContext.Current.Request.UserHostAddress, messageLog, "3019", "Jalvavia Items");




            return JsonResult<bool>.Success(false, "");
        }



        /// <summary>
        /// Maps a published status to its label after upper-casing and trimming, so " published "
        /// gives "已发布"; any other value falls to "未知状态".
        /// </summary>
        private string GetStatusText(string status)
        {
            switch (status.ToUpper().Trim())
            {
                case "PUBLISHED":
                    return "已发布";

                case "READY_TO_PUBLISH":
                    return "准备发布";

                case "IN_PROGRESS":
                    return "进行中";

                case "UNPUBLISHED":
                    return "未发布";

                case "STAGE":
                    return "已上架";

                case "SYSTEM_PROBLEM":
                    return "系统问题";

                default:
                    return "未知状态";
            }
        }
    }

}
