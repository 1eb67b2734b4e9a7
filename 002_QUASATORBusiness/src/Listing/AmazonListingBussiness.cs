/*
 * Serves the Amazon listing screens of a multi-tenant seller back office. It builds and runs SQL
 * against the database named by tokenResponse.DBconnstr, calls the Amazon Selling Partner API
 * through each account's SPAuthAccount.Service, and writes the results back to Amazon_Listing and
 * related tables. The list and export queries assemble T-SQL text in C#, collect filters in
 * @SqlCondition, build the statement in @ExecSql and run it with exec, so user text is quoted for
 * two levels and temp tables live only inside that exec. Price changes flow from BathUpdatePrice
 * into Amazon_ChangePriceTask rows, then through UploadAmazonPriceOrQTY and RequestFeed to an
 * Amazon feed, after which the rows are marked Submitted with the feed ID. The catalog, fee and
 * pricing calls sleep after each request for a time derived from the x-amzn-RateLimit-Limit
 * header, and many methods report failure through AjaxResult, an empty response or null rather
 * than by throwing.
 */
using LumenWorks.Framework.IO.Csv;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model.Listing.Request;
using QUASATOR.Model;
using SqlSugar;
using QUASATOR.Model.Response;
using System.Data.SqlTypes;
using LogHelper = QUASATOR.Business.LogHelper;
using DefaultFunction = QUASATOR.Common.DefaultFunction;
using StringHelper = QUASATOR.Common.StringHelper;

namespace QUASATOR.Business.Listing
{
    /// <summary>
    /// Besides the ASIN pattern, the only state read is tokenResponse, which supplies the
    /// connection string, UserID, CompanyID and IsRegister. All queries except GetCompanyUserList
    /// and the two manual report request methods go through tokenResponse.DBconnstr passed through
    /// ToDBConneactionDESDecrype, so the constructor chosen decides which database they reach.
    /// </summary>
    public class AmazonListingBussiness : BaseBussiness
    {
        /// <summary>
        /// Pattern for an ASIN-like key: an uppercase B followed by 8 to 10 uppercase letters or
        /// digits, 9 to 11 characters in all. GetAmazonListingList tests each key after ToUpper, so
        /// the lowercased keyword "b07abc1234" passes, while "x07abc1234" or a 12-character key is
        /// dropped from the ASIN list.
        /// </summary>
        public Regex ASINRegx = new Regex("^B[A-Z0-9]{8,10}$");

        /// <summary>
        /// Parameterless form: it points tokenResponse.DBconnstr at MainDBConn, so every method
        /// below that reads DBconnstr queries the main database.
        /// </summary>
        public AmazonListingBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }

        /// <summary>
        /// Token form: the given TokenResponse supplies the connection string, UserID, CompanyID
        /// and IsRegister that the methods below read, so it must be filled before any call.
        /// </summary>
        public AmazonListingBussiness(Model.Response.TokenResponse token)
        {
            this.tokenResponse = token;
        }

        public DataListResponse<Model.Listing.Response.AmazonListingResponse> GetAmazonListingList(IDictionary<string, object> transferParams, List<String> ColumnSettingKey = null)
        {
            BaseBLL<Model.Listing.Response.AmazonListingResponse> db = new BaseBLL<Model.Listing.Response.AmazonListingResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            // Stays empty: every value in this query is written into the SQL text itself, which is
            // why user text passes through EscapeNestedSqlValue before it is spliced in.
            List<SugarParameter> parazs = new List<SugarParameter>();

            DataListResponse<Model.Listing.Response.AmazonListingResponse> result = new DataListResponse<Model.Listing.Response.AmazonListingResponse>();
            // Sales summary per seller, purchase date and SKU: the six FBA/FBM normal, pending and
            // refunded quantities are summed into TotalCount. The window starts exactly seven days
            // before the current time, so the earliest day is only partly covered. Quotes are
            // doubled (''{0}'') because this text is later placed inside set @ExecSql='...'.
            // SellerID is inserted as given between those quotes.
            string SelectSQLSKU = string.Format(@"select SellerID,PurchaseDate,SellerSKU,SUM(FBANormalStatusSaleQty+FBMNormalStatusSaleQty+FBAPendingSaleQty+FBMPendingSaleQty+FBARefundedSaleQty +FBMRefundedSaleQty) TotalCount  into #tempSKUSales
from OrderStatisticData with(nolock) where PurchaseDate>=DATEADD(DAY,-7,GETDATE())
and SellerID  in (''{0}'')

", transferParams["SellerID"].ToString());
            //关键字
            if (transferParams["KeyWords"].ToString() != "")
            {
                // Keyword normalisation shared by both filter passes: the text is lowercased,
                // full-width commas become ASCII commas, and each single quote becomes four. T-SQL
                // reads the fourfold quote twice, once in the set statement and once in exec, so a
                // keyword ab'c is finally compared as ab'c. Example: "B01，B02" becomes "b01,b02".
                var KeyWords = EscapeNestedSqlValue(transferParams["KeyWords"].ToString().ToLower().Replace("，", ","));
                var keys = UIHelper.strToListStr(KeyWords.Trim());
                switch (transferParams["SearchMode"].ToString())
                {
                    // Narrows the sales summary to the searched ASINs. A single key is compared
                    // directly. With several keys, only those matching ASINRegx are kept, and if
                    // none match no ASIN clause is added, so #tempSKUSales then holds the seller's
                    // whole 7-day sales. This pass only trims the summary; the listing rows
                    // themselves are filtered later through @SqlCondition.
                    case "Asin1":
                        {
                            if (keys.Count > 0)
                            {
                                if (keys.Count == 1)
                                {
                                    SelectSQLSKU += " and ASIN=''" + keys[0] + "''";
                                }
                                else
                                {
                                    // Where is lazy, so Count() and string.Join each run the regex
                                    // over keys again; both passes see the same filtered keys.
                                    var res = keys.Where(s => ASINRegx.IsMatch(s.ToUpper()));
                                    if (res != null && res.Count() > 0)
                                    {
                                        SelectSQLSKU += " and ASIN in(''" + string.Join("'',''", res) + "'')";
                                    }
                                }
                            }
                        }
                        break;
                    // Compares against the whole escaped keyword string rather than keys[0]. A
                    // keyword holding several comma-separated SKUs therefore matches only a SKU
                    // spelled exactly like that joined text.
                    case "SellerSKU":
                        {
                            if (keys.Count > 0)
                            {
                                SelectSQLSKU += " and SellerSKU = ''" + KeyWords + "''";
                            }
                        }
                        break;
                }
            }
            // Grouping makes seller, day and SKU unique in #tempSKUSales. Each SalesNDay subquery
            // below depends on that: a scalar subquery that found two rows would make the whole
            // exec fail.
            SelectSQLSKU += " group by SellerID,PurchaseDate,SellerSKU;";
            // Page query template: {0} takes the TOP text and {1} the column list (" * ", "ID" or
            // "count(*)"). The derived table f adds to each listing the review Img, the FnSKU from
            // FBA inventory, the DeptCode of one mapped product (top 1, unordered), its newest
            // remark and its daily sales. Sales1Day is today, Sales2Day yesterday, and so on to
            // Sales7Day six days back; a day with no sales gives NULL, not 0. SKU joins use
            // Chinese_PRC_CS_AS, so "ab-1" does not match "AB-1".
            string SqlFromTable = @"select {0} {1} from (select aa.*,bb.Img,
(select top 1 DeptCode from ListingSkuRelational bb inner join BizProductItem cc on bb.ProductCode=cc.ProductCode where aa.SellerID=bb.SellerID  and bb.SKU collate Chinese_PRC_CS_AS=aa.SellerSKU and bb.Site=''amazon'') DeptCode, 
(select top 1 Remark from Amazon_Listing_Remark n where n.ListingID=aa.id order by n.id desc) NewRemark
,cc.FnSKU,
(select TotalCount from #tempSKUSales tss where tss.SellerID=aa.SellerID and tss.SellerSKU collate Chinese_PRC_CS_AS=aa.SellerSKU and tss.PurchaseDate=CONVERT(date,GETDATE())) Sales1Day,
(select TotalCount from #tempSKUSales tss where tss.SellerID=aa.SellerID and tss.SellerSKU collate Chinese_PRC_CS_AS=aa.SellerSKU and tss.PurchaseDate=CONVERT(date,GETDATE()-1)) Sales2Day,
(select TotalCount from #tempSKUSales tss where tss.SellerID=aa.SellerID and tss.SellerSKU collate Chinese_PRC_CS_AS=aa.SellerSKU and tss.PurchaseDate=CONVERT(date,GETDATE()-2)) Sales3Day,
(select TotalCount from #tempSKUSales tss where tss.SellerID=aa.SellerID and tss.SellerSKU collate Chinese_PRC_CS_AS=aa.SellerSKU and tss.PurchaseDate=CONVERT(date,GETDATE()-3)) Sales4Day,
(select TotalCount from #tempSKUSales tss where tss.SellerID=aa.SellerID and tss.SellerSKU collate Chinese_PRC_CS_AS=aa.SellerSKU and tss.PurchaseDate=CONVERT(date,GETDATE()-4)) Sales5Day,
(select TotalCount from #tempSKUSales tss where tss.SellerID=aa.SellerID and tss.SellerSKU collate Chinese_PRC_CS_AS=aa.SellerSKU and tss.PurchaseDate=CONVERT(date,GETDATE()-5)) Sales6Day,
(select TotalCount from #tempSKUSales tss where tss.SellerID=aa.SellerID and tss.SellerSKU collate Chinese_PRC_CS_AS=aa.SellerSKU and tss.PurchaseDate=CONVERT(date,GETDATE()-6)) Sales7Day
";
            //曝光量
            if (ColumnSettingKey != null && ColumnSettingKey.Contains("Sessions"))//曝光量
            {
                // Sums Sessions from the business report for the listing's ASIN over report dates
                // from ten days ago up to, but not including, three days ago. That is a seven-day
                // window ending three days back. The subquery is added only when the column
                // settings include Sessions.
                SqlFromTable += ",(select SUM(dd.Sessions) from Amazon_BusinessReport dd where dd.SellerID=aa.SellerID and dd.ASIN=aa.Asin1 and dd.ReportDate>=dateadd(DAY,-10,GETDATE())  and dd.ReportDate<dateadd(DAY,-3,GETDATE())) Sessions";
            }
            // The joins attach each listing's review summary and FBA inventory row. "where 1=1"
            // lets every later condition begin with " and", including the fragments stored in
            // @SqlCondition.
            SqlFromTable += @"
from amazon_listing aa
left join Amazon_ReviewSummary bb on aa.SellerID=bb.SellerID and aa.Asin1=bb.ASIN
left join Amazon_FBA_Inventory cc on aa.SellerID=cc.SellerID and aa.SellerSku=cc.sku and aa.Asin1=cc.asin
) f where 1=1 ";

            // Column lists for the {1} slot: the page reads every column of f, and the count query
            // reads count(*).
            string SqlSelect = " * ";
            string SqlSelectCount = "count(*)";
            // DataSort is written into ORDER BY as given, so it must be a valid sort expression
            // over f's columns. The same ORDER BY also orders the ID subquery used for later
            // pages.
            string OrderByColumn = " order by " + transferParams["DataSort"].ToString().Trim();

            //商品编号关键词sql
            StringBuilder ProductCodeSql = new StringBuilder();
            // Product-code filter template. {0} receives "=''code''" or "like ''%code%''". A
            // listing matches when a mapping row links its SellerSKU (case-sensitive) to a
            // matching ProductCode. It also matches when it has no mapping at all and its
            // SellerSKU is itself a matching BizProductItem code whose IsValid is '1', with NULL
            // counted as '1'. The template refers to f.ID, so it only works inside queries built
            // on SqlFromTable.
            ProductCodeSql.Append(@"and  (
    exists(
    select 1 from Amazon_Listing  a inner join ListingSkuRelational b on a.SellerID=b.SellerID  
    and b.SKU collate Chinese_PRC_CS_AS=a.SellerSKU 
    and b.Site=''amazon''
    and b.ProductCode {0}
    where a.ID=f.ID
    )
    or exists(
    select 1 from Amazon_Listing  a left join ListingSkuRelational b on a.SellerID=b.SellerID 
    and b.SKU collate Chinese_PRC_CS_AS=a.SellerSKU 
    and b.Site=''amazon''
    inner join BizProductItem c on a.SellerSKU collate Chinese_PRC_CS_AS=b.ProductCode and ISNULL(c.IsValid,''1'')=''1''
    where  b.ID is null and c.ProductCode {0}
    and a.ID=f.ID
    )
    )");

            StringBuilder SqlBuilder = new StringBuilder();
            // Script header. set nocount on keeps row-count messages out of the reply. Both
            // variables start as empty strings because concatenating onto a NULL varchar would
            // give NULL. @SqlCondition is later appended to the page query, the previous-page ID
            // subquery and the count query, so all three see the same filter.
            SqlBuilder.Append("set nocount on\n"
                                           + "declare @ExecSql varchar(max)\n"
                                           + "declare @SqlCondition varchar(max)\n"
                                           + "set @ExecSql = ''  --初始化\n"
                                           + "set @SqlCondition = ''  --初始化\n"
                                                    );
            if (transferParams["DataSort"] != null && transferParams["DataSort"].ToString().Trim() != "")
            {
                OrderByColumn = " order by " + transferParams["DataSort"].ToString().Trim();
            }

            // The seller restriction comes first and is always present. Like every fragment added
            // to @SqlCondition, it is a T-SQL string literal, so single quotes inside it appear
            // doubled.
            SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and SellerID  in (''" + transferParams["SellerID"].ToString() + "'')'\n");
            //关键字
            if (transferParams["KeyWords"].ToString() != "")
            {
                string KeyWords = EscapeNestedSqlValue(transferParams["KeyWords"].ToString().ToLower().Replace("，", ","));
                // This second pass over SearchMode builds the real listing filter. A SearchMode
                // value not handled here adds no keyword condition.
                switch (transferParams["SearchMode"].ToString())
                {
                    case "Asin1":
                        // Strips commas at either end so no empty first or last element can
                        // appear: ",,b01,b02," becomes "b01,b02".
                        KeyWords = Regex.Replace(KeyWords, @"(^(,)*|(,)*$)", "");
                        if (KeyWords.Contains(","))
                        {
                            // With several ASINs the first element is written untrimmed, while
                            // later ones are trimmed and blanks are skipped. So "b01, ,b02" yields
                            // Asin1 in ('b01','b02').
                            string[] arr = KeyWords.Split(',');
                            SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and Asin1 in (''" + arr[0] + "''");
                            for (int i = 1; i < arr.Length; i++)
                            {
                                var temp = arr[i].Trim();
                                if (string.IsNullOrEmpty(temp.Trim())) { continue; }
                                SqlBuilder.Append(",''" + temp + "''");
                            }
                            SqlBuilder.Append(")'");
                        }
                        else
                        {
                            // A single value gives an equality test on Asin1 using the lowercased
                            // keyword.
                            SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and Asin1=''" + KeyWords + "'''\n");
                        }
                        break;

                    // Same parsing as Asin1, applied to the parent ASIN column PASIN.
                    case "PASIN":
                        KeyWords = Regex.Replace(KeyWords, @"(^(,)*|(,)*$)", "");
                        if (KeyWords.Contains(","))
                        {
                            string[] arr1 = KeyWords.Split(',');
                            SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and PASIN in (''" + arr1[0] + "''");
                            for (int i = 1; i < arr1.Length; i++)
                            {
                                var temp = arr1[i].Trim();
                                if (string.IsNullOrEmpty(temp.Trim())) { continue; }
                                SqlBuilder.Append(",''" + temp + "''");
                            }
                            SqlBuilder.Append(")'");
                        }
                        else
                        {
                            SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and PASIN=''" + KeyWords + "'''\n");
                        }
                        break;

                    // Several SKUs are matched exactly against LOWER(SellerSKU); only a single SKU
                    // gets the %...% substring search. "abc" finds "X-ABC-2", but "abc,def" finds
                    // only SKUs equal to abc or def.
                    case "SellerSKUFuzzy":
                        KeyWords = Regex.Replace(KeyWords, @"(^(,)*|(,)*$)", "");
                        if (KeyWords.Contains(","))
                        {
                            string[] arr2 = KeyWords.Split(',');
                            SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and LOWER(SellerSKU) in (''" + arr2[0] + "''");
                            for (int i = 1; i < arr2.Length; i++)
                            {
                                var temp = arr2[i].Trim();
                                if (string.IsNullOrEmpty(temp.Trim())) { continue; }
                                SqlBuilder.Append(",''" + temp + "''");
                            }
                            SqlBuilder.Append(")'");
                        }
                        else
                        {
                            SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and LOWER(SellerSKU) like ''%" + KeyWords + "%'''\n");
                        }
                        break;

                    // Exact match on LOWER(SellerSKU), so the case of the stored SKU does not
                    // matter. The keyword is taken whole, commas included.
                    case "SellerSKU":
                        SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and LOWER(SellerSKU) = ''" + KeyWords + "'''\n");
                        break;

                    // Uses the original keyword in a LIKE search, escaped but not lowercased. %, _
                    // and [ typed by the user keep their LIKE meaning, so "a_b" also matches
                    // "axb".
                    case "ItemName":
                        SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and ItemName like ''%" + EscapeNestedSqlValue(transferParams["KeyWords"].ToString()) + "%'''\n");
                        break;

                    // Same substring search on the Lister column, which holds user IDs wrapped in
                    // commas.
                    case "Lister":
                        SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and Lister like ''%" + EscapeNestedSqlValue(transferParams["KeyWords"].ToString()) + "%'''\n");
                        break;

                    // Exact product code: the escaped keyword fills ProductCodeSql's {0} as
                    // =''code'', and the whole template becomes one literal appended to
                    // @SqlCondition.
                    case "ProductCode":
                        SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' " + string.Format(ProductCodeSql.ToString(), "=''" + EscapeNestedSqlValue(transferParams["KeyWords"].ToString()) + "''") + " '\n");
                        break;

                    // Substring product-code search: like ''%code%'' is placed in both exists
                    // branches of ProductCodeSql.
                    case "ProductCodeFuzzy":
                        SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' " + string.Format(ProductCodeSql.ToString(), "like ''%" + EscapeNestedSqlValue(transferParams["KeyWords"].ToString()) + "%''") + " '\n");
                        break;
                }
            }

            //查询日期
            if (transferParams["Period"].ToString() != "")
            {
                // Only 7, 14, 30 and 60 add a window: OpenDate from that many days before now up
                // to now. Any other non-empty Period adds nothing. These windows also exclude
                // OpenDate values later than now.
                switch (transferParams["Period"].ToString())
                {
                    case "7":
                        SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and OpenDate >=dateadd(d,-7,getdate()) and OpenDate<=getdate()'\n");
                        break;

                    case "14":
                        SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and OpenDate >=dateadd(d,-14,getdate()) and OpenDate<=getdate()'\n");
                        break;

                    case "30":
                        SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and OpenDate >=dateadd(d,-30,getdate()) and OpenDate<=getdate()'\n");
                        break;

                    case "60":
                        SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and OpenDate >=dateadd(d,-60,getdate()) and OpenDate<=getdate()'\n");
                        break;
                }
            }

            //“只显示我的产品”条件
            if (transferParams["IsAmzProductLister"].ToString().Trim() == "1" && !(bool)transferParams["IsRegister"] && !(bool)transferParams["IsAllProduct"])
            {
                // "Only my products" applies when IsAmzProductLister is "1" and neither IsRegister
                // nor IsAllProduct is true. Lister holds user IDs wrapped in commas (see
                // UpdateBatchLister), so CHARINDEX(',id,', Lister) matches whole IDs: user 12
                // matches ",3,12," but not ",312,". A missing RoleName counts as empty and falls
                // to the last branch.
                var roleName = transferParams.ContainsKey("RoleName") ? transferParams["RoleName"].ToString() : "";
                // Role "all" sees listings where the user is a lister or where DeptCode equals the
                // user ID. "salesman" uses only the lister test and "developer" only the DeptCode
                // test.
                if (roleName == "all")
                {
                    //超管
                    SqlBuilder.Append(string.Format("set @SqlCondition = @SqlCondition + ' and ( (select CHARINDEX ('',{0},'',Lister) )  >0  or DeptCode=''{0}'')'\n", transferParams["UserID"].ToString()));
                }
                else if (roleName == "salesman")
                {
                    //业务员
                    SqlBuilder.Append(string.Format("set @SqlCondition = @SqlCondition + ' and ( (select CHARINDEX ('',{0},'',Lister) )  >0  )'\n", transferParams["UserID"].ToString()));
                }
                else if (roleName == "developer")
                {
                    //开发员
                    SqlBuilder.Append(string.Format("set @SqlCondition = @SqlCondition + ' and ( DeptCode=''{0}'')'\n", transferParams["UserID"].ToString()));
                }
                else
                {
                    // Any other role name, or none, gets the lister-only test, the same as
                    // salesman.
                    SqlBuilder.Append(string.Format("set @SqlCondition = @SqlCondition + ' and ( (select CHARINDEX ('',{0},'',Lister) )  >0  )'\n", transferParams["UserID"].ToString()));
                }
            }
            if (transferParams["FulfillmentChannel"].ToString() != "")
            {
                // Prefix match: FulfillmentChannel must start with the given text, so a short
                // value such as "A" matches every channel beginning with A.
                SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and FulfillmentChannel like''" + EscapeNestedSqlValue(transferParams["FulfillmentChannel"].ToString()) + "%'''\n");
            }
            if (transferParams["Status"].ToString() != "")
            {
                // An explicit Status is matched exactly. With none, every status except deleted is
                // shown, so deleted rows appear only when asked for by name.
                SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and Status=''" + EscapeNestedSqlValue(transferParams["Status"].ToString()) + "'''\n");
            }
            else
            {
                SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and Status<>''deleted'''\n");
            }

            //未关联货源
            if ((bool)transferParams["IsNotRelational"])
            {
                // Keeps listings with no mapping row to a BizProductItem whose IsValid is '1'.
                // This test uses Chinese_PRC_CI_AS, so a mapping whose SKU differs only in case
                // counts as a link here. The DeptCode and product-code lookups above use the
                // case-sensitive collation instead.
                SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and not exists(select 1 from ListingSkuRelational lsr inner join BizProductItem biz on biz.ProductCode=lsr.ProductCode and biz.IsValid=''1'' where lsr.SellerID=f.SellerID and f.SellerSKU collate Chinese_PRC_CI_AS=lsr.SKU and lsr.Site=''amazon'') '\n");
            }

            // SalesMan is optional. The value NotSetSalesMan selects listings whose Lister is NULL
            // or empty; any other value is a substring search on Lister.
            if (transferParams.ContainsKey("SalesMan") && transferParams["SalesMan"].ToString().Trim() != "")
            {
                if (transferParams["SalesMan"].ToString().Trim() != "NotSetSalesMan")
                {
                    SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and (Lister like  ''%" + EscapeNestedSqlValue(transferParams["SalesMan"].ToString()) + "%'' )'\n");
                }
                else
                {
                    SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and isnull(Lister,'''')='''''\n");
                }
            }
            if (transferParams.ContainsKey("Department") && transferParams["Department"].ToString().Trim() != "")
            {
                // DeptCode is the value the derived table f took from a mapped product, so
                // unmapped listings never match a Department filter.
                SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and DeptCode = ''" + EscapeNestedSqlValue(transferParams["Department"].ToString()) + "'''\n");
            }
            if (transferParams.ContainsKey("OpenDateFrom") && transferParams["OpenDateFrom"].ToString().Trim() != "")
            {
                // DateTime.Parse reads OpenDateFrom with the thread's culture and throws on
                // unreadable text. This runs before the try, so the exception reaches the caller.
                // The lower bound is midnight of that day.
                SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and OpenDate >=''" + DateTime.Parse(transferParams["OpenDateFrom"].ToString()).ToString("yyyy-MM-dd") + "'''\n");
            }
            if (transferParams.ContainsKey("OpenDateTo") && transferParams["OpenDateTo"].ToString().Trim() != "")
            {
                // Appending 23:59:59 makes the end day inclusive, so a listing opened late that
                // evening still matches. Parsing works as for OpenDateFrom.
                SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and OpenDate <=''" + DateTime.Parse(transferParams["OpenDateTo"].ToString()).ToString("yyyy-MM-dd") + " 23:59:59'''\n");
            }
            if (transferParams.ContainsKey("Flagged") && transferParams["Flagged"].ToString().Trim() != "")
            {
                // Flagged is a comma list of flag codes, and ISNULL maps unflagged rows to -1.
                // When -1 is requested, rows whose flag code has no row in Flag are included too.
                // Example: "3,-1" gives ISNULL(Flagged,-1) in (3,-1) or no matching Flag row. The
                // codes pass through strToListInt, so only its integer list reaches the SQL.
                if (transferParams["Flagged"].ToString().TrimEnd(',').Contains("-1"))
                {
                    SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and (ISNULL(Flagged,-1) in (" + string.Join(",", UIHelper.strToListInt(transferParams["Flagged"].ToString())) + ") or not exists (select * from Flag a1 where a1.FlagCode=ISNULL(Flagged,-1)) )'\n");
                }
                else
                {
                    SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and  ISNULL(Flagged,-1) in (" + string.Join(",", UIHelper.strToListInt(transferParams["Flagged"].ToString())) + ") '\n");
                }
            }
            if (transferParams.ContainsKey("Site") && transferParams["Site"].ToString().Trim() != "")
            {
                // Site filters by the marketplace of the listing's seller account, through an
                // exists test on amazon_account.
                SqlBuilder.Append(string.Format("set @SqlCondition = @SqlCondition + ' and exists(select * from amazon_account a1 where a1.SellerID=f.SellerID and a1.MarketPlaceName=''{0}'')'\n", EscapeNestedSqlValue(transferParams["Site"].ToString())));
            }

            // The sales summary is built inside the same exec as the page and count queries. A
            // temp table created in dynamic SQL is dropped when that exec finishes, so run
            // separately, #tempSKUSales would already be gone.
            SqlBuilder.Append("set @ExecSql='" + SelectSQLSKU + "'\n");
            // {0} becomes "top" followed by str(PageSize), which is evaluated while @ExecSql is
            // assembled, so PageSize must be numeric text. str returns the number as right-aligned
            // text, which TOP accepts.
            SqlBuilder.Append("set @ExecSql =@ExecSql+ '" + string.Format(SqlFromTable, "top ' + str(" + transferParams["PageSize"].ToString() + ") + '", SqlSelect) + "'\n");
            if (transferParams["PageIndex"].ToString() == "1")
            {
                // Page 1 needs no exclusion: it is the first PageSize rows in DataSort order.
                SqlBuilder.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + OrderByColumn + "'\n");
            }
            else
            {
                // Later pages skip earlier rows with "ID not in". For PageIndex 3 and PageSize 20
                // the subquery takes the first (3-1)*20 = 40 IDs in the same order, and the outer
                // TOP returns the next 20. Both parts share the conditions and the order; rows
                // that tie on DataSort may move between pages.
                SqlBuilder.Append("set @ExecSql = @ExecSql + ' and  ID not in (" + string.Format(SqlFromTable, "top ' + str((" + transferParams["PageIndex"].ToString() + " - 1) * " + transferParams["PageSize"].ToString() + ") + '", "ID") + "' + @SqlCondition + '" + OrderByColumn + ")' + @SqlCondition + '" + OrderByColumn + "'\n");
            }
            // Counts every row matching the conditions, with no TOP or ORDER BY. This becomes the
            // second result table and feeds result.Total.
            SqlBuilder.Append("set @ExecSql = @ExecSql + ' " + string.Format(SqlFromTable, "", SqlSelectCount) + "' + @SqlCondition\n");
            SqlBuilder.Append("exec(@ExecSql)\n");

            // Any database or mapping error is swallowed, so the caller gets the DataListResponse
            // as first constructed rather than an exception.
            try
            {
                // Tables[0] is the page and Tables[1] holds the single count value. The select
                // into the temp table returns no result set, so it takes no table slot.
                DataSet ResultSet = db.GetDataSetAll(SqlBuilder.ToString(), parazs);
                result.Total = (int)ResultSet.Tables[1].Rows[0]["column1"];
                result.List = ResultSet.Tables[0].ToDataList<Model.Listing.Response.AmazonListingResponse>();
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// 获取店铺SKU最新的商业价格任务
        /// </summary>
        /// <param name="SellerID"></param>
        /// <param name="SKU"></param>
        /// <returns></returns>
        public DataTable GetBussinesPrice(string SellerID, string SKU)
        {
            // Returns the newest BusinessPrice task per seller, SKU and status. The inner b query
            // takes MAX(ID) grouped by Status as well, so one row comes back for each status
            // present. With tasks 5 (Submitted), 7 (Submitted) and 9 (Unsubmit), the result holds
            // rows 7 and 9.
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" select a.* from ");
            sqlBuilder.Append("( select ID,SellerID,Sku,BusinessPrice,Status,quantityPriceType,minquantity1,quantityPrice1,minquantity2,quantityPrice2,minquantity3,quantityPrice3,minquantity4,quantityPrice4,minquantity5,quantityPrice5 from Amazon_ChangePriceTask ");
            sqlBuilder.Append(" where DataType='BusinessPrice'  and  SellerID=@SellerID and Sku=@SKU ");
            sqlBuilder.Append(") a  inner join ");
            sqlBuilder.Append("(select MAX(ID) ID,SellerID,Sku,Status from Amazon_ChangePriceTask where DataType='BusinessPrice'  and SellerID=@SellerID and Sku=@SKU group by SellerID,Sku,Status ");
            sqlBuilder.Append(") b on a.SellerID=b.SellerID and a.Sku=b.Sku and a.ID=b.ID ");

            var list = new List<SqlParameter>();
            list.Add(new SqlParameter("@SellerID", SellerID));
            list.Add(new SqlParameter("@SKU", SKU));

            // Tables[0] is returned as is; an empty table means the SKU has no business price
            // task.
            return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), sqlBuilder.ToString(), list.ToArray()).Tables[0];
        }



        /// <summary>
        /// 根据列表获取绑定的网站信息
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public DataTable GetListRelationalByTableSKUAndSite(List<Model.Listing.Response.AmazonListingResponse> table, string Site)
        {
            // For the SKUs of the given listings, looks up the products they are mapped to on one
            // site, keeping only products whose IsValid is '1'. Null or empty input returns null
            // rather than an empty table. The filter is on SKU and Site only, not SellerID, so
            // mappings of the same SKU under other sellers come back too; SellerID is returned so
            // the caller can tell them apart.
            if (table != null && table.Count > 0)
            {
                var list = new List<SqlParameter>();
                string SKUParm = string.Empty;
                // Creates one parameter per SKU, named @SKU0, @SKU1 and so on. Three listings give
                // in(@SKU0,@SKU1,@SKU2) once the trailing comma is trimmed. SQL Server allows at
                // most 2100 parameters per command, so with @Site the list must stay under 2100
                // listings.
                for (int i = 0; i < table.Count; i++)
                {
                    list.Add(new SqlParameter("@SKU" + i, table[i].SellerSKU));
                    SKUParm += "@SKU" + i + ",";
                }
                SKUParm = SKUParm.Trim(',');
                list.Add(new SqlParameter("@Site", Site));
                StringBuilder sqlBuilder = new StringBuilder();
                sqlBuilder.Append("  select SellerID,SKU,l.ProductCode,b.CName,Qty,b.ImageUrl1 from ListingSkuRelational l inner join BizProductItem b on b.ProductCode =l.ProductCode and b.IsValid='1' where Site=@Site ");
                sqlBuilder.Append("  and SKU in(" + SKUParm + ")");
                return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), sqlBuilder.ToString(), list.ToArray()).Tables[0];
            }
            else
                return null;
        }

        /// <summary>
        /// 获取公司下的用户列表
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public DataTable GetCompanyUserList(string companyId)
        {
            // Reads SystemUser through MainDBConn rather than the tenant connection. Inactive
            // users are included, and IsValid is returned for the caller to filter.
            string sqlstr = @"select UserID,UserName,IsValid from SystemUser where CompanyID=@companyId";
            SqlParameter[] param = new SqlParameter[] {
                new SqlParameter("@companyId",companyId)
            };
            var rel = UserDbHelperSQL.Query(MainDBConn.ToDBConneactionDESDecrype(), sqlstr, param);
            return rel.Tables[0];
        }

        /// <summary>
        /// 批量修改Listing标记
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="Flagged">标记值</param>
        public void UpdateListingMark(List<int> ids, int Flagged)
        {
            // Sets one flag code on every listing whose ID is in ids. Both are ints, so the joined
            // text holds only digits, signs and commas. An empty list produces "in()", which SQL
            // Server rejects; that error, like any other, is swallowed and the call returns
            // without effect.
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(" Update Amazon_Listing set Flagged={0} where ID in({1}) \n", Flagged, string.Join(",", ids.ToArray()));
                UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), sb.ToString());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 导出Listing数据
        /// </summary>
        /// <param name="transferParams"></param>
        /// <param name="lookCost"></param>
        /// <returns></returns>
        public DataTable Export(IDictionary<string, object> transferParams, bool lookCost)
        {
            //Sql主表
            string SqlFromTable = @"select {0} from (select aa.*,
(select top 1 DeptCode from ListingSkuRelational bb inner join BizProductItem cc on bb.ProductCode=cc.ProductCode where aa.SellerID=bb.SellerID  and bb.SKU collate Chinese_PRC_CS_AS=aa.SellerSKU and bb.Site=''amazon'') DeptCode
,cc.FnSKU
from amazon_listing aa left join Amazon_FBA_Inventory cc on aa.SellerID=cc.SellerID and aa.SellerSku=cc.sku and aa.Asin1=cc.asin )  as a left join Amazon_Account as b on a.SellerID=b.SellerID left join BizProductItem_LowestSalePrice as c on b.MarketplaceName=c.Site and c.Channel=''Amazon'' and a.ProductCode=c.ProductCode where 1=1";

            //主表关联数据结构语句
            string SqlSelect = @"a.SellerID,b.MarketplaceName,a.SellerSKU,a.FnSKU, replace(a.SmallImageUrl,''._SL75_'','''') ImageUrl,stuff((select '';'' + ProductCode from ListingSkuRelational where SellerID  = a.SellerID and  SKU collate Chinese_PRC_CI_AS =a.SellerSKU  and Site =''amazon''  for xml path('''')), 1, 1, '''') as ProductCode";
            // Builds the export with the same exec pattern as GetAmazonListingList but without
            // paging. The derived table a adds DeptCode and FnSKU to each listing, b is the seller
            // account for its marketplace, and c is the lowest sale price for the listing's
            // ProductCode on that marketplace. ProductCode and the product-name column use
            // stuff(... for xml path('')): mapped codes P1 and P2 give ";P1;P2", and stuff drops
            // the first character to leave "P1;P2".
            SqlSelect += @",stuff((select '';'' + b1.CName from ListingSkuRelational a1 left join BizProductItem b1 on a1.ProductCode=b1.ProductCode where a1.SellerID  = a.SellerID and a1.SKU collate Chinese_PRC_CI_AS = a.SellerSKU  and a1.Site = ''amazon''  for xml path('''')), 1, 1, '''') as [产品名称]";
            // The aliases written in Chinese become the exported column headers. Rank columns show
            // the category name when present and fall back to the category ID through ISNULL.
            SqlSelect += @" ,a.asin1 as ASIN,a.PASIN,a.ProductID,a.ItemName,a.OpenDate,a.Quantity,a.Price,a.ShippingPrice,a.FulfillmentChannel,a.CategoryID,a.CategoryName,a.Status,c.SalePrice 产品销售价,a.MaxPrice 价格上限,a.MinPrice 价格下限,ISNULL(a.Rank1CategoryName,a.Rank1CategoryID) 大类,a.Rank1 as 大类排名,ISNULL(a.Rank2CategoryName,a.Rank2CategoryID) 小类,a.Rank2 小类排名";
            // Lister is exported twice under two headers, both from the same column, followed by
            // the package and item dimensions.
            SqlSelect += @"  ,a.UpdateRankTime,a.Lister as 刊登人员,ListDate as 刊登时间,a.Lister 业务员,a.pLength 包装长,a.pWidth 包装宽,a.pHeight 包装高,a.pHeightUnit 包装单位,a.pWeight 包装重量,a.pWeightUnit 包装重量单位,a.iLength 产品长,a.iWidth 产品宽,a.iHeight 产品高";
            // The flag label is looked up by code. max(FlagName) keeps the subquery to one value
            // even if several Flag rows share a code, and a code with no Flag row gives NULL.
            SqlSelect += @" ,a.iHeightUnit 产品长宽高单位,a.FulfillmentFee 初始配送费,a.expectedfulfilmentfee 最新配送费,a.CommissionRate 佣金比例,(select max(FlagName) from Flag where FlagCode  = a.Flagged) 标签 ";
            // The remark column joins the listing's own Remark and its newest
            // Amazon_Listing_Remark entry with ';', each NULL replaced by an empty string. A
            // listing with neither shows ";".
            SqlSelect += @" ,Isnull(a.Remark,'''')+'';''+ISNULL((select top 1 Remark from Amazon_Listing_Remark n where n.ListingID=a.id order by n.id desc),'''')  备注";
            // "into #data" makes the select create the temp table instead of returning rows. The
            // cost columns and the final select below work on that table.
            SqlSelect += @"   into #data ";

            string OrderByColumn = " order by a.OpenDate desc";

            //商品编号关键词sql
            StringBuilder ProductCodeSql = new StringBuilder();
            // Same product-code template as the list query, but correlated to a.ID because the
            // export's outer alias is a.
            ProductCodeSql.Append(@"and  (
    exists(
    select 1 from Amazon_Listing  aa inner join ListingSkuRelational b on aa.SellerID=b.SellerID  
    and b.SKU collate Chinese_PRC_CS_AS=aa.SellerSKU 
    and b.Site=''amazon''
    and b.ProductCode {0}
    where aa.ID=a.ID
    )
    or exists(
    select 1 from Amazon_Listing  aa left join ListingSkuRelational b on aa.SellerID=b.SellerID 
    and b.SKU collate Chinese_PRC_CS_AS=aa.SellerSKU 
    and b.Site=''amazon''
    inner join BizProductItem c on aa.SellerSKU collate Chinese_PRC_CS_AS=b.ProductCode and ISNULL(c.IsValid,''1'')=''1''
    where  b.ID is null and c.ProductCode {0}
    and aa.ID=a.ID
    )
    )");

            StringBuilder SqlBuilder = new StringBuilder();
            // Same script header as the list query. Here @SqlCondition is appended once, directly
            // after the select into #data.
            SqlBuilder.Append("set nocount on\n"
                                           + "declare @ExecSql varchar(max)\n"
                                           + "declare @SqlCondition varchar(max)\n"
                                           + "set @ExecSql = ''  --初始化\n"
                                           + "set @SqlCondition = ''  --初始化\n"
                                                    );

            // The column is qualified with a. because the export also joins Amazon_Account b,
            // which has its own SellerID.
            SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and a.SellerID  in(''" + transferParams["SellerID"].ToString() + "'')'\n");

            //关键字
            if (transferParams["KeyWords"].ToString() != "")
            {
                // Keyword normalisation is identical to the list query. The modes below mirror it
                // and add FnSKU.
                var KeyWords = EscapeNestedSqlValue(transferParams["KeyWords"].ToString().ToLower().Replace("，", ","));
                switch (transferParams["SearchMode"].ToString())
                {
                    case "Asin1":
                        // Commas are trimmed at both ends as in the list query. Several values
                        // become an IN list on a.Asin1; a single value becomes an equality test.
                        KeyWords = Regex.Replace(KeyWords, @"(^(,)*|(,)*$)", "");
                        if (KeyWords.Contains(","))
                        {
                            string[] arr = KeyWords.Split(',');
                            SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and a.Asin1 in (''" + arr[0] + "''");
                            for (int i = 1; i < arr.Length; i++)
                            {
                                var temp = arr[i].Trim();
                                if (string.IsNullOrEmpty(temp.Trim())) { continue; }
                                SqlBuilder.Append(",''" + temp + "''");
                            }
                            SqlBuilder.Append(")'");
                        }
                        else
                        {
                            SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and a.Asin1=''" + KeyWords + "'''\n");
                        }
                        break;

                    // PASIN and the two SKU modes follow the list query's rules: several values
                    // give exact IN matches, and a single SellerSKUFuzzy value gives a substring
                    // search.
                    case "PASIN":
                        KeyWords = Regex.Replace(KeyWords, @"(^(,)*|(,)*$)", "");
                        if (KeyWords.Contains(","))
                        {
                            string[] arr1 = KeyWords.Split(',');
                            SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and PASIN in (''" + arr1[0] + "''");
                            for (int i = 1; i < arr1.Length; i++)
                            {
                                var temp = arr1[i].Trim();
                                if (string.IsNullOrEmpty(temp.Trim())) { continue; }
                                SqlBuilder.Append(",''" + temp + "''");
                            }
                            SqlBuilder.Append(")'");
                        }
                        else
                        {
                            SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and PASIN=''" + KeyWords + "'''\n");
                        }
                        break;

                    case "SellerSKUFuzzy":
                        KeyWords = Regex.Replace(KeyWords, @"(^(,)*|(,)*$)", "");
                        if (KeyWords.Contains(","))
                        {
                            string[] arr2 = KeyWords.Split(',');
                            SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and LOWER(a.SellerSKU) in (''" + arr2[0] + "''");
                            for (int i = 1; i < arr2.Length; i++)
                            {
                                var temp = arr2[i].Trim();
                                if (string.IsNullOrEmpty(temp.Trim())) { continue; }
                                SqlBuilder.Append(",''" + temp + "''");
                            }
                            SqlBuilder.Append(")'");
                        }
                        else
                        {
                            SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and LOWER(a.SellerSKU) like ''%" + KeyWords + "%'''\n");
                        }
                        break;

                    case "SellerSKU":
                        SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and LOWER(a.SellerSKU) = ''" + KeyWords + "'''\n");
                        break;

                    // Unlike the list query, the export can search by FnSKU. It compares
                    // LOWER(a.FnSKU) with the whole lowercased keyword.
                    case "FnSKU":
                        SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and LOWER(a.FnSKU) = ''" + KeyWords + "'''\n");
                        break;

                    case "ItemName":
                        SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and a.ItemName like ''%" + EscapeNestedSqlValue(transferParams["KeyWords"].ToString()) + "%'''\n");
                        break;

                    case "Lister":
                        SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and a.Lister like ''%" + EscapeNestedSqlValue(transferParams["KeyWords"].ToString()) + "%'''\n");
                        break;

                    // The product-code modes fill the export's ProductCodeSql, which is correlated
                    // to a.ID.
                    case "ProductCode":
                        SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' " + string.Format(ProductCodeSql.ToString(), "=''" + EscapeNestedSqlValue(transferParams["KeyWords"].ToString()) + "''") + " '\n");
                        break;

                    case "ProductCodeFuzzy":
                        SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' " + string.Format(ProductCodeSql.ToString(), "like ''%" + EscapeNestedSqlValue(transferParams["KeyWords"].ToString()) + "%''") + " '\n");
                        break;
                }
            }

            //查询日期
            if (transferParams["Period"].ToString() != "")
            {
                // Same fixed windows as the list query, applied to a.OpenDate.
                switch (transferParams["Period"].ToString())
                {
                    case "7":
                        SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and a.OpenDate >=dateadd(d,-7,getdate()) and a.OpenDate<=getdate()'\n");
                        break;

                    case "14":
                        SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and a.OpenDate >=dateadd(d,-14,getdate()) and a.OpenDate<=getdate()'\n");
                        break;

                    case "30":
                        SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and a.OpenDate >=dateadd(d,-30,getdate()) and a.OpenDate<=getdate()'\n");
                        break;

                    case "60":
                        SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and a.OpenDate >=dateadd(d,-60,getdate()) and a.OpenDate<=getdate()'\n");
                        break;
                }
            }

            //FulfillmentChannel
            if (transferParams["FulfillmentChannel"].ToString() != "")
            {
                SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and a.FulfillmentChannel like''" + EscapeNestedSqlValue(transferParams["FulfillmentChannel"].ToString()) + "%'''\n");
            }

            //状态
            if (transferParams["Status"].ToString() != "")
            {
                SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and a.Status=''" + EscapeNestedSqlValue(transferParams["Status"].ToString()) + "'''\n");
            }
            else
            {
                // Without an explicit Status, deleted listings are left out of the export.
                SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and Status<>''deleted'''\n");
            }

            //导出选中数据
            if (transferParams.ContainsKey("Ids") && transferParams["Ids"].ToString() != "")
            {
                // Exporting selected rows: Ids is parsed into integers and written as an IN list
                // on a.id. It is added on top of the other filters, so a selected row outside the
                // current filters is not exported.
                SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and a.id in (" + string.Join(",", UIHelper.strToListInt(transferParams["Ids"].ToString())) + ")'\n");
            }

            //“只显示我的产品”条件
            if (transferParams["IsAmzProductLister"].ToString().Trim() == "1" && !(bool)transferParams["IsRegister"] && !(bool)transferParams["IsAllProduct"])
            {
                // Same role rules as the list query; Lister and DeptCode are columns of the
                // derived table a.
                var roleName = transferParams.ContainsKey("RoleName") ? transferParams["RoleName"].ToString() : "";
                if (roleName == "all")
                {
                    //超管
                    SqlBuilder.Append(string.Format("set @SqlCondition = @SqlCondition + ' and ( (select CHARINDEX ('',{0},'',Lister) )  >0  or DeptCode=''{0}'')'\n", transferParams["UserID"].ToString()));
                }
                else if (roleName == "salesman")
                {
                    //业务员
                    SqlBuilder.Append(string.Format("set @SqlCondition = @SqlCondition + ' and ( (select CHARINDEX ('',{0},'',Lister) )  >0  )'\n", transferParams["UserID"].ToString()));
                }
                else if (roleName == "developer")
                {
                    //开发员
                    SqlBuilder.Append(string.Format("set @SqlCondition = @SqlCondition + ' and ( DeptCode=''{0}'')'\n", transferParams["UserID"].ToString()));
                }
                else
                {
                    SqlBuilder.Append(string.Format("set @SqlCondition = @SqlCondition + ' and ( (select CHARINDEX ('',{0},'',Lister) )  >0  )'\n", transferParams["UserID"].ToString()));
                }
            }

            //未关联货源
            if ((bool)transferParams["IsNotRelational"])
            {
                // Here any Amazon mapping row with a SKU of exactly the same case counts as
                // linked, whether or not its product is valid. The list query instead requires a
                // BizProductItem with IsValid '1' and compares case-insensitively.
                SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and not exists(select 1 from ListingSkuRelational lsr where lsr.SellerID=a.SellerID and lsr.SKU collate Chinese_PRC_CS_AS=a.SellerSKU and lsr.Site=''amazon'') '\n");
            }

            //业务员
            if (transferParams.ContainsKey("SalesMan") && transferParams["SalesMan"].ToString().Trim() != "")
            {
                // NotSetSalesMan again selects listings whose Lister is NULL or empty.
                if (transferParams["SalesMan"].ToString().Trim() != "NotSetSalesMan")
                {
                    SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and (a.Lister like  ''%" + EscapeNestedSqlValue(transferParams["SalesMan"].ToString()) + "%'' )'\n");
                }
                else
                {
                    SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and isnull(a.Lister,'''')='''''\n");
                }
            }
            //开发人员
            if (transferParams.ContainsKey("Department") && transferParams["Department"].ToString().Trim() != "")
            {
                // DeptCode comes from the derived table a, filled from a mapped product as in the
                // list query.
                SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and DeptCode = ''" + EscapeNestedSqlValue(transferParams["Department"].ToString()) + "'''\n");
            }
            if (transferParams.ContainsKey("OpenDateFrom") && transferParams["OpenDateFrom"].ToString().Trim() != "")
            {
                SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and OpenDate >=''" + DateTime.Parse(transferParams["OpenDateFrom"].ToString()).ToString("yyyy-MM-dd") + "'''\n");
            }
            if (transferParams.ContainsKey("OpenDateTo") && transferParams["OpenDateTo"].ToString().Trim() != "")
            {
                SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and OpenDate <=''" + DateTime.Parse(transferParams["OpenDateTo"].ToString()).ToString("yyyy-MM-dd") + " 23:59:59'''\n");
            }
            if (transferParams.ContainsKey("Flagged") && transferParams["Flagged"].ToString().Trim() != "")
            {
                //包含 ”未标记“，需要包含标记已删除的数据，只有数据库[Flag与Amazon_Listing]存在，前端才会显示 未标记选项
                if (transferParams["Flagged"].ToString().TrimEnd(',').Contains("-1"))
                {
                    SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and (ISNULL(Flagged,-1) in (" + string.Join(",", UIHelper.strToListInt(transferParams["Flagged"].ToString())) + ") or not exists (select * from Flag a1 where a1.FlagCode=ISNULL(Flagged,-1)) )'\n");
                }
                else
                {
                    SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and  ISNULL(Flagged,-1) in (" + string.Join(",", UIHelper.strToListInt(transferParams["Flagged"].ToString())) + ") '\n");
                }
            }
            if (transferParams.ContainsKey("Site") && transferParams["Site"].ToString().Trim() != "")
            {
                // Site filters directly on the joined account's MarketPlaceName instead of through
                // an exists subquery.
                SqlBuilder.Append(string.Format("set @SqlCondition = @SqlCondition + ' and b.MarketPlaceName =''{0}'''\n", EscapeNestedSqlValue(transferParams["Site"].ToString())));
            }

            // @ExecSql starts with the select into #data, and the conditions are appended next, so
            // they apply to the statement that fills the temp table.
            SqlBuilder.Append("set @ExecSql = '" + string.Format(SqlFromTable, SqlSelect) + "'\n");
            // After the conditions, a new literal is opened here and left open. The optional cost
            // block and the final select are plain text inside it, and the quote after "order by
            // OpenDate" closes it. Everything from the select into to the final select therefore
            // runs in one exec, where #data exists.
            SqlBuilder.Append("set @ExecSql = @ExecSql + @SqlCondition +'\r\n               ");
            // When lookCost is false the cost block is left out, and the export has no weight,
            // cost, parent code, colour or category columns.
            if (lookCost)
            {
                // Adds six columns to #data and fills them per seller and SKU from the mapped
                // products. Weight is the sum of Qty times NetWeight and cost the sum of Qty times
                // BuyPrice, with a NULL Qty counted as 1. A listing mapped to products 2 × 0.3 and
                // 1 × 0.5 gets a weight of 1.1. With no mapping, the SellerSKU itself is tried as
                // the product code. Quotes inside are doubled because this text sits in the open
                // literal.
                SqlBuilder.Append(
                   @" --统计成本 重量
                                 alter table #data add [产品重量] decimal(18,3)
                                 alter table #data add [重量单位] varchar(50)
                                 alter table #data add [产品成本RMB] decimal(18,3)
                                 alter table #data add [父产品编号] nvarchar(100)
                                 alter table #data add [颜色] nvarchar(100)
                                 alter table #data add [产品类别] nvarchar(100)

                                 update a set a.[产品成本RMB]=b.itemcost,a.[产品重量]=b.itemweight,a.[重量单位]=c.Unit,a.[父产品编号]=b.PProductCode,a.[颜色]=b.color,a.[产品类别]=b.categoryName from #data as a inner join (
                                select a.sellerid,a.SellerSKU,min(WeightUnitCode) WeightUnitCode,sum(ISNULL(b.Qty*1,1)*NetWeight) as itemweight
                                ,sum(ISNULL(b.Qty*1,1)*P.BuyPrice) as itemcost,min(p.Color) Color,
                                (select ProductCode from BizProductItem bpi where bpi.RecordID=min(P.ParentRecordID)) PProductCode,
                                MAX(cpt.CName) categoryName
                                 from #data a left join ListingSkuRelational as b on a.SellerSKU COLLATE Chinese_PRC_CS_AS=b.SKU
                                 and a.sellerID=b.SellerID and b.Site=''amazon''
                                left join BizProductItem as P on ISNULL(b.ProductCode,a.SellerSKU)=P.ProductCode
                                left join CodeProductType as cpt on cpt.Code=P.ProductTypeCode
                                group by a.sellerid,a.SellerSKU
                                ) b on  a.sellerid=b.sellerid and a.SellerSKU=b.SellerSKU
                                left join CodeWeightUnit c on b.WeightUnitCode=c.Code
                                "
                   );
            }
            // Returns #data ordered by OpenDate ascending. The quote after the column closes the
            // literal opened after @SqlCondition.
            SqlBuilder.Append(
                @"  select * from #data  order by OpenDate '  "
                );
            SqlBuilder.Append("exec(@ExecSql)\n");

            try
            {
                // Tables[0] is the final select of #data; the select into, the alter and the
                // update return no rows.
                DataTable table = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), SqlBuilder.ToString()).Tables[0];
                return table;
            }
            catch (Exception)
            {
                // Any failure returns null rather than throwing, so callers must handle null.
                return null;
            }
        }
        /// <summary>
        /// Lists active listings whose price is below the lowest sale price recorded for their
        /// mapped product on the account's marketplace, with both prices side by side. A listing
        /// mapped to several products appears once for each product that has such a price. Errors
        /// are rethrown to the caller.
        /// </summary>
        public DataTable GetPriceCheckData()
        {
            string sql = @"select b.MarketplaceName,a.SellerID,a.SellerSKU,a.Asin1 as Asin,a.ProductCode,a.Price as ListingPrice,c.SalePrice as LowestSalePrice from Amazon_Listing as a 
inner join Amazon_Account as b on a.SellerID=b.SellerID 
inner join ListingSkuRelational d on a.SellerID=d.SellerID and a.SellerSku collate Chinese_PRC_CS_AS=d.sku 
inner join BizProductItem_LowestSalePrice as c on b.MarketplaceName=c.Site and c.Channel='Amazon' and d.ProductCode=c.ProductCode 
where a.Status='Active' and a.Price<c.SalePrice";
            try
            {
                DataTable table = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), sql).Tables[0];
                return table;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 停售商品
        /// </summary>
        public AjaxResult StopSales(AmazonListingStopSalesRequest req)
        {
            // For each selected listing, queues a delete entry in Amazon_InventoryLoader, marks
            // the listing InActive and writes a SystemLog line, with one SQL batch per listing.
            // Each item's exception is swallowed inside the loop, so the outer result reports
            // success even when individual listings fail. Null or empty input also returns success
            // with nothing done.
            AjaxResult result = new AjaxResult();
            try
            {
                if (req != null && req.amazonListingStopSales != null && req.amazonListingStopSales.Count > 0)
                {
                    for (int i = 0; i < req.amazonListingStopSales.Count; i++)
                    {
                        try
                        {
                            StringBuilder InvenSql = new StringBuilder();
                            // The batch does nothing when an Unpublished delete for the same
                            // seller and SKU is already queued. Calling StopSales twice therefore
                            // adds no second queue row and no second log line. Otherwise the
                            // insert, the status change and the log run in that order.
                            InvenSql.Append(@"
--不存在正在进行中的任务
if not exists(select * from Amazon_InventoryLoader where add_delete='d' and sku=@sku and status='Unpublished' and  sellerID=@SellerID)
 begin
   insert into Amazon_InventoryLoader(sku,add_delete,status,inputUserID,inputDate,SellerID,lastupdate)
   values(@sku,'d','Unpublished',@AddUser,getdate(),@SellerID,getdate())

  Update Amazon_Listing set Status='InActive' where ID=@ID

  DECLARE @OperationLog NVARCHAR(4000)--操作日志
  select @OperationLog = '用户 @AddUser 在amazon管理产品下修改产品SKU：'+(select SellerSKU from Amazon_Listing where ID=@ID )+' 为停售状态'
  insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description)
  values(lower(REPLACE(NEWID(), '-', '')), GETDATE(), @AddUser, @IP, '3010', @OperationLog)
 end 


");
                            // The client IP comes from HttpContext.Current, so this must run on an
                            // ASP.NET request thread. Outside a request it is null, and every item
                            // fails inside the per-item catch.
                            SqlParameter[] param = new SqlParameter[] {
                             new SqlParameter("@sku", req.amazonListingStopSales[i].SellerSKU),
                             new SqlParameter("@AddUser", tokenResponse.UserID),
                            new SqlParameter("@SellerID", req.amazonListingStopSales[i].SellerID),
                            new SqlParameter("@ID", req.amazonListingStopSales[i].ID),

                             new SqlParameter("@IP", HttpContext.Current.Request.UserHostAddress)
                            };
                            UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), InvenSql.ToString(), param);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                result.Msg = "保存成功";
                result.Status = true;
            }
            catch (Exception ex)
            {
                result.Msg = ex.ToString();
                result.Status = false;
            }
            return result;
        }

        /// <summary>
        /// 批量修改listing负责人
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public AjaxResult UpdateBatchLister(UpdateBatchListerRequest req)
        {
            // Assigns the same lister list and list date to every listing whose ID is in req.Ids.
            // On error the exception message goes to Msg, and Status is set to true only on
            // success.
            AjaxResult result = new AjaxResult();
            try
            {
                string sqlSaveStr = string.Format(@"update Amazon_Listing set Lister=@Lister,ListDate=@ListDate where id in({0})", string.Join(",", req.Ids));

                // Lister IDs are stored wrapped in commas, the form that the CHARINDEX(',id,',
                // Lister) filters in GetAmazonListingList and Export rely on. ["u1","u2"] becomes
                // ",u1,u2,".
                string ListerSTR = string.Join(",", req.ListerUsers);

                if (!string.IsNullOrEmpty(ListerSTR))
                {
                    if (!ListerSTR.EndsWith(","))
                        ListerSTR += ",";

                    if (!ListerSTR.StartsWith(","))
                        ListerSTR = "," + ListerSTR;
                }

                // An empty ListerUsers list writes NULL, which the NotSetSalesMan filter treats as
                // having no lister.
                SqlParameter[] param = new SqlParameter[]
                {
                    new SqlParameter("@Lister",  req.ListerUsers.Count == 0 ? DBNull.Value : ListerSTR),
                    new SqlParameter("@ListDate",  req.ListDate)
                };
                UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), sqlSaveStr, param);
                result.Status = true;
                result.Msg = "保存成功";
            }
            catch (Exception ex)
            {
                result.Msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 修改单个listing负责人
        /// </summary>
        /// <param name="SellerID"></param>
        /// <param name="SellerSku"></param>
        /// <param name="lister"></param>
        /// <param name="listDate"></param>
        /// <returns></returns>
        public ExcuteData UpdateLister(string SellerID, string SellerSku, string lister, DateTime listDate)
        {
            // Builds, but does not run, the update of one listing's lister and list date. The
            // caller executes the returned ExcuteData, for example together with others through
            // ExcuteData.ExecuteSqls.
            StringBuilder sqlSaveStr = new StringBuilder();
            sqlSaveStr.Append("update Amazon_Listing set Lister=@Lister,ListDate=@ListDate where SellerID =@SellerID and SellerSKU =@SellerSKU ");
            // Same comma wrapping as UpdateBatchLister: "u1,u2" becomes ",u1,u2,", and a value
            // that is already wrapped is left as it is.
            if (!string.IsNullOrEmpty(lister))
            {
                if (!lister.EndsWith(","))
                    lister += ",";

                if (!lister.StartsWith(","))
                    lister = "," + lister;
            }
            List<SqlParameter> param = new List<SqlParameter>();
            param.Add(new SqlParameter("@Lister", lister));
            param.Add(new SqlParameter("@SellerID", SellerID));
            param.Add(new SqlParameter("@SellerSKU", SellerSku));
            // A default DateTime (DateTime.MinValue) is stored as NULL; comparing the ToString
            // forms tests for exactly that value.
            if (listDate.ToString() == new DateTime().ToString())
                param.Add(new SqlParameter("@ListDate", DBNull.Value));
            else
                param.Add(new SqlParameter("@ListDate", listDate));
            return new ExcuteData(sqlSaveStr.ToString(), param.ToArray());
        }

        /// <summary>
        /// 批量修改listing备注
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public AjaxResult UpdateBatchRemark(UpdateBatchRemarkRequest req)
        {
            // Writes one remark text to every listing in req.Ids. This is the Remark column of
            // Amazon_Listing, separate from the remark history that SaveListingRemark appends to.
            AjaxResult result = new AjaxResult();
            try
            {
                string sqlSaveStr = string.Format(@"Update Amazon_Listing set Remark=@Remark where id in({0})", string.Join(",", req.Ids));
                SqlParameter[] param = new SqlParameter[]
                {
                    new SqlParameter("@Remark",  StringHelper.NullToString(req.Remark))
                };
                UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), sqlSaveStr, param);
                result.Status = true;
                result.Msg = "保存成功";
            }
            catch (Exception ex)
            {
                result.Msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 更新商品图片、Asin、重量等信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public AjaxResult RefreshImage(RefreshImageRequest req)
        {
            // Refreshes images, dimensions, parent ASIN and sales ranks for the given listings
            // through the Selling Partner catalog API. Listings are grouped by SellerID, so each
            // seller's account is loaded and initialised once, and only accounts with an
            // SPAuthAccount service are queried.
            AjaxResult result = new AjaxResult();
            try
            {
                if (req.RefreshImage != null && req.RefreshImage.Count > 0)
                {
                    //转换为区分店铺的记录
                    List<string> ListSeller = req.RefreshImage.GroupBy(s => s.SellerID).Select(g => g.Key).ToList();

                    List<string> ListErrorMessage = new List<string>();
                    foreach (var SellerID in ListSeller)
                    {


                        // GetAccount gives null for a seller it cannot load. Otherwise
                        // InitAccountAuthorization runs before the SPAuthAccount.Service check
                        // below, so that check sees the initialised account.
                        var account = new Amazon_AccountBusiness(tokenResponse).GetAccount(SellerID);

                        if (account == null)
                        {
                            result.Status = false;
                            result.Msg = "无效的账号";
                        }
                        else
                        {
                            new Amazon_AccountBusiness(tokenResponse).InitAccountAuthorization(account, false);
                            // Only this seller's rows are passed on, so the fetch's SKU lookup by
                            // ASIN stays within one account.
                            var listSellerASIN = req.RefreshImage.FindAll(s => s.SellerID == SellerID);

                            #region 使用SP-API获取
                            if (account?.SPAuthAccount?.Service != null)
                            {
                                FetchItemImageSPAPI(listSellerASIN, account, ListErrorMessage);
                            }
                            #endregion
                        }
                    }
                }
                result.Status = true;
                result.Msg = "刷新成功";
            }
            catch (Exception ex)
            {
                result.Msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 亚马逊团队刷新图片、Asin、重量等信息接口SP API方式
        /// </summary>
        /// <returns></returns>
        private void FetchItemImageSPAPI(List<RefreshImage> listSellerASIN, Amazon_AccountNew account, List<string> ListErrorMessage)
        {
            // Sends the ASINs in batches of 20. Up to index (Count / 20) * 20, a request goes out
            // after every 20th item; past that point, only after the last item. With 45 ASINs the
            // calls happen after items 20, 40 and 45. The callee clears itemID after each request,
            // which is what makes the next batch start empty.
            List<string> itemID = new List<string>();
            for (int i = 0; i < listSellerASIN.Count; i++)
            {
                try
                {
                    itemID.Add(listSellerASIN[i].Asin1);
                    if ((i + 1) > ((listSellerASIN.Count / 20) * 20))
                    {
                        if ((i + 1) == listSellerASIN.Count)
                        {
                            FetchProductAttrForIdSPAPI(itemID, listSellerASIN, account, ListErrorMessage);
                        }
                    }
                    else
                    {
                        if (((i + 1) % 20) == 0)
                        {
                            FetchProductAttrForIdSPAPI(itemID, listSellerASIN, account, ListErrorMessage);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 获取单个或者多个产品属性值 SP API方式
        /// </summary>
        private void FetchProductAttrForIdSPAPI(List<string> itemID, List<RefreshImage> listSellerASIN, Amazon_AccountNew account, List<String> ListErrorMessage)
        {
            Regex number = new Regex(@"^\d+$");
            // Queries the catalog for one batch of ASINs and collects SQL for each returned item.
            // That SQL is an upsert of image URL, item and package dimensions and parent ASIN; one
            // insert per sales rank into Amazon_ListingSalesRank; and an update of the best ranks
            // on the listing. All statements run together at the end through
            // ExcuteData.ExecuteSqls.
            List<ExcuteData> sqls = new List<ExcuteData>();
            string skuUpdate = string.Empty;
            //AmazonSPAPI 请求间隔允许值 s
            int sayUpAmazonSPAPISleepTime = 10;
            // pageSize 20 matches the caller's batch size, and includedData asks only for the four
            // data sets read below.
            List<AmazonSPAPISDK.BaseEntity.RequestParameter> param = new List<AmazonSPAPISDK.BaseEntity.RequestParameter>()
            {
                new AmazonSPAPISDK.BaseEntity.RequestParameter("identifiers", itemID),
                new AmazonSPAPISDK.BaseEntity.RequestParameter("identifiersType","ASIN"),
                new AmazonSPAPISDK.BaseEntity.RequestParameter("marketplaceIds", account.MarketplaceId),
                new AmazonSPAPISDK.BaseEntity.RequestParameter("sellerId", account.MerchantId),
                new AmazonSPAPISDK.BaseEntity.RequestParameter("pageSize", 20),
                new AmazonSPAPISDK.BaseEntity.RequestParameter("includedData", "dimensions,images,relationships,salesRanks"), 
            };
            var response = account.SPAuthAccount.Service.MakeRequest(AmazonSPAPISDK.BaseEntity.EnumRequestType.searchCatalogItems, typeof(AmazonSPAPISDK.Response.searchCatalogItemsResponse), param, null, null);
            // Cleared right after the request because itemID is the caller's list, which the
            // caller keeps filling for the next batch.
            itemID.Clear();
            // Works out the wait after the call. The default is 10 seconds. When
            // x-amzn-RateLimit-Limit is a non-zero number, the wait becomes ceil(1 / limit)
            // seconds, capped at 10. A limit of 2 gives 1 s, 0.5 gives 2 s, and 0.05 would give 20
            // and is cut to 10. The header value must be readable by Convert.ToDecimal.
            if (response != null && response.HttpHeader != null && response.HttpHeader.Count > 0)
            {
                var dic = response.HttpHeader;
                if (dic.ContainsKey("x-amzn-RateLimit-Limit"))
                {
                    object value;
                    dic.TryGetValue("x-amzn-RateLimit-Limit", out value);
                    if (value != null)
                    {
                        if (Convert.ToDecimal(value) != 0)
                        {
                            sayUpAmazonSPAPISleepTime = (int)(Math.Ceiling(1 / Convert.ToDecimal(value)));
                            if (sayUpAmazonSPAPISleepTime > 10)
                                sayUpAmazonSPAPISleepTime = 10;
                        }
                    }
                }
            }
            // Sleeps even when the request failed, so the next batch is still spaced out; the
            // thread is blocked for the whole wait.
            Thread.Sleep(sayUpAmazonSPAPISleepTime * 1000);
            if (response.IsSuccess)
            {
                JsonSerializerSettings conver = new JsonSerializerSettings () { NullValueHandling = NullValueHandling.Ignore };
                // Null JSON values are skipped rather than assigned, so properties Amazon omits
                // keep their defaults.
                var itemSearchResults = JsonConvert.DeserializeObject<AmazonSPAPISDK.Response.ItemSearchResults>(response.HttpResult, conver);

                if (itemSearchResults.items != null && itemSearchResults.items.Count > 0)
                {
                    foreach (var item in itemSearchResults.items)
                    {
                        var ASIN = item.asin;
                        String smallUrlImage = "";
                        // The SKU is found by ASIN within this account's seller. An ASIN that is
                        // not in the request list gets an empty SKU and is not written to the
                        // listing, though its ranks are still recorded.
                        string sellerSKU = listSellerASIN.Find(u => u.Asin1 == ASIN && u.SellerID == account.SellerID) != null ? listSellerASIN.Find(u => u.Asin1 == ASIN && u.SellerID == account.SellerID).SellerSKU : "";
                        float? height = null;
                        float? length = null;
                        float? width = null;
                        float? packageHeight = null;
                        float? packageLength = null;
                        float? packageWidth = null;
                        float? weight = null;
                        float? packageWeight = null;
                        string heightUnit = null;
                        string lengthUnit = null;
                        string weightUnit = null;
                        string widthUnit = null;
                        string packageHeightUnit = null;
                        string packageLengthUnit = null;
                        string packageWeightUnit = null;
                        string packageWidthUnit = null;
                        if (item.dimensions != null)
                        {
                            // Only the first dimensions entry is read, for both item and package
                            // sizes. Each value is taken with its unit and stays null when Amazon
                            // omits it.
                            var itemAttributes = item.dimensions.Select(t => t.item).FirstOrDefault();
                            if (itemAttributes != null)
                            {
                                if (itemAttributes.height != null)
                                {
                                    height = itemAttributes.height.value;
                                    heightUnit = itemAttributes.height.unit;
                                }
                                if (itemAttributes.length != null)
                                {
                                    length = itemAttributes.length.value;
                                    lengthUnit = itemAttributes.length.unit;
                                }
                                if (itemAttributes.width != null)
                                {
                                    width = itemAttributes.width.value;
                                    widthUnit = itemAttributes.width.unit;
                                }
                                if (itemAttributes.weight != null)
                                {
                                    weight = itemAttributes.weight.value;
                                    weightUnit = itemAttributes.weight.unit;
                                }
                            }
                            var itemPackageAttributes = item.dimensions.Select(t => t.package).FirstOrDefault();
                            if (itemPackageAttributes != null)
                            {
                                if (itemPackageAttributes.height != null)
                                {
                                    packageHeight = itemPackageAttributes.height.value;
                                    packageHeightUnit = itemPackageAttributes.height.unit;
                                }
                                if (itemPackageAttributes.length != null)
                                {
                                    packageLength = itemPackageAttributes.length.value;
                                    packageLengthUnit = itemPackageAttributes.length.unit;
                                }
                                if (itemPackageAttributes.width != null)
                                {
                                    packageWidth = itemPackageAttributes.width.value;
                                    packageWidthUnit = itemPackageAttributes.width.unit;
                                }
                                if (itemPackageAttributes.weight != null)
                                {
                                    packageWeight = itemPackageAttributes.weight.value;
                                    packageWeightUnit = itemPackageAttributes.weight.unit;
                                }
                            }
                        }
                        // Takes the first image set and, within it, the first link ending in
                        // SL75_.jpg. When no link ends that way, smallUrlImage becomes null and
                        // the listing write below is skipped.
                        if (item.images != null && item.images.Count > 0)
                        {
                            var itemsImages = item.images.Select(t => t.images).FirstOrDefault();
                            if (itemsImages != null)
                            {
                                // 请求返回最后为_SL75_的那条链接字段 但是图片URL可能会有变化
                                smallUrlImage = itemsImages.Where(t => t.link.EndsWith("SL75_.jpg")).Select(t => t.link).FirstOrDefault();
                            }
                        }
                        string PASIN = "";
                        // PASIN is the first parent ASIN of the first relationship group that
                        // lists any. A listing without a parent gets an empty string.
                        if (item.relationships != null && item.relationships.Count > 0)
                        {
                            foreach (var itemRelationshipsByMarketplace in item.relationships)
                            {
                                var parentAsinlist = itemRelationshipsByMarketplace.relationships.Select(t => t.parentAsins).FirstOrDefault();
                                if (parentAsinlist != null && parentAsinlist.Count > 0)
                                {
                                    PASIN = parentAsinlist.FirstOrDefault();
                                    break;
                                }
                            }
                        }
                        // The listing is written only when both a SKU and an SL75 image were
                        // found. An item without that image therefore also keeps its old
                        // dimensions and parent ASIN.
                        if (!string.IsNullOrEmpty(sellerSKU) && !string.IsNullOrEmpty(smallUrlImage))
                        {
                            SqlParameter[] para = new SqlParameter[]
                            {
                                new SqlParameter("@SmallImageUrl", smallUrlImage),
                                new SqlParameter("@SellerSKU", sellerSKU),
                                new SqlParameter("@SellerID", account.SellerID),
                                new SqlParameter("@UpdateSmallImageUrlTime", DateTime.Now),
                                new SqlParameter("@ASIN", ASIN),
                                new SqlParameter("@pLength",packageLength),
                                new SqlParameter("@pWidth",packageWidth),
                                new SqlParameter("@pHeight",packageHeight),
                                new SqlParameter("@pHeightUnit",packageHeightUnit),
                                new SqlParameter("@pWeight",packageWeight),
                                new SqlParameter("@pWeightUnit",packageWeightUnit),
                                new SqlParameter("@iLength",length),
                                new SqlParameter("@iWidth",width),
                                new SqlParameter("@iHeight",height),
                                new SqlParameter("@iHeightUnit",heightUnit),
                                new SqlParameter("@iWeight",weight),
                                new SqlParameter("@iWeightUnit",weightUnit),
                                new SqlParameter("@PASIN", PASIN)
                            };
                            StringBuilder strSql = new StringBuilder();
                            // Updates when any row exists for the seller and SKU, and inserts
                            // otherwise. The update is further limited to Status 'active', so an
                            // existing inactive row is neither updated nor duplicated.
                            strSql.Append(" if(select COUNT(*) from Amazon_Listing where SellerID=@SellerID and SellerSKU=@SellerSKU)>0 begin \n");
                            strSql.Append(" Update Amazon_Listing set SmallImageUrl=@SmallImageUrl,UpdateSmallImageUrlTime=@UpdateSmallImageUrlTime  \n");
                            strSql.Append(" ,pLength=@pLength,pWidth=@pWidth,pHeight=@pHeight,pHeightUnit=@pHeightUnit,pWeight=@pWeight,pWeightUnit=@pWeightUnit \n");
                            strSql.Append(" ,iLength=@iLength,iWidth=@iWidth,iHeight=@iHeight,iHeightUnit=@iHeightUnit,iWeight=@iWeight,iWeightUnit=@iWeightUnit \n");
                            strSql.Append(" ,ASIN1=@ASIN,PASIN=@PASIN where SellerSKU=@SellerSKU and SellerID=@SellerID and Status='active'");
                            strSql.Append(" end else begin \n");
                            strSql.Append(" insert into Amazon_Listing(SellerID,SellerSKU,SmallImageUrl,UpdateSmallImageUrlTime,pLength,pWidth,pHeight,pHeightUnit,pWeight,pWeightUnit,iLength,iWidth,iHeight,iHeightUnit,iWeight,iWeightUnit,asin1,PASIN) \n");
                            strSql.Append(" values(@SellerID,@SellerSKU,@SmallImageUrl,@UpdateSmallImageUrlTime,@pLength,@pWidth,@pHeight,@pHeightUnit,@pWeight,@pWeightUnit,@iLength,@iWidth,@iHeight,@iHeightUnit,@iWeight,@iWeightUnit,@ASIN,@PASIN) \n");
                            strSql.Append(" end \n");
                            sqls.Add(new ExcuteData(strSql.ToString(), para));
                        }

                        if (item.salesRanks != null && item.salesRanks.Count > 0)
                        {
                            foreach (var salesRanksByMarketplace in item.salesRanks)
                            {
                                // Ranks are sorted ascending, so the first entry is the best
                                // (smallest) rank. Every rank is also inserted, in that order, as
                                // a history row stamped with the current time.
                                var displayGroupRankslist = salesRanksByMarketplace.displayGroupRanks.OrderBy(s => s.rank).ToList();
                                foreach (var itemDisplayGroupSalesRank in displayGroupRankslist)
                                {
                                    SqlParameter[] sqlParameters = new SqlParameter[]
                                    {
                                        new SqlParameter("@SellerID",account.SellerID),
                                        new SqlParameter("@ASIN", ASIN),
                                        new SqlParameter("@Rank", itemDisplayGroupSalesRank.rank),
                                        new SqlParameter("@RankCategory", itemDisplayGroupSalesRank.websiteDisplayGroup),
                                        new SqlParameter("@RankCategoryName", itemDisplayGroupSalesRank.title),
                                    };
                                    sqls.Add(new ExcuteData("INSERT INTO Amazon_ListingSalesRank(SellerID,Asin,Rank,RankCategory,InputDate,InputDateTime,InputUserID,IsValid,RankCategoryName) values(@SellerID,@Asin,@Rank,@RankCategory,getdate(),getdate(),'system','1',@RankCategoryName)", sqlParameters));
                                }
                                // Classification ranks follow the same sort-and-record steps as
                                // the display group ranks.
                                var classificationRankslist = salesRanksByMarketplace.classificationRanks.OrderBy(s => s.rank).ToList();
                                foreach (var itemItemClassificationSalesRank in classificationRankslist)
                                {
                                    SqlParameter[] sqlParameters = new SqlParameter[]
                                    {
                                        new SqlParameter("@SellerID",account.SellerID),
                                        new SqlParameter("@ASIN", ASIN),
                                        new SqlParameter("@Rank", itemItemClassificationSalesRank.rank),
                                        new SqlParameter("@RankCategory", itemItemClassificationSalesRank.classificationId),
                                        new SqlParameter("@RankCategoryName", itemItemClassificationSalesRank.title),
                                    };
                                    sqls.Add(new ExcuteData("INSERT INTO Amazon_ListingSalesRank(SellerID,Asin,Rank,RankCategory,InputDate,InputDateTime,InputUserID,IsValid,RankCategoryName) values(@SellerID,@Asin,@Rank,@RankCategory,getdate(),getdate(),'system','1',@RankCategoryName)", sqlParameters));
                                }

                                // Rank1 takes the best website display group rank and Rank2 the
                                // best classification rank of this marketplace group: display
                                // ranks 120 and 45 give Rank1 = 45. One update is added per
                                // marketplace group, so with several groups the update added last
                                // holds the final values.
                                List<SqlParameter> para = new List<SqlParameter>();
                                para.Add(new SqlParameter("@Asin", ASIN));
                                para.Add(new SqlParameter("@SellerID", account.SellerID));
                                //有排名数据时更新排名
                                if (displayGroupRankslist.Count() > 0 || classificationRankslist.Count() > 0)
                                {
                                    long? displayRacnk = null;
                                    long? classificationRank = null;
                                    string displayRacnkCategoryID = null;
                                    string displayRacnkCategoryName = null;
                                    string classificationRankCategoryID = null;
                                    string classificationRankCategoryName = null;

                                    if (displayGroupRankslist != null && displayGroupRankslist.Count > 0)
                                    {
                                        displayRacnk = displayGroupRankslist.First().rank;
                                        displayRacnkCategoryID = displayGroupRankslist.First().websiteDisplayGroup;
                                        displayRacnkCategoryName = displayGroupRankslist.First().title;
                                    }

                                    if (classificationRankslist != null && classificationRankslist.Count > 0)
                                    {
                                        classificationRank = classificationRankslist.First().rank;
                                        classificationRankCategoryID = classificationRankslist.First().classificationId;
                                        classificationRankCategoryName = classificationRankslist.First().title;
                                    }
                                    string updateSql = @"update Amazon_Listing set  
                                                    UpdateRankTime=getdate(),Rank1=@Rank1,Rank1CategoryID=@Rank1CategoryID,Rank1CategoryName=@Rank1CategoryName
                                                    ,Rank2=@Rank2,Rank2CategoryID=@Rank2CategoryID,Rank2CategoryName=@Rank2CategoryName
                                              where SellerID=@SellerID and Asin1=@Asin";


                                    para.Add(new SqlParameter("@Rank1", displayRacnk));
                                    para.Add(new SqlParameter("@Rank1CategoryID", displayRacnkCategoryID));
                                    para.Add(new SqlParameter("@Rank1CategoryName", displayRacnkCategoryName));
                                    para.Add(new SqlParameter("@Rank2", classificationRank));
                                    para.Add(new SqlParameter("@Rank2CategoryID", classificationRankCategoryID));
                                    para.Add(new SqlParameter("@Rank2CategoryName", classificationRankCategoryName));
                                    sqls.Add(new ExcuteData(updateSql, para.ToArray()));

                                }

                            }
                        }
                    }
                }
                // Errors while running the collected statements are swallowed. The finally clears
                // both lists so nothing carries over to another call.
                try
                {
                    try
                    {
                        if (sqls.Count > 0)
                        {
                            ExcuteData.ExecuteSqls(sqls, tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                finally
                {
                    itemID.Clear();
                    sqls.Clear();
                }
            }
        }

        /// <summary>
        /// 更新listing的配送费和佣金比例
        /// </summary>
        public void UpdateListingCommissionFulfillmentFee(List<Model.Listing.Amazon_Listing> listModel)
        {
            // Updates fulfilment fee and commission rate for listings matched by seller and SKU,
            // setting only the fields that are not null on each model. Models with both fields
            // null are skipped. All updates run together through ExcuteData.ExecuteSqls.
            if (listModel != null && listModel.Count > 0)
            {
                List<ExcuteData> sqls = new List<ExcuteData>();
                foreach (var item in listModel)
                {
                    if (item.CommissionRate != null || item.FulfillmentFee != null)
                    {
                        StringBuilder strSql = new StringBuilder();
                        strSql.Append(" Update Amazon_Listing set ");
                        string wheresql = "";
                        if (item.FulfillmentFee != null) wheresql += "FulfillmentFee=@FulfillmentFee,";
                        if (item.CommissionRate != null) wheresql += "CommissionRate=@CommissionRate,";
                        // Removes the trailing comma from the set list, so with only
                        // CommissionRate the clause is "CommissionRate=@CommissionRate". The guard
                        // above ensures at least one field, so the string is never empty here.
                        wheresql = wheresql.Substring(0, wheresql.Length - 1);
                        strSql.Append(wheresql);
                        strSql.Append("  where SellerSKU=@SellerSKU and SellerID=@SellerID \n");

                        // Both fee parameters are always added; the SQL text does not reference
                        // the one whose field is null.
                        SqlParameter[] parameters = new SqlParameter[] {
                        new SqlParameter("@FulfillmentFee",SqlDbType.Decimal),
                        new SqlParameter("@CommissionRate",SqlDbType.Decimal),
                        new SqlParameter("@SellerSKU", SqlDbType.VarChar,50),
                        new SqlParameter("@SellerID", SqlDbType.VarChar,50)};
                        parameters[0].Value = item.FulfillmentFee;
                        parameters[1].Value = item.CommissionRate;
                        parameters[2].Value = item.SellerSKU;
                        parameters[3].Value = item.SellerID;
                        sqls.Add(new ExcuteData(strSql.ToString(), parameters));
                    }
                }
                if (sqls.Count > 0)
                {
                    ExcuteData.ExecuteSqls(sqls, tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
                }
            }
        }

        /// <summary>
        /// 同步配送费佣金
        /// </summary>
        /// <returns></returns>
        public AjaxResult SyncShippingFeesCommissions(SyncShippingFeesCommissionsRequest req)
        {
            // Re-estimates fees for the given products and writes the results to the listings.
            // Products are grouped per seller, and each seller's account is loaded and
            // initialised. Its products then go to the fee API in groups built with size 20, and
            // each group's rows are saved through UpdateCommissionRate before the next group is
            // requested.
            AjaxResult result = new AjaxResult();
            try
            {
                if (req.amazonProducts != null && req.amazonProducts.Count > 0)
                {
                    //转换为区分店铺的记录
                    List<string> ListSeller = req.amazonProducts.GroupBy(s => s.SellerID).Select(g => g.Key).ToList();

                    List<string> ListErrorMessage = new List<string>();
                    foreach (var SellerID in ListSeller)
                    {
                        var account = new Amazon_AccountBusiness(tokenResponse).GetAccount(SellerID);

                        if (account == null)
                        {
                            result.Status = false;
                            result.Msg = "无效的账号";
                        }
                        else
                        {
                            new Amazon_AccountBusiness(tokenResponse).InitAccountAuthorization(account, false);
                            var amazonProductListResult = req.amazonProducts.FindAll(s => s.SellerID == SellerID);
                            #region 使用SP-API获取
                            if (account?.SPAuthAccount?.Service != null)
                            {
                                List<List<Model.Listing.Request.AmazonProduct>> ListThread = ListHelper.GetListGroup(amazonProductListResult, 20);
                                for (int i = 0; i < ListThread.Count; i++)
                                {
                                    // A null table (a failure already logged inside
                                    // NewFetchFeesEstimate) or an empty one skips the save. A
                                    // failed save is swallowed, so the remaining groups still run.
                                    var TempDataTableCommission = NewFetchFeesEstimate(ListThread[i], account);
                                    if (TempDataTableCommission != null && TempDataTableCommission.Rows.Count > 0)
                                    {
                                        try
                                        {
                                            // The client IP for the log comes from
                                            // HttpContext.Current, so this must run inside a
                                            // request.
                                            UpdateCommissionRate(TempDataTableCommission, tokenResponse.UserID, HttpContext.Current.Request.UserHostAddress.ToString());
                                        }
                                        catch (Exception)
                                        {

                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
                // Reports success once the loop ends, whatever happened in individual groups,
                // because their failures are only logged or swallowed.
                result.Status = true;
                result.Msg = "同步成功";
            }
            catch (Exception ex)
            {
                result.Msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Same request and parsing as NewFetchFeesEstimate, but it returns one
        /// AmazonProductFeesEstimateResponse per result instead of DataTable rows. Failures are
        /// logged and give null.
        /// </summary>
        public List<Model.Listing.Response.AmazonProductFeesEstimateResponse> NewFetchFeesEstimateList(List<Model.Listing.Request.AmazonProduct> productList, Amazon_AccountNew accountNew)
        {
            List<Model.Listing.Response.AmazonProductFeesEstimateResponse> result = new List<Model.Listing.Response.AmazonProductFeesEstimateResponse>();
            try
            {
                List<AmazonSPAPISDK.BaseEntity.RequestParameter> param = new List<AmazonSPAPISDK.BaseEntity.RequestParameter>();
                List<AmazonSPAPISDK.Request.FeesEstimateByIdRequest> feesEstimateByIdRequestList = new List<AmazonSPAPISDK.Request.FeesEstimateByIdRequest>();
                // A product without a currency takes one from any listing of the same seller. When
                // none is found, the product is left out of the request (the return only ends this
                // lambda call), so it gets no result.
                productList.ForEach(k =>
                {
                    if (string.IsNullOrEmpty(k.Currency))
                    {
                        var currency = GetCurrencyForAmazonListing(accountNew.SellerID);
                        if (string.IsNullOrEmpty(currency)) return;
                        k.Currency = currency;
                    }
                    // A product counts as FBA when FulfillmentChannel contains AMAZON in any case.
                    // Such products are estimated as Amazon-fulfilled under FBA_CORE; others are
                    // sent with an empty program.
                    bool isFBA = !string.IsNullOrEmpty(k.FulfillmentChannel) && k.FulfillmentChannel.ToUpper().Contains("AMAZON");
                    feesEstimateByIdRequestList.Add(new AmazonSPAPISDK.Request.FeesEstimateByIdRequest
                    {
                        FeesEstimateRequest = new AmazonSPAPISDK.Request.FeesEstimateRequest()
                        {
                            Identifier = accountNew.MerchantId,
                            MarketplaceId = accountNew.MarketplaceId,
                            IsAmazonFulfilled = isFBA,
                            PriceToEstimateFees = new AmazonSPAPISDK.Response.PriceToEstimateFees()
                            {
                                ListingPrice = new AmazonSPAPISDK.Response.MoneyType()
                                {
                                    Amount = k.Price,
                                    CurrencyCode = k.Currency,
                                }
                            },
                            OptionalFulfillmentProgram = isFBA ? "FBA_CORE" : string.Empty
                        },
                        IdType = AmazonSPAPISDK.Request.IdType.ASIN.ToString(),
                        IdValue = k.Asin
                    });
                });
                param.Add(new AmazonSPAPISDK.BaseEntity.RequestParameter("body", feesEstimateByIdRequestList, AmazonSPAPISDK.BaseEntity.EnumParametersType.Body));
                // A single GetMyFeesEstimates call covers the whole list. A null response returns
                // null before any wait.
                var response = accountNew.SPAuthAccount.Service.MakeRequest(AmazonSPAPISDK.BaseEntity.EnumRequestType.GetMyFeesEstimates, typeof(List<AmazonSPAPISDK.Response.FeesEstimateResult>), param, null, null);
                if (response == null)
                {
                    return null;
                }
                int sayUpAmazonSPAPISleepTime = 10;
                if (response.HttpHeader != null && response.HttpHeader.Count > 0)
                {
                    var dic = response.HttpHeader;
                    if (dic.ContainsKey("x-amzn-RateLimit-Limit"))
                    {
                        object value;
                        dic.TryGetValue("x-amzn-RateLimit-Limit", out value);
                        if (value != null)
                        {
                            if (Convert.ToDecimal(value) != 0)
                            {
                                sayUpAmazonSPAPISleepTime = (int)(Math.Ceiling(1 / Convert.ToDecimal(value)));
                                if (sayUpAmazonSPAPISleepTime > 10)
                                    sayUpAmazonSPAPISleepTime = 10;
                            }
                        }
                    }
                }
                // Same rate-limit wait as the catalog call: ceil(1 / limit) seconds, with 10
                // seconds as both the default and the maximum.
                Thread.Sleep(sayUpAmazonSPAPISleepTime * 1000);
                if (response.IsSuccess)
                {
                    List<AmazonSPAPISDK.Response.FeesEstimateResult> FeesEstimateResult = (List<AmazonSPAPISDK.Response.FeesEstimateResult>)response.DataInfo;
                    FeesEstimateResult.ForEach(k =>
                    {
                        JavaScriptSerializer serializer = new JavaScriptSerializer();
                        QUASATOR.Model.Listing.Response.AmazonProductFeesEstimateResponse FeesEstimate = new QUASATOR.Model.Listing.Response.AmazonProductFeesEstimateResponse();
                        FeesEstimate.SellerID = accountNew.SellerID;
                        FeesEstimate.Asin = k.FeesEstimateIdentifier?.IdValue;
                        FeesEstimate.Amount = k.FeesEstimate?.TotalFeesEstimate?.Amount;
                        // DetailJson keeps every fee line as JSON. A result without FeesEstimate
                        // throws on the next statement, which sends the whole call to the catch
                        // and returns null.
                        FeesEstimate.DetailJson = serializer.Serialize(k.FeesEstimate?.FeeDetailList);
                        k.FeesEstimate.FeeDetailList.ForEach(s =>
                        {
                            if (s.FeeType == "ReferralFee")
                            {
                                //小于0，没有数据，不需要处理
                                //0.00,是因为尺寸属于大件产品，亚马逊给的函数不合理，导致没有佣金
                                if (s.FinalFee.Amount > 0)
                                {
                                    // The commission rate is ReferralFee divided by the price of
                                    // the first requested product with this ASIN, rounded to two
                                    // places with Math.Round's default midpoint-to-even rule. A
                                    // 3.00 fee on 19.99 gives 0.15007, stored as 0.15. A zero or
                                    // negative fee leaves the rate unset.
                                    var plist = productList.FindAll(p =>
                                    {
                                        if (p.Asin == k.FeesEstimateIdentifier.IdValue)
                                        {
                                            return true;
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    });
                                    FeesEstimate.CommissionRate = Math.Round(s.FinalFee.Amount / plist[0].Price, 2);
                                }
                            }
                            if (s.FeeType == "FBAFees")
                            {
                                //小于0，没有数据，不需要处理
                                if (s.FinalFee.Amount > 0)
                                {
                                    // Only a positive FBAFees line sets FulfillmentFee; otherwise
                                    // it stays null.
                                    FeesEstimate.FulfillmentFee = s.FinalFee.Amount;
                                }
                            }
                        });
                        result.Add(FeesEstimate);
                    });
                    return result;
                }
                else
                {
                    // A failed call throws with the serialized error body. The catch below logs
                    // it, and the caller sees only null.
                    var _result = (AmazonSPAPISDK.BaseEntity.ErrorResponseBase)response.ErrorInfo;
                    throw new Exception("GetMyFeesEstimates接口发生异常:" + JsonConvert.SerializeObject(_result));
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("QUASATOR.Business.Listing/NewFetchFeesEstimate", tokenResponse, "Amazon 管理产品", "", "", ex.ToString());
            }
            return null;
        }


        public DataTable NewFetchFeesEstimate(List<Model.Listing.Request.AmazonProduct> productList, Amazon_AccountNew accountNew)
        {
            try
            {
                // The columns are created without a type, so they hold strings. Fields that are
                // never set stay DBNull, and UpdateCommissionRate passes them on as SQL NULL. A
                // product with no positive FBAFees line therefore has its FulfillmentFee cleared
                // when saved.
                DataTable data = new DataTable();
                data.Columns.Add("Asin");
                data.Columns.Add("Amount");
                data.Columns.Add("DetailJson");
                data.Columns.Add("SellerID");
                data.Columns.Add("CommissionRate");
                data.Columns.Add("FulfillmentFee");
                List<AmazonSPAPISDK.BaseEntity.RequestParameter> param = new List<AmazonSPAPISDK.BaseEntity.RequestParameter>();
                List<AmazonSPAPISDK.Request.FeesEstimateByIdRequest> feesEstimateByIdRequestList = new List<AmazonSPAPISDK.Request.FeesEstimateByIdRequest>();
                // The request is built exactly as in NewFetchFeesEstimateList: a missing currency
                // comes from GetCurrencyForAmazonListing, and FBA is detected from
                // FulfillmentChannel.
                productList.ForEach(k =>
                {
                    if (string.IsNullOrEmpty(k.Currency))
                    {
                        var currency = GetCurrencyForAmazonListing(accountNew.SellerID);
                        if (string.IsNullOrEmpty(currency)) return;
                        k.Currency = currency;
                    }
                    bool isFBA = !string.IsNullOrEmpty(k.FulfillmentChannel) && k.FulfillmentChannel.ToUpper().Contains("AMAZON");
                    feesEstimateByIdRequestList.Add(new AmazonSPAPISDK.Request.FeesEstimateByIdRequest
                    {
                        FeesEstimateRequest = new AmazonSPAPISDK.Request.FeesEstimateRequest()
                        {
                            Identifier = accountNew.MerchantId,
                            MarketplaceId = accountNew.MarketplaceId,
                            IsAmazonFulfilled = isFBA,
                            PriceToEstimateFees = new AmazonSPAPISDK.Response.PriceToEstimateFees()
                            {
                                ListingPrice = new AmazonSPAPISDK.Response.MoneyType()
                                {
                                    Amount = k.Price,
                                    CurrencyCode = k.Currency,
                                }
                            },
                            OptionalFulfillmentProgram = isFBA ? "FBA_CORE" : string.Empty
                        },
                        IdType = AmazonSPAPISDK.Request.IdType.ASIN.ToString(),
                        IdValue = k.Asin
                    });
                });
                param.Add(new AmazonSPAPISDK.BaseEntity.RequestParameter("body", feesEstimateByIdRequestList, AmazonSPAPISDK.BaseEntity.EnumParametersType.Body));
                var response = accountNew.SPAuthAccount.Service.MakeRequest(AmazonSPAPISDK.BaseEntity.EnumRequestType.GetMyFeesEstimates, typeof(List<AmazonSPAPISDK.Response.FeesEstimateResult>), param, null, null);
                if (response == null)
                {
                    return null;
                }
                int sayUpAmazonSPAPISleepTime = 10;
                if (response.HttpHeader != null && response.HttpHeader.Count > 0)
                {
                    var dic = response.HttpHeader;
                    if (dic.ContainsKey("x-amzn-RateLimit-Limit"))
                    {
                        object value;
                        dic.TryGetValue("x-amzn-RateLimit-Limit", out value);
                        if (value != null)
                        {
                            if (Convert.ToDecimal(value) != 0)
                            {
                                sayUpAmazonSPAPISleepTime = (int)(Math.Ceiling(1 / Convert.ToDecimal(value)));
                                if (sayUpAmazonSPAPISleepTime > 10)
                                    sayUpAmazonSPAPISleepTime = 10;
                            }
                        }
                    }
                }
                Thread.Sleep(sayUpAmazonSPAPISleepTime * 1000);
                if (response.IsSuccess)
                {
                    List<AmazonSPAPISDK.Response.FeesEstimateResult> FeesEstimateResult = (List<AmazonSPAPISDK.Response.FeesEstimateResult>)response.DataInfo;
                    FeesEstimateResult.ForEach(k =>
                    {
                        JavaScriptSerializer serializer = new JavaScriptSerializer();
                        // Adds one row per fee result, keyed by the ASIN Amazon echoes back and by
                        // this account's SellerID.
                        DataRow row = data.NewRow();
                        row["Amount"] = k.FeesEstimate?.TotalFeesEstimate?.Amount;
                        row["Asin"] = k.FeesEstimateIdentifier?.IdValue;
                        row["DetailJson"] = serializer.Serialize(k.FeesEstimate?.FeeDetailList);
                        row["SellerID"] = accountNew.SellerID;
                        k.FeesEstimate.FeeDetailList.ForEach(s =>
                        {
                            if (s.FeeType == "ReferralFee")
                            {
                                //小于0，没有数据，不需要处理
                                //0.00,是因为尺寸属于大件产品，亚马逊给的函数不合理，导致没有佣金
                                if (s.FinalFee.Amount > 0)
                                {
                                    var plist = productList.FindAll(p =>
                                    {
                                        if (p.Asin == k.FeesEstimateIdentifier.IdValue)
                                        {
                                            return true;
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    });
                                    // Same rate formula as in the list version, stored as text in
                                    // the untyped column.
                                    row["CommissionRate"] = Math.Round(s.FinalFee.Amount / plist[0].Price, 2);
                                }
                            }
                            if (s.FeeType == "FBAFees")
                            {
                                //小于0，没有数据，不需要处理
                                if (s.FinalFee.Amount > 0)
                                {
                                    row["FulfillmentFee"] = s.FinalFee.Amount;
                                }
                            }
                        });
                        data.Rows.Add(row);
                    });
                    return data;
                }
                else
                {
                    var result = (AmazonSPAPISDK.BaseEntity.ErrorResponseBase)response.ErrorInfo;
                    throw new Exception("GetMyFeesEstimates接口发生异常:" + JsonConvert.SerializeObject(result));
                }
            }
            catch (Exception ex)
            {
                // Errors, including a non-success response, are logged with the token and end in
                // null.
                LogHelper.LogError("QUASATOR.Business.Listing/NewFetchFeesEstimate", tokenResponse, "Amazon 管理产品", "", "", ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// 获取BuyBoxPrice
        /// </summary>
        public List<Model.Listing.Response.AmazonBuyboxByProduct> NewFetchBuyBoxPriceList(List<string> itemID, Amazon_AccountNew accountNew)
        {
            // Reads competitive pricing for the given ASINs in one marketplace and returns one
            // AmazonBuyboxByProduct for each returned product that has an ASIN. BuyBoxPrice is the
            // landed price of the entry with condition new, stored beside its listing price and
            // shipping. Every error, including a failed response, ends in null.
            List<Model.Listing.Response.AmazonBuyboxByProduct> lstpriceDt = new List<Model.Listing.Response.AmazonBuyboxByProduct>();
            try
            {
                List<AmazonSPAPISDK.BaseEntity.RequestParameter> param = new List<AmazonSPAPISDK.BaseEntity.RequestParameter>()
                {
                    new AmazonSPAPISDK.BaseEntity.RequestParameter("MarketplaceId",accountNew.MarketplaceId),
                    new AmazonSPAPISDK.BaseEntity.RequestParameter("Asins",itemID),
                    new AmazonSPAPISDK.BaseEntity.RequestParameter("ItemType","Asin"),
                };
                var response = accountNew.SPAuthAccount.Service.MakeRequest(AmazonSPAPISDK.BaseEntity.EnumRequestType.Pricing, typeof(AmazonSPAPISDK.Response.PricingResponse), param, null, null);
                // Same wait as the other SP-API calls, computed before IsSuccess is read. A null
                // response throws into the outer catch and gives null.
                int sayUpAmazonSPAPISleepTime = 10;
                if (response.HttpHeader != null && response.HttpHeader.Count > 0)
                {
                    var dic = response.HttpHeader;
                    if (dic.ContainsKey("x-amzn-RateLimit-Limit"))
                    {
                        object value;
                        dic.TryGetValue("x-amzn-RateLimit-Limit", out value);
                        if (value != null)
                        {
                            if (Convert.ToDecimal(value) != 0)
                            {
                                sayUpAmazonSPAPISleepTime = (int)(Math.Ceiling(1 / Convert.ToDecimal(value)));
                                if (sayUpAmazonSPAPISleepTime > 10)
                                    sayUpAmazonSPAPISleepTime = 10;
                            }
                        }
                    }
                }
                Thread.Sleep(sayUpAmazonSPAPISleepTime * 1000);
                if (response.IsSuccess)
                {
                    try
                    {
                        var successPayload = (AmazonSPAPISDK.Response.PricingResponse)response.DataInfo;
                        var payload = successPayload.payload;
                        foreach (var item in payload)
                        {
                            Model.Listing.Response.AmazonBuyboxByProduct itemDt = new Model.Listing.Response.AmazonBuyboxByProduct();
                            var product = item.Product;
                            if (product.Identifiers != null)
                            {
                                var identifiers = product.Identifiers;
                                if (identifiers.MarketplaceASIN != null)
                                {
                                    var marketplaceASIN = identifiers.MarketplaceASIN;
                                    if (marketplaceASIN.ASIN != null)
                                    {
                                        itemDt.Asin = marketplaceASIN.ASIN;
                                    }
                                }
                            }
                            if (product.CompetitivePricing != null)
                            {
                                var competitivePricing = product.CompetitivePricing;

                                if (competitivePricing.CompetitivePrices != null)
                                {
                                    var competitivePrices = competitivePricing.CompetitivePrices;
                                    foreach (var value in competitivePrices)
                                    {

                                        // The condition is compared case-insensitively. When
                                        // several new entries exist, the last one overwrites the
                                        // earlier values; entries with any other condition are
                                        // ignored, so a product with no new offer keeps its price
                                        // fields unset.
                                        if (value.condition.ToLower() == "new")
                                        {
                                            if (value.Price != null)
                                            {
                                                var price = value.Price;
                                                if (price != null)
                                                {
                                                    itemDt.BuyBoxPrice = price.LandedPrice.Amount;
                                                    itemDt.Price = price.ListingPrice.Amount;
                                                    itemDt.Shipping = price.Shipping.Amount;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Products that came back without an ASIN are dropped.
                            if (itemDt != null && StringHelper.IsNotNull(itemDt.Asin))
                            {
                                lstpriceDt.Add(itemDt);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message);
                    }
                }
                else
                {
                    // The raw HTTP body becomes the exception text, but the outer catch discards
                    // it and the method returns null.
                    var err = response.ErrorInfo as AmazonSPAPISDK.BaseEntity.ErrorResponseBase;
                    throw new Exception(response.HttpResult);
                }
                return lstpriceDt;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// 获取BuyBoxPrice
        /// </summary>
        public DataTable NewFetchBuyBoxPrice(List<string> itemID, Amazon_AccountNew accountNew)
        {
            try
            {
                // DataTable version of NewFetchBuyBoxPriceList with untyped Asin, BuyBoxPrice,
                // Price and Shipping columns. A row is added as soon as its ASIN is known and its
                // prices are filled in afterwards, so products without an ASIN never appear.
                DataTable priceDt = new DataTable();
                priceDt.Columns.Add("Asin");
                priceDt.Columns.Add("BuyBoxPrice");
                priceDt.Columns.Add("Price");
                priceDt.Columns.Add("Shipping");
                List<AmazonSPAPISDK.BaseEntity.RequestParameter> param = new List<AmazonSPAPISDK.BaseEntity.RequestParameter>()
                {
                    new AmazonSPAPISDK.BaseEntity.RequestParameter("MarketplaceId",accountNew.MarketplaceId),
                    new AmazonSPAPISDK.BaseEntity.RequestParameter("Asins",itemID),
                    new AmazonSPAPISDK.BaseEntity.RequestParameter("ItemType","Asin"),
                };
                var response = accountNew.SPAuthAccount.Service.MakeRequest(AmazonSPAPISDK.BaseEntity.EnumRequestType.Pricing, typeof(AmazonSPAPISDK.Response.PricingResponse), param, null, null);
                int sayUpAmazonSPAPISleepTime = 10;
                if (response.HttpHeader != null && response.HttpHeader.Count > 0)
                {
                    var dic = response.HttpHeader;
                    if (dic.ContainsKey("x-amzn-RateLimit-Limit"))
                    {
                        object value;
                        dic.TryGetValue("x-amzn-RateLimit-Limit", out value);
                        if (value != null)
                        {
                            if (Convert.ToDecimal(value) != 0)
                            {
                                sayUpAmazonSPAPISleepTime = (int)(Math.Ceiling(1 / Convert.ToDecimal(value)));
                                if (sayUpAmazonSPAPISleepTime > 10)
                                    sayUpAmazonSPAPISleepTime = 10;
                            }
                        }
                    }
                }
                Thread.Sleep(sayUpAmazonSPAPISleepTime * 1000);
                if (response.IsSuccess)
                {
                    try
                    {
                        var successPayload = (AmazonSPAPISDK.Response.PricingResponse)response.DataInfo;
                        var payload = successPayload.payload;
                        foreach (var item in payload)
                        {
                            DataRow row = priceDt.NewRow();
                            var product = item.Product;
                            if (product.Identifiers != null)
                            {
                                var identifiers = product.Identifiers;
                                if (identifiers.MarketplaceASIN != null)
                                {
                                    var marketplaceASIN = identifiers.MarketplaceASIN;
                                    if (marketplaceASIN.ASIN != null)
                                    {
                                        row["Asin"] = marketplaceASIN.ASIN;
                                        priceDt.Rows.Add(row);
                                    }
                                }
                            }
                            if (product.CompetitivePricing != null)
                            {
                                var competitivePricing = product.CompetitivePricing;

                                if (competitivePricing.CompetitivePrices != null)
                                {
                                    var competitivePrices = competitivePricing.CompetitivePrices;
                                    foreach (var value in competitivePrices)
                                    {

                                        if (value.condition.ToLower() == "new")
                                        {
                                            if (value.Price != null)
                                            {
                                                var price = value.Price;
                                                if (price != null)
                                                {
                                                    row["BuyBoxPrice"] = price.LandedPrice.Amount;
                                                    row["Price"] = price.ListingPrice.Amount;
                                                    row["Shipping"] = price.Shipping.Amount;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message);
                    }
                }
                else
                {
                    var err = response.ErrorInfo as AmazonSPAPISDK.BaseEntity.ErrorResponseBase;
                    throw new Exception(response.HttpResult);
                }
                // The table is returned only when the whole payload was read; any exception
                // discards the partial table and null is returned.
                return priceDt;
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// 根据店铺ID获取货币
        /// </summary>
        /// <param name="sellerId"></param>
        /// <returns></returns>
        private string GetCurrencyForAmazonListing(string sellerId)
        {
            try
            {
                // Takes the currency of any one of the seller's listings that has a non-empty
                // Currency; with no ORDER BY, the database decides which one. No row, or any
                // error, gives an empty string, which makes the fee methods leave the product out.
                var strSql = @"  select top 1 Currency  from Amazon_Listing where SellerID =@SellerID and Isnull(Currency,'')<>'' ";
                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@SellerID",sellerId)
                };
                var currency = UserDbHelperSQL.GetSingle(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strSql, parameters);
                if (currency == null)
                {
                    return string.Empty;
                }
                return currency.ToString();
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// 比较完第一次佣金后更新
        /// </summary>
        /// <param name="dtCommission"></param>
        /// <param name="UserID"></param>
        /// <param name="IP"></param> 
        private void UpdateCommissionRate(DataTable dtCommission, string UserID, string IP)
        {
            // Saves one fee-estimate table, one batch per row. Each batch builds a log message
            // from the old and new values and updates CommissionRate, FulfillmentFee and
            // expectedfulfilmentfee on every listing of that seller and ASIN. It then writes the
            // message to SystemLog. All batches are passed together to ExcuteData.ExecuteSqlTrans.
            if (dtCommission != null && dtCommission.Rows.Count > 0)
            {
                StringBuilder strSql = new StringBuilder();
                List<ExcuteData> sqls = new List<ExcuteData>();
                // Old values come from one non-deleted listing (top 1), but the update has no
                // status filter, so deleted rows with the ASIN change too. @MessageStr is
                // varchar(300), so a longer message is cut at 300 characters.
                var strSqlBase = @"
declare @MessageStr varchar(300)
select top 1  @MessageStr='更新了店铺:'+SellerID+',ASIN:'+ASIN1+'的,配送费:'+CONVERT(varchar,isnull(FulfillmentFee,0))+'->'+CONVERT(varchar,@FulfillmentFee)+',佣金比例：'+CONVERT(varchar,isnull(CommissionRate,0))+'->'+CONVERT(varchar,@CommissionRate)+',expectedfulfilmentfee:'+CONVERT(varchar,ISNULL(expectedfulfilmentfee,0))+'->'+CONVERT(varchar,ISNULL(@FulfillmentFee,0)) 
from Amazon_Listing where SellerID=@SellerID and Asin1=@Asin and Status<>'Deleted'
update Amazon_Listing set CommissionRate =@CommissionRate,expectedfulfilmentfee=@FulfillmentFee,FulfillmentFee=@FulfillmentFee where SellerID=@SellerID and Asin1=@Asin
select @MessageStr
insert into SystemLog(RecordID,OperDate,UserID,IP,Description,MouduleID)
select replace(newid(), '-', '') RecordID,GETDATE(),@UserID,@IP,@MessageStr,'301001'
                ";
                // Values are passed as stored in the row, so DBNull fields become SQL NULL and a
                // missing commission or fee clears that column.
                foreach (var item in dtCommission.Rows)
                {
                    List<SqlParameter> SqlParameter = new List<SqlParameter>();
                    SqlParameter.Add(new SqlParameter("@SellerID", ((DataRow)item)["SellerID"]));
                    SqlParameter.Add(new SqlParameter("@CommissionRate", ((DataRow)item)["CommissionRate"]));
                    SqlParameter.Add(new SqlParameter("@FulfillmentFee", ((DataRow)item)["FulfillmentFee"]));
                    SqlParameter.Add(new SqlParameter("@Asin", ((DataRow)item)["Asin"]));
                    SqlParameter.Add(new SqlParameter("@UserID", UserID));
                    SqlParameter.Add(new SqlParameter("@IP", IP));
                    sqls.Add(new ExcuteData() { ExcuteSql = strSqlBase, Paramters = SqlParameter.ToArray() });
                }
                ExcuteData.ExecuteSqlTrans(sqls, tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            }
        }

        /// <summary>
        /// 批量修改商品单价
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public AjaxResult BathUpdatePrice(BathUpdatePriceRequest req)
        {
            // Applies one price rule to the selected listings and records each new price as an
            // Unsubmit row in Amazon_ChangePriceTask. It then copies the new prices into
            // Amazon_Listing with a log line and uploads the pending tasks of the affected sellers
            // as a price feed. Listings of sellers the user may not access are skipped. Any
            // exception is swallowed, and the result is returned as it stood.
            AjaxResult result = new AjaxResult();
            try
            {
                //类型
                List<string> Types = new List<string>()
                        {"increasepercent","increaseamount","setamountto","decreasepercent","decreaseamount"};
                //type分类,备注做下处理
                string remark = "批量调整单价：" + req.ChangePriceType + "," + req.PriceChange.ToString();
                // The remark keeps the raw type code and amount; each code is then replaced by a
                // readable label for the log.
                remark = remark.Replace("increasepercent", "增加百分比%").Replace("increaseamount", "增加金额").Replace("setamountto", "设置为").Replace("decreasepercent", "减少百分比%").Replace("decreaseamount", "减少金额%");

                // Only the five listed type codes are accepted. Anything else returns at once with
                // an error message and no database work.
                if (!Types.Contains(req.ChangePriceType))
                {
                    result.Msg = "类型不对";
                    return result;
                }

                // These are the seller IDs the user may access. With none, nothing is changed and
                // a permission message is returned.
                List<SellerIDResponse> SellerIDList = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
                List<string> SellerIDs = new List<string>();
                if (SellerIDList != null && SellerIDList.Count > 0)
                {
                    foreach (var id in SellerIDList)
                    {
                        SellerIDs.Add(id.SellerID);
                    }
                }
                if (SellerIDs.Count > 0)
                {
                    // req.Ids is joined here and reparsed to integers inside GetListingListByID
                    // before it reaches the SQL.
                    DataTable ListResult = GetListingListByID(string.Join(",", req.Ids));

                    if (ListResult != null && ListResult.Rows.Count > 0)
                    {
                        StringBuilder MessageStr = new StringBuilder();

                        // The columns are named after Amazon_ChangePriceTask columns for the bulk
                        // insert below. QuantityAvailable, MinPrice, MaxPrice, RecordID and
                        // OldQuantity are never set, so these task rows carry only a price.
                        DataTable table = new DataTable();
                        table.Columns.Add(new DataColumn("SellerID", typeof(System.String)));
                        table.Columns.Add(new DataColumn("Sku", typeof(string)));
                        table.Columns.Add(new DataColumn("ListingPrice", typeof(decimal)));
                        table.Columns.Add(new DataColumn("QuantityAvailable", typeof(int)));
                        table.Columns.Add(new DataColumn("AddUser", typeof(string)));
                        table.Columns.Add(new DataColumn("AddTime", typeof(DateTime)));
                        table.Columns.Add(new DataColumn("Status", typeof(string)));
                        table.Columns.Add(new DataColumn("RecordID", typeof(string)));
                        table.Columns.Add(new DataColumn("CheckUserID", typeof(string)));
                        table.Columns.Add(new DataColumn("CheckDate", typeof(DateTime)));
                        table.Columns.Add(new DataColumn("OldPrice", typeof(decimal)));
                        table.Columns.Add(new DataColumn("OldQuantity", typeof(int)));
                        table.Columns.Add(new DataColumn("MinPrice", typeof(decimal)));
                        table.Columns.Add(new DataColumn("MaxPrice", typeof(decimal)));
                        List<string> sellerids = new List<string>();

                        foreach (DataRow item in ListResult.Rows)
                        {
                            if (!SellerIDs.Contains(item["SellerID"].ToString()))
                            {
                                continue;
                            }
                            //sku
                            var sku = item["SellerSKU"].ToString();
                            // The current price is parsed with the thread culture. A NULL Price
                            // gives an empty string, decimal.Parse throws, and the outer catch
                            // ends the whole call.
                            decimal jgd = decimal.Parse(item["Price"].ToString());
                            decimal price = 0;
                            //type分类
                            if (req.ChangePriceType == "increasepercent")
                            {
                                // increasepercent adds PriceChange percent of the current price,
                                // and decreasepercent subtracts it.
                                price = jgd + req.PriceChange / 100 * jgd;
                            }
                            else if (req.ChangePriceType == "increaseamount")
                            {
                                // Fixed amounts: increaseamount 2 on 10.00 gives 12.00, and
                                // setamountto ignores the current price. The final else is
                                // decreaseamount, the only code left after the check above.
                                price = jgd + req.PriceChange;
                            }
                            else if (req.ChangePriceType == "setamountto")
                            {
                                price = req.PriceChange;
                            }
                            else if (req.ChangePriceType == "decreasepercent")
                            {
                                price = jgd - req.PriceChange / 100 * jgd;
                            }
                            else
                            {
                                price = jgd - req.PriceChange;
                            }
                            // New prices below 1 are not queued; their SKUs are collected in the
                            // message instead. decreaseamount 5 on 4.50 gives -0.50 and is
                            // skipped.
                            if (price < 1)
                            {
                                MessageStr.Append(sku + "，因调整后价格小于1，不执行调整\r\n");
                            }
                            else
                            {
                                // Each seller is listed once, so the upload runs once per seller.
                                if (!sellerids.Contains(item["SellerID"].ToString()))
                                {
                                    sellerids.Add(item["SellerID"].ToString());
                                }
                                //此处是删除原有数据不需要更新，然后添加一条新数据安排执行任务。
                                DataRow dr = table.NewRow();
                                dr["SellerID"] = item["SellerID"];
                                dr["Sku"] = item["SellerSKU"];
                                dr["AddUser"] = tokenResponse.UserID;
                                dr["AddTime"] = DateTime.Now;
                                dr["OldPrice"] = jgd;
                                dr["ListingPrice"] = price;
                                dr["CheckUserID"] = tokenResponse.UserID;
                                dr["CheckDate"] = DateTime.Now;
                                // Unsubmit is the status UploadAmazonPriceOrQTY passes to
                                // GetTaskList, so the upload below picks up these rows.
                                dr["Status"] = "Unsubmit";
                                table.Rows.Add(dr);
                            }
                        }
                        if (table != null && table.Rows.Count > 0)
                        {
                            // Bulk-inserts the task rows with 500 passed as the batch size. The
                            // listing prices and the upload follow only when this returns true, so
                            // a failed insert leaves the listings unchanged.
                            bool trans = UserDbHelperSQL.ExecuteTransactionScopeInsert(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), table, "Amazon_ChangePriceTask", 500);
                            if (trans)
                            {
                                //添加执行记录 修改价格日志
                                BathUpdatePrice(table, tokenResponse.UserID, HttpContext.Current.Request.UserHostAddress, remark);

                                //上传到亚马逊
                                UploadAmazonPriceOrQTY(sellerids);

                                result.Status = true;
                                result.Msg = "保存成功";
                                // Skipped SKUs are appended to the success message.
                                if (MessageStr.ToString() != "")
                                {
                                    result.Msg += "，" + MessageStr.ToString();
                                }
                            }
                            else
                            {
                                result.Status = false;
                                result.Msg = "保存失败";
                            }
                        }
                        else
                        {
                            // Every selected listing was either skipped or belonged to a seller
                            // the user may not access; the message lists the skipped SKUs.
                            result.Status = false;
                            result.Msg = "保存失败，" + MessageStr.ToString();
                        }
                    }
                    else
                    {
                        result.Msg = "未查询到要更新的List";
                    }
                }
                else
                {
                    result.Msg = "没有相关的权限";
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Writes the new prices to Amazon_Listing and one SystemLog line per SKU. Each row's
        /// update and log form one batch, and all batches run through ExcuteData.ExecuteSqls.
        /// </summary>
        private void BathUpdatePrice(DataTable dt, string UserID, string IP, string Remark)
        {

            List<ExcuteData> sqls = new List<ExcuteData>();
            foreach (DataRow item in dt.Rows)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(" Update Amazon_Listing set Price=@Price  where SellerSKU=@SellerSKU and SellerID=@SellerID ");
                sb.AppendLine("insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description)  select @recordId,GETDATE(),@userID,@ip,'',@desc");
                string sellerid = item["SellerID"].ToString();
                string sku = item["Sku"].ToString();
                decimal price = decimal.Parse(item["ListingPrice"].ToString());
                // Each log line gets a new GUID record ID and a description made of the seller,
                // the SKU and the shared remark.
                string recordid = DefaultFunction.GetGuid();
                string desc = $"SellerID:{sellerid},SKU:{sku}," + Remark;
                SqlParameter[] par = new SqlParameter[] { new SqlParameter("@Price", price), new SqlParameter("@SellerSKU", sku), new SqlParameter("@SellerID", sellerid), new SqlParameter("@recordId", recordid), new SqlParameter("@userID", UserID), new SqlParameter("@ip", IP), new SqlParameter("@desc", desc) };

                sqls.Add(new ExcuteData(sb.ToString(), par));
            }
            if (sqls.Count > 0)
            {
                ExcuteData.ExecuteSqls(sqls, tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            }
        }

        /// <summary>
        /// For each seller, collects the Unsubmit price tasks and writes them as a tab-separated
        /// price-and-quantity flat file under the site's Listing/exportfile folder. It submits the
        /// file as an Amazon feed through RequestFeed and, on success, marks the written tasks
        /// Submitted with the feed ID. An error for one seller is swallowed, and the next seller is
        /// processed.
        /// </summary>
        public void UploadAmazonPriceOrQTY(List<String> sellerids)
        {
            try
            {
                foreach (string sellerid in sellerids)
                {
                    try
                    {
                        var account = new Amazon_AccountBusiness(tokenResponse).GetAccount(sellerid);
                        if (account != null && !string.IsNullOrEmpty(account.SellerID))
                        {
                            new Amazon_AccountBusiness(tokenResponse).InitAccountAuthorization(account, false);

                            // Passes Unsubmit, the seller and a time ten minutes ahead to
                            // GetTaskList; only Tables[0] is read.
                            DataSet dsnew = new Amazon_ChangePriceTaskBussiness(tokenResponse).GetTaskList("Unsubmit", account.SellerID, "", DateTime.Now.AddMinutes(10));
                            if (dsnew != null && dsnew.Tables[0].Rows.Count > 0)
                            {
                                // The file name combines the company ID with the time down to
                                // ten-millionths of a second, and the folder changes each day, so
                                // two uploads rarely share a path.
                                string FileName = string.Format("updateprice{0}_{1}.xlsx", tokenResponse.CompanyID, DateTime.Now.ToString("HH_mm_fffffff"));
                                String path = HttpContext.Current.Server.MapPath("~/") + "\\Listing\\exportfile\\" + DateTime.Now.ToString("yyyy-MM-dd") + "/";
                                string filePath = path + FileName;
                                if (!Directory.Exists(path))
                                {
                                    Directory.CreateDirectory(path);
                                }

                                //写入内存流
                                using (MemoryStream sm = new MemoryStream())
                                {
                                    // IDs of the tasks actually written to the file; only these
                                    // are marked Submitted afterwards.
                                    List<int> rows = new List<int>();//修改成功后的ID
                                    // The file is written in the system default encoding.
                                    StreamWriter sw = new StreamWriter(sm, Encoding.Default);
                                    // Header row of the flat file; each data line has the same
                                    // five tab-separated fields in this order.
                                    sw.WriteLine("sku\tprice\tquantity\tminimum-seller-allowed-price\tmaximum-seller-allowed-price");

                                    for (int i = 0; i < dsnew.Tables[0].Rows.Count; i++)
                                    {
                                        DataRow dr = dsnew.Tables[0].Rows[i];
                                        // A task whose price, quantity, minimum and maximum are
                                        // all empty is skipped and stays Unsubmit.
                                        if (string.IsNullOrEmpty(dr["ListingPrice"].ToString().Trim()) && string.IsNullOrEmpty(dr["QuantityAvailable"].ToString().Trim())
                                            && string.IsNullOrEmpty(dr["MinPrice"].ToString().Trim()) && string.IsNullOrEmpty(dr["MaxPrice"].ToString().Trim()))
                                        {
                                            continue;
                                        }

                                        //修改已上传后记录的id
                                        rows.Add(int.Parse(dr["ID"].ToString()));

                                        //sku
                                        sw.Write(dr["Sku"].ToString().Trim());
                                        sw.Write("\t"); //为"\t" 的数据为NULL的情况也需要写 \t
                                                        //价格
                                        if (string.IsNullOrEmpty(dr["ListingPrice"].ToString().Trim())) sw.Write("");
                                        else
                                        {
                                            //欧洲站的价格需要把小数点换成逗号
                                            if (
                                                       account.MarketplaceName.Trim().ToLower().Equals("amazon.de")
                                                    || account.MarketplaceName.Trim().ToLower().Equals("amazon.es")
                                                    || account.MarketplaceName.Trim().ToLower().Equals("amazon.fr")
                                                    || account.MarketplaceName.Trim().ToLower().Equals("amazon.it")
                                                    || account.MarketplaceName.Trim().ToLower().Equals("amazon.nl")
                                                    || account.MarketplaceName.Trim().ToLower().Equals("amazon.pl")
                                                    || account.MarketplaceName.Trim().ToLower().Equals("amazon.se")
                                                    || account.MarketplaceName.Trim().ToLower().Equals("amazon.com.tr")
                                                    || account.MarketplaceName.Trim().ToLower().Equals("amazon.com.be")
                                                )
                                            {
                                                // For the marketplaces named in the condition above,
                                                // the decimal point becomes a comma, so 12.99 is
                                                // written as 12,99.
                                                sw.Write(dr["ListingPrice"].ToString().Trim().Replace(".", ","));
                                            }
                                            else
                                            {
                                                sw.Write(dr["ListingPrice"].ToString().Trim());   //这里不能写回车 否则会导致对应列错误
                                            }
                                        }
                                        sw.Write("\t");
                                                       //数量
                                        if (string.IsNullOrEmpty(dr["QuantityAvailable"].ToString().Trim())) sw.Write("");
                                        else sw.Write(dr["QuantityAvailable"].ToString().Trim());

                                        sw.Write("\t");
                                        //最低价
                                        if (string.IsNullOrEmpty(dr["MinPrice"].ToString().Trim())) sw.Write("");
                                        else sw.Write(dr["MinPrice"].ToString().Trim());
                                        sw.Write("\t");
                                        //最高价
                                        if (string.IsNullOrEmpty(dr["MaxPrice"].ToString().Trim())) sw.Write("");
                                        else sw.Write(dr["MaxPrice"].ToString().Trim());
                                        sw.WriteLine();
                                    }

                                    sw.Flush();
                                    // Closing the writer also closes the MemoryStream, but ToArray
                                    // still returns its contents after close, and the file write
                                    // below relies on that.
                                    sw.Close();

                                    //流写入文件
                                    FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate);
                                    // The whole buffer is written to filePath. OpenOrCreate opens
                                    // an existing file without truncating it.
                                    BinaryWriter bw = new BinaryWriter(fs);
                                    bw.Write(sm.ToArray());
                                    fs.Close();
                                    fs.Dispose();
                                    sm.Close();
                                    sm.Dispose();
                                    // The feed is sent only when the account has an SP-API
                                    // service. Without one, the file stays on disk and the tasks
                                    // stay Unsubmit.
                                    if (account?.SPAuthAccount?.Service != null)
                                    {
                                        // Trim('_') strips the outer underscores, so the feed type
                                        // sent is POST_FLAT_FILE_PRICEANDQUANTITYONLY_UPDATE_DATA.
                                        AjaxResult resultObj = RequestFeed(account, filePath, "_POST_FLAT_FILE_PRICEANDQUANTITYONLY_UPDATE_DATA_".Trim('_'));
                                        if (resultObj.Status)
                                        {
                                            // resultObj.Msg holds the feed ID from RequestFeed and
                                            // is stored with the new task status.
                                            new Amazon_ChangePriceTaskBussiness(tokenResponse).UpdateTaskStatus(rows, "Submitted", account.SellerID, resultObj.Msg);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 公用 提交上传请求
        /// </summary>
        /// <param name="bsmaccount"></param>
        /// <param name="filePath"></param>
        /// <param name="requestFeedType"></param>
        private AjaxResult RequestFeed(Amazon_AccountNew bsmaccount, string filePath, string requestFeedType)
        {
            // Submits a file in two SP-API steps. createFeedDocument returns an upload target, and
            // the file is uploaded to it. createFeed then registers that document ID under the
            // given feed type and the account's marketplace. On success Msg holds the new feed ID
            // and Status is true; a failed step or an exception gives Status false and a failure
            // message.
            AjaxResult ajaxResult = new AjaxResult();
            try
            {
                AmazonSPAPISDK.Request.CreateFeedDocumentRequest request = new AmazonSPAPISDK.Request.CreateFeedDocumentRequest();
                // The same content type is passed to the upload call below.
                request.contentType = "text/xml";
                List<AmazonSPAPISDK.BaseEntity.RequestParameter> param = new List<AmazonSPAPISDK.BaseEntity.RequestParameter>()
                {
                    new AmazonSPAPISDK.BaseEntity.RequestParameter(null, request, AmazonSPAPISDK.BaseEntity.EnumParametersType.Body),
                };
                var response = bsmaccount.SPAuthAccount.Service.MakeRequest(AmazonSPAPISDK.BaseEntity.EnumRequestType.CreateFeedDocument, typeof(AmazonSPAPISDK.Response.CreateFeedDocumentResponse), param, null, null);
                if (response.IsSuccess)
                {
                    AmazonSPAPISDK.Response.CreateFeedDocumentResponse createFeedDocumentResponse = (AmazonSPAPISDK.Response.CreateFeedDocumentResponse)response.DataInfo;
                    AmazonSPAPISDK.AmazonSPAPIServiceClient.CreateFeedDocument(createFeedDocumentResponse.payload, filePath, request.contentType);
                    AmazonSPAPISDK.Request.CreateFeedRequest createFeedRequest = new AmazonSPAPISDK.Request.CreateFeedRequest();
                    createFeedRequest.feedType = requestFeedType;
                    createFeedRequest.inputFeedDocumentId = createFeedDocumentResponse.payload.feedDocumentId;
                    createFeedRequest.marketplaceIds = new List<string> { bsmaccount.MarketplaceId };
                    param = new List<AmazonSPAPISDK.BaseEntity.RequestParameter>()
                    {
                        new AmazonSPAPISDK.BaseEntity.RequestParameter(null, createFeedRequest, AmazonSPAPISDK.BaseEntity.EnumParametersType.Body),
                    };
                    response = bsmaccount.SPAuthAccount.Service.MakeRequest(AmazonSPAPISDK.BaseEntity.EnumRequestType.CreateFeed, typeof(AmazonSPAPISDK.Response.CreateFeedResponse), param, null, null);
                    if (response.IsSuccess)
                    {
                        AmazonSPAPISDK.Response.CreateFeedResponse createFeedResponse = (AmazonSPAPISDK.Response.CreateFeedResponse)response.DataInfo;
                        ajaxResult.Msg = createFeedResponse.payload.feedId;
                        ajaxResult.Status = true;
                    }
                    else
                    {
                        ajaxResult.Status = false;
                        ajaxResult.Msg = "上传失败";
                    }
                }
                else
                {
                    ajaxResult.Status = false;
                    ajaxResult.Msg = "上传失败";
                }
            }
            catch (Exception ex)
            {
                ajaxResult.Status = false;
                ajaxResult.Msg = "上传失败：" + ex.Message;
            }
            return ajaxResult;
        }

        /// <summary>
        /// 根据ID获取Listing
        /// </summary>
        /// <param name="Ids"></param>
        /// <returns></returns>
        private DataTable GetListingListByID(string Ids)
        {
            // Ids arrives as comma text; strToListInt turns it into integers, so only numbers
            // reach the IN list. NewPrice is a zero placeholder column of type decimal(18,2).
            List<int> _Ids = UIHelper.strToListInt(Ids);
            string sql = string.Format(@"select ID,SellerID,SellerSKU,Price,ASIN1 ASIN,CONVERT(decimal(18,2),0) NewPrice from Amazon_Listing where id in({0})", string.Join(",", _Ids));
            return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), sql).Tables[0];
        }

        public DataTable GetListingBySellerIDAndSku(string sellerID, string sku)
        {
            StringBuilder sqlBuilder = new StringBuilder();
            // Returns a table with the listing's FulfillmentChannel; the table is empty when the
            // seller and SKU do not exist.
            sqlBuilder.Append(" select FulfillmentChannel from Amazon_Listing where  SellerID=@SellerID and SellerSKU=@SellerSKU ");
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@SellerID",sellerID),
                new SqlParameter("@SellerSKU",sku)
            };
            var table = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), sqlBuilder.ToString(), param);
            return table.Tables[0];
        }

        /// <summary>
        /// 根据查询手动请求队列
        /// </summary>
        /// <param name="SellerID"></param>
        /// <returns></returns>
        public DataSet GetManualReportRequest(string SellerID)
        {
            try
            {
                // Returns the seller's newest submitted manual report request and the minutes
                // since it, in the Minute column; no row means nothing is pending. This reads
                // QUASATORCodeDBConn, not the tenant database.
                var strsql = @"SELECT  *,DATEDIFF(Minute,a.MaxRequestTime,GETDATE()) 'Minute' FROM ( SELECT SellerID,MAX(RequestTime) as MaxRequestTime 
                FROM AmazonManualReportRequest where [Status]='submitted' GROUP BY SellerID ) AS a
                WHERE a.SellerID=@SellerID";
                SqlParameter[] parameters = new SqlParameter[] {
                    new SqlParameter("@SellerID",SellerID)
                };
                var dataset = UserDbHelperSQL.Query(QUASATORCodeDBConn.ToDBConneactionDESDecrype(), strsql, parameters);
                return dataset;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 添加开通店铺手动请求队列
        /// </summary>
        /// <returns></returns>
        public AjaxResult AddAmazonManualReportRequest(int CompanyID, string SellerID, string UserID, string RequestType)
        {
            AjaxResult result = new AjaxResult();
            try
            {
                // Queues a manual report request as submitted at the current time in
                // QUASATORCodeDBConn, the database GetManualReportRequest reads. On success the
                // result is returned as constructed; on error Status is false and Msg carries the
                // message.
                var strInsert = @"insert into AmazonManualReportRequest(CompanyID,SellerID,RequestType,RequestTime,[Status],Updater,UpdateTime)
            select @CompanyID ,@SellerID,@RequestType,GETDATE(),'submitted',@UserID,GETDATE()";
                SqlParameter[] parameters = new SqlParameter[] {
                    new SqlParameter("@CompanyID",CompanyID),
                    new SqlParameter("@SellerID",SellerID),
                    new SqlParameter("@RequestType",RequestType),
                    new SqlParameter("@UserID",UserID)
                };
                UserDbHelperSQL.ExecuteSql(QUASATORCodeDBConn.ToDBConneactionDESDecrype(), strInsert, parameters);
            }
            catch (Exception ex)
            {
                result.Status = false;
                result.Msg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="sellerID"></param>
        /// <param name="sku"></param>
        /// <param name="price"></param>
        /// <param name="qty"></param>
        /// <returns></returns>
        public AjaxResult updateListingPrice(string sellerID, string sku, string price, string qty, string MaxPriceStr, string MinPriceStr)
        {
            AjaxResult result = new AjaxResult();
            try
            {
                StringBuilder _sql = new StringBuilder();
                _sql.Append("update Amazon_Listing set ");
                // Only non-empty inputs are set. Each fragment except Price starts with a comma,
                // and Trim(',') drops a leading one. So qty alone gives "Quantity=@Quantity", and
                // price plus max gives "Price=@Price,MaxPrice=@MaxPrice". With all four empty the
                // SET list is empty, SQL Server rejects the statement, and the error lands in Msg.
                string sqlStr = string.Empty;
                if (!string.IsNullOrEmpty(price)) sqlStr += "Price=@Price";
                if (!string.IsNullOrEmpty(qty)) sqlStr += ",Quantity=@Quantity";
                if (!string.IsNullOrEmpty(MaxPriceStr)) sqlStr += ",MaxPrice=@MaxPrice";
                if (!string.IsNullOrEmpty(MinPriceStr)) sqlStr += ",MinPrice=@MinPrice";
                _sql.Append(sqlStr.Trim(','));
                _sql.Append(" where SellerID=@SellerID and SellerSKU=@SellerSKU ");
                // Values are passed as strings for SQL Server to convert to the column types. Only
                // the parameters named in the SET list are used, and each of those has a non-empty
                // value.
                SqlParameter[] para = new SqlParameter[] {
                    new SqlParameter("@Price",price),
                    new SqlParameter("@MinPrice",MinPriceStr),
                    new SqlParameter("@MaxPrice",MaxPriceStr),
                    new SqlParameter("@Quantity",qty),
                    new SqlParameter("@SellerID",sellerID),
                    new SqlParameter("@SellerSKU",sku)
                };
                UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), _sql.ToString(), para);
            }
            catch (Exception ex)
            {
                result.Status = false;
                result.Msg = "保存失败：" + ex.Message;
            }
            return result;
        }

        public DataListResponse<Model.Listing.Response.SyncTimeResponse> GetSyncTimeList(IDictionary<string, object> transferParams)
        {
            BaseBLL<Model.Listing.Response.SyncTimeResponse> db = new BaseBLL<Model.Listing.Response.SyncTimeResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);

            DataListResponse<Model.Listing.Response.SyncTimeResponse> result = new DataListResponse<Model.Listing.Response.SyncTimeResponse>();

            // Key is written into the SQL as a column name, so it must first look like a plain
            // identifier: a letter or underscore, then letters, digits or underscores. Anything
            // else returns an empty result.
            if (!Regex.IsMatch(transferParams["Key"].ToString(), @"^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                return result;
            }
            //Sql主表
            string SqlFromTable = "";
            //根据所选时间排序，准确获取最新同步时间店铺
            switch (transferParams["Key"].ToString())
            {
                // UpdateTime means the newest listing UpdateTime per valid seller, taken over
                // active and inactive listings. Any other Key is read as a column of
                // Amazon_Account, limited to valid accounts where that column is not null.
                case "UpdateTime":
                    SqlFromTable = "SELECT {0} {1} FROM ( SELECT a.SellerID,MAX(a.UpdateTime) as UpdateTime FROM Amazon_Listing as a INNER JOIN Amazon_Account as b ON a.SellerID = b.SellerID WHERE b.IsValid=''1'' AND a.Status in(''active'',''inactive'') GROUP BY a.SellerID ) AS a";
                    break;

                default:
                    SqlFromTable = "SELECT {0} {1} FROM ( SELECT * FROM Amazon_Account WHERE IsValid = 1 AND " + transferParams["Key"] + " IS NOT NULL ) AS a ";
                    break;
            }

            //主表关联数据结构语句
            string SqlSelect = " SellerID," + transferParams["Key"] + " AS LastUpdateTime ";
            // Sorts newest first on the chosen column, which is returned as LastUpdateTime.
            string OrderByColumn = " ORDER BY " + transferParams["Key"] + " DESC";

            StringBuilder SqlBuilder = new StringBuilder();
            SqlBuilder.Append("set nocount on\n"
                                           + "declare @ExecSql varchar(max)\n"
                                           + "declare @SqlCondition varchar(max)\n"
                                           + "set @ExecSql = ''  --初始化\n"
                                           + "set @SqlCondition = ''  --初始化\n");
            // Same TOP / NOT IN paging as GetAmazonListingList, keyed on SellerID; @SqlCondition
            // stays empty in this method. Page 2 with size 10 excludes the first 10 SellerIDs in
            // the same order.
            SqlBuilder.Append("set @ExecSql = '" + string.Format(SqlFromTable, "top ' + str(" + transferParams["PageSize"].ToString() + ") + '", SqlSelect) + "'\n");
            if (transferParams["PageIndex"].ToString() == "1")
            {
                SqlBuilder.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + OrderByColumn + "'\n");
            }
            else
            {
                SqlBuilder.Append("set @ExecSql = @ExecSql + ' and  SellerID not in (" + string.Format(SqlFromTable, "top ' + str((" + transferParams["PageIndex"].ToString() + " - 1) * " + transferParams["PageSize"].ToString() + ") + '", "SellerID") + "' + @SqlCondition + '" + OrderByColumn + ")' + @SqlCondition + '" + OrderByColumn + "'\n");
            }
            SqlBuilder.Append("set @ExecSql = @ExecSql + ' " + string.Format(SqlFromTable, "", "count(*)") + "' + @SqlCondition\n");
            SqlBuilder.Append("exec(@ExecSql)\n");

            try
            {
                DataSet ResultSet = db.GetDataSetAll(SqlBuilder.ToString());
                // As in the listing query, the page is Tables[0] and the count Tables[1]; any
                // error returns the empty response.
                result.Total = (int)ResultSet.Tables[1].Rows[0]["column1"];
                result.List = ResultSet.Tables[0].ToDataList<Model.Listing.Response.SyncTimeResponse>();
            }
            catch (Exception)
            {
            }

            return result;
        }

        #region 获取我的Managed产品申请调价记录

        /// <summary>
        /// 保存商业价格调价记录
        /// </summary>
        /// <returns></returns>
        public AjaxResult SaveBusinessPrice(SaveBusinessPriceRequest req)
        {
            AjaxResult result = new AjaxResult();
            try
            {
                // One GUID in 32-digit form links the task row to its
                // Amazon_ChangePriceTaskGenerated header.
                string RecordID = Guid.NewGuid().ToString("N");
                DataTable table = new DataTable();
                table.Columns.Add(new DataColumn("SellerID", typeof(System.String)));
                table.Columns.Add(new DataColumn("Sku", typeof(string)));
                table.Columns.Add(new DataColumn("BusinessPrice", typeof(decimal)));
                table.Columns.Add(new DataColumn("quantityPriceType", typeof(string)));
                table.Columns.Add(new DataColumn("minquantity1", typeof(int)));
                table.Columns.Add(new DataColumn("quantityPrice1", typeof(decimal)));
                table.Columns.Add(new DataColumn("minquantity2", typeof(int)));
                table.Columns.Add(new DataColumn("quantityPrice2", typeof(decimal)));
                table.Columns.Add(new DataColumn("minquantity3", typeof(int)));
                table.Columns.Add(new DataColumn("quantityPrice3", typeof(decimal)));
                table.Columns.Add(new DataColumn("minquantity4", typeof(int)));
                table.Columns.Add(new DataColumn("quantityPrice4", typeof(decimal)));
                table.Columns.Add(new DataColumn("minquantity5", typeof(int)));
                table.Columns.Add(new DataColumn("quantityPrice5", typeof(decimal)));
                table.Columns.Add(new DataColumn("DataType", typeof(string)));
                table.Columns.Add(new DataColumn("AddUser", typeof(string)));
                table.Columns.Add(new DataColumn("AddTime", typeof(DateTime)));
                table.Columns.Add(new DataColumn("Status", typeof(string)));
                table.Columns.Add(new DataColumn("RecordID", typeof(string)));

                DataRow dr = table.NewRow();
                dr["SellerID"] = QUASATOR.Common.StringHelper.NullToString(req.SellerID);
                dr["SKU"] = QUASATOR.Common.StringHelper.NullToString(req.Sku);
                dr["BusinessPrice"] = req.BusinessPrice;
                // quantityPriceType is stored only when tier 1 is valid. Each tier's minimum
                // quantity and price are stored only when both are above zero, and left NULL
                // otherwise. Tiers are independent, so tier 3 can be set while tier 2 is empty.
                if (!string.IsNullOrEmpty(req.quantityPriceType) && req.minquantity1 > 0 && req.quantityPrice1 > 0)
                {
                    dr["quantityPriceType"] = QUASATOR.Common.StringHelper.NullToString(req.quantityPriceType);
                }
                if (req.minquantity1 > 0 && req.quantityPrice1 > 0)
                {
                    dr["minquantity1"] = req.minquantity1;
                    dr["quantityPrice1"] = req.quantityPrice1;
                }
                if (req.minquantity2 > 0 && req.quantityPrice2 > 0)
                {
                    dr["minquantity2"] = req.minquantity2;
                    dr["quantityPrice2"] = req.quantityPrice2;
                }
                if (req.minquantity3 > 0 && req.quantityPrice3 > 0)
                {
                    dr["minquantity3"] = req.minquantity3;
                    dr["quantityPrice3"] = req.quantityPrice3;
                }
                if (req.minquantity4 > 0 && req.quantityPrice4 > 0)
                {
                    dr["minquantity4"] = req.minquantity4;
                    dr["quantityPrice4"] = req.quantityPrice4;
                }
                if (req.minquantity5 > 0 && req.quantityPrice5 > 0)
                {
                    dr["minquantity5"] = req.minquantity5;
                    dr["quantityPrice5"] = req.quantityPrice5;
                }

                dr["AddUser"] = tokenResponse.UserID;
                dr["AddTime"] = DateTime.Now;
                dr["Status"] = "Unsubmit";
                dr["DataType"] = "BusinessPrice";
                dr["RecordID"] = RecordID;
                table.Rows.Add(dr);

                // The header row is inserted through Add before the task row. Status becomes true
                // only when the task insert succeeds, so a failure there leaves the header row in
                // place without a task.
                if (table.Rows.Count > 0)
                {
                    #region 批量任务执行记录
                    QUASATOR.Model.Listing.Amazon_ChangePriceTaskGenerated model = new QUASATOR.Model.Listing.Amazon_ChangePriceTaskGenerated();
                    model.SellerID = QUASATOR.Common.StringHelper.NullToString(req.SellerID);
                    model.GenerateUserID = tokenResponse.UserID;
                    model.GenerateTime = DateTime.Now;
                    model.TotalCount = table.Rows.Count;
                    model.RecordID = RecordID;
                    model.Status = "Unsubmit";
                    Add(model);
                    #endregion
                    bool trans = UserDbHelperSQL.ExecuteTransactionScopeInsert(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), table, "Amazon_ChangePriceTask", 500);
                    if (trans)
                    {
                        result.Status = true;
                    }
                }
            }
            catch (Exception ex)
            {
                result.Status = false;
                result.Msg = ex.Message;
            }
            return result;
        }

        private int Add(QUASATOR.Model.Listing.Amazon_ChangePriceTaskGenerated model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Amazon_ChangePriceTaskGenerated(");
            strSql.Append("SellerID,GenerateUserID,GenerateTime,TotalCount,Remark,RecordID,Status)");
            strSql.Append(" values (");
            strSql.Append("@SellerID,@GenerateUserID,@GenerateTime,@TotalCount,@Remark,@RecordID,@Status)");
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = new SqlParameter[]
              {
                    new SqlParameter("@SellerID", SqlDbType.VarChar,50),
                    new SqlParameter("@GenerateUserID", SqlDbType.VarChar,50),
                    new SqlParameter("@GenerateTime", SqlDbType.DateTime),
                    new SqlParameter("@TotalCount", SqlDbType.Int,4),
                    new SqlParameter("@Remark", SqlDbType.VarChar,500),
                    new SqlParameter("@RecordID", SqlDbType.Char,36),
                    new SqlParameter("@Status", SqlDbType.VarChar,50)};
            parameters[0].Value = model.SellerID;
            parameters[1].Value = model.GenerateUserID;
            parameters[2].Value = model.GenerateTime;
            parameters[3].Value = model.TotalCount;
            parameters[4].Value = model.Remark;
            parameters[5].Value = model.RecordID;
            parameters[6].Value = model.Status;
            object obj = UserDbHelperSQL.GetSingle(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strSql.ToString(), parameters);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        public DataListResponse<Model.Listing.Response.AmazonListingRemarkResponse> getAmazonListingRemarklist(AmazonListingRemarkRequest req)
        {
            BaseBLL<Model.Listing.Response.AmazonListingRemarkResponse> db = new BaseBLL<Model.Listing.Response.AmazonListingRemarkResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            DataListResponse<Model.Listing.Response.AmazonListingRemarkResponse> result = new DataListResponse<Model.Listing.Response.AmazonListingRemarkResponse>();

            // A PageNum below 1 is treated as 1. The row range is 1-based and inclusive: PageNum 3
            // with PageSize 10 reads rows 21 to 30 of the remarks, ordered newest first by id.
            int PageIndex = req.PageNum < 1 ? 1 : req.PageNum;
            PageIndex--;
            int from = PageIndex * req.PageSize + 1;
            int to = PageIndex * req.PageSize + req.PageSize;

            List<SugarParameter> paraz = new List<SugarParameter>();
            paraz.Add(new SugarParameter("@ListingID", req.ListingID));

            StringBuilder query = new StringBuilder();
            query.Append(" select * from Amazon_Listing_Remark where ListingID=@ListingID ");

            string countSql = string.Format(@"select count(*) from ({0}) b", query.ToString());
            string mainSql = string.Format(@"select * from (
            select row_number() over( order by id desc) as num,temp1.* from (
{0}
) as temp1) as temp2 where temp2.num between {1} and {2}
", query.ToString(), from, to);
            // The page query and the count run in one batch, and the count becomes Tables[1].
            // ListingID is a parameter; from and to are integers computed here.
            mainSql = string.Format("{0};{1}", mainSql, countSql);
            SugarParameter[] parameters = paraz.ToArray();

            try
            {
                DataSet ResultSet = db.GetDataSetAll(mainSql, parameters);
                result.Total = (int)ResultSet.Tables[1].Rows[0]["column1"];
                result.List = ResultSet.Tables[0].ToDataList<Model.Listing.Response.AmazonListingRemarkResponse>();
            }
            catch (Exception) { }
            return result;
        }

        /// <summary>
        /// 保存备注
        /// </summary>
        /// <param name="ListingID"></param>
        /// <param name="InputUserID"></param>
        /// <param name="IP"></param>
        /// <param name="Remark"></param>
        /// <returns></returns>
        public bool SaveListingRemark(int ListingID, string InputUserID, string IP, string Remark)
        {
            // Appends a remark to the listing's history, stamped with the current time. The list
            // and export queries show the newest of these remarks. Returns true when a positive
            // identity comes back.
            string sql = "INSERT INTO Amazon_Listing_Remark(ListingID,InputDate,InputUserID,IP,Remark)"
                + "VALUES(@ListingID,getdate(),@InputUserID,@IP,@Remark);select @@IDENTITY";
            List<SqlParameter> paraz = new List<SqlParameter>();
            paraz.Add(new SqlParameter("@ListingID", ListingID));
            paraz.Add(new SqlParameter("@InputUserID", InputUserID));
            paraz.Add(new SqlParameter("@IP", IP));
            paraz.Add(new SqlParameter("@Remark", Remark));
            object obj = UserDbHelperSQL.GetSingle(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), sql, paraz.ToArray());
            if (obj == null)
            {
                return false;
            }
            else
            {
                return Convert.ToInt32(obj) > 0 ? true : false;
            }
        }

        #endregion

        /// <summary>
        /// 获取编辑的产品
        /// </summary>
        /// <param name="SellerID">店铺ID</param>
        /// <param name="SKU">SKU</param>
        /// <returns></returns>
        public QUASATOR.Model.Listing.Response.AmazonListingModelResponse GetListingModel(string SellerID, string SKU)
        {
            BaseBLL<Model.Listing.Response.AmazonListingModelResponse> db = new BaseBLL<Model.Listing.Response.AmazonListingModelResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);

            StringBuilder sqlBuilder = new StringBuilder();
            // Joins the listing with its attribute row on seller and case-sensitive SKU, renaming
            // the listing fields with an "a" prefix so they do not clash with b.*. First() throws
            // InvalidOperationException when the listing does not exist.
            sqlBuilder.Append(" select a.SellerID as aSellerID,a.Price as aPrice,a.Quantity as aQuantity,a.SellerSKU as aSellerSKU,a.FulfillmentChannel as aFulfillmentChannel,a.ASIN1 as aASIN,a.SmallImageUrl,a.ItemName as atitle,b.* from Amazon_Listing as a left join amazon_listing_attr as b on a.SellerID=b.sellerID and  a.SellerSku collate Chinese_PRC_CS_AS=b.sku ");
            sqlBuilder.Append(" where a.SellerID=@SellerID and a.SellerSKU=@SellerSKU");
            SugarParameter[] sqlParameterArr = new SugarParameter[]
            {
                new SugarParameter("@SellerID",SellerID),
                new SugarParameter("@SellerSKU",SKU)
            };
            var response = db.GetDataSetAll(sqlBuilder.ToString(), sqlParameterArr);
            var table = response.Tables[0];
            return table.ToDataList<QUASATOR.Model.Listing.Response.AmazonListingModelResponse>().First();
        }

        /// <summary>
        /// 手机APP修改标价
        /// </summary>
        public AjaxResult APPUpdatePrice(updateListingPrice info, string IP)
        {
            AjaxResult result = new AjaxResult();
            // Queues a price change as an Unsubmit task and logs the old and new prices, both only
            // when the listing exists. The row count returned is kept in row but not checked;
            // Status becomes true whenever the batch runs without error.
            string sql = @"
                            if(select COUNT(*) from Amazon_Listing where SellerID=@SellerID and SellerSKU=@Sku)>0
                            begin
                            insert into Amazon_ChangePriceTask(SellerID,Sku,ListingPrice,OldPrice,AddUser,AddTime,CheckUserID,CheckDate,Status) 
                            values(@SellerID,@Sku,@Price,@OldPrice,@AddUser,getdate(),@AddUser,getdate(),@Status);

                            insert into SystemLog(RecordID,OperDate,UserID,IP,Description) 
                            values(REPLACE(newid(), '-', ''),getdate(),@AddUser,@IP,'在手机APP上修改了店铺：'+@SellerID+',SKU：'+@Sku+',的价格为：'+cast(@Price as varchar(20))+',之前价格为：'+cast(@OldPrice as varchar(20)))

                            end
                            ";
            SqlParameter[] param = new SqlParameter[] {
                new SqlParameter("@SellerID",info.SellerID),
                new SqlParameter("@Sku",info.sku),
                new SqlParameter("@Price",info.price),
                new SqlParameter("@OldPrice",info.oldprice),
                new SqlParameter("@AddUser",tokenResponse.UserID),
                new SqlParameter("@IP",IP),
                new SqlParameter("@Status","Unsubmit")
            };
            try
            {
                int row = UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), sql, param);
                result.Status = true;
                result.Msg = "保存成功";
            }
            catch (Exception ex)
            {
                result.Msg = "保存发生异常：" + ex.Message;
            }

            return result;
        }

        public bool IsSellerIdOrSKUExsit(string SellerID, string SellerSKU)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" select COUNT(*) from Amazon_Listing where SellerID=@SellerID and SellerSKU=@SellerSKU ");

            SqlParameter[] paras = new SqlParameter[]
            {
                new SqlParameter("@SellerID",SellerID),
                new SqlParameter("@SellerSKU",SellerSKU)
            };

            var set = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), sql.ToString(), paras);
            // Reads the single COUNT(*) cell; the result is true for one or more matching
            // listings.
            var count = Convert.ToInt32(set.Tables[0].Rows[0][0]);
            return count > 0 ? true : false;
        }

        /// <summary>
        /// Validates the rows of an imported flag sheet (columns SellerID, SellerSku and 标记) and
        /// counts those that pass. Rows with a blank seller or SKU are skipped without a message. A
        /// seller outside the user's sellers, a SKU the seller lacks, or an unknown flag name each
        /// add an HTML error line. Status becomes true only when at least one row passes.
        /// </summary>
        public AjaxResult BathSettingLabels(DataTable dt)
        {
            int totalNum = 0, successNum = 0;
            AjaxResult result = new AjaxResult();
            StringBuilder errorList = new StringBuilder();
            List<Model.AmazonListing> li = new List<Model.AmazonListing>();
            //店铺：
            var sellerids = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
            // Seller IDs the user may access, used to reject rows for other sellers.
            var userSellerIds = sellerids.Select(s => s.SellerID).ToList();
            totalNum = dt.Rows.Count;
            foreach (DataRow dr in dt.Rows)
            {
                var sellerId = dr["SellerID"].ToString().Trim();

                var SKU = dr["SellerSku"].ToString().Trim();
                var flag = dr["标记"].ToString().Trim();
                if (string.IsNullOrEmpty(sellerId))
                {
                    continue;
                }
                //检查当前导入的店铺自己的权限范围
                if (!userSellerIds.Contains(sellerId))
                {
                    errorList.Append("不存在店铺;" + sellerId + "<br/>");
                    continue;
                }
                if (string.IsNullOrEmpty(SKU))
                {
                    continue;
                }
                if (!IsSellerIdOrSKUExsit(sellerId, SKU))
                {
                    errorList.Append("店铺;" + sellerId + ",下没有SKU:" + SKU + "<br/>");
                    continue;
                }

                // The flag name from the sheet is turned into its code; zero or less counts as an
                // unknown flag.
                var flagId = new FlagBussiness(tokenResponse).getFlagsID(flag);
                if (flagId <= 0)
                {
                    errorList.Append("不存在标记;" + flag + "<br/>");
                    continue;
                }

                Model.AmazonListing model = new Model.AmazonListing();
                model.SellerID = sellerId;
                model.SellerSKU = SKU;
                model.Flagged = flagId;
                li.Add(model);
                successNum++;
            }

            // For example, 10 rows with 7 passing give a message stating 10 in total and 7 set,
            // followed by an error line for each reported failure.
            if (successNum > 0)
            {
                result.Status = true;
                result.Msg = $"总共：{totalNum}条，成功设置：{successNum}条<br/>" + errorList.ToString();
            }
            return result;
        }

        /// <summary>
        /// 转义嵌套在动态SQL字符串中的文本值
        /// </summary>
        private static string EscapeNestedSqlValue(string value)
        {
            // The value sits in a literal that is built inside another literal and run through
            // exec, so its quotes are doubled twice.
            return value == null ? null : value.Replace("'", "''''");
        }
    }
}
