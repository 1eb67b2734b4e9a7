/*
 * Backs the listing-monitor screens: tracked review ASINs, keyword rank tracking, seller
 * new-listing tracking, product price and rank tracking, reminder e-mails, and the purchased
 * quotas that cap how many items a company may track. Nearly every method builds T-SQL text plus
 * parameters, runs it through a BaseBLL or UserDbHelperSQL call on a connection string passed
 * through ToDBConneactionDESDecrype, and maps the returned DataSet tables onto response models.
 * The shared state is the inherited tokenResponse set by the constructors, whose DBconnstr picks
 * the database, while quota and category-name lookups go to fixed connections such as MainDBConn,
 * HTMLCrawlingConn and QUASATORCodeDBConn. Paged lists return a page and a total count from one
 * batch and are read back by table index, so the statement order inside each batch matters. The
 * private helpers at the end screen identifiers and ID lists and double quotes before values are
 * spliced into SQL text.
 */
#region Using

using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Enum;
using QUASATOR.Model.ListingMonitor;
using QUASATOR.Model.ListingMonitor.Request;
using QUASATOR.Model.ListingMonitor.Response;
using QUASATOR.Model.Response;
using QUASATOR.Model.SystemManage;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using EntitySaveHelper = QUASATOR.DAL.EntitySaveHelper;
using SystemManage = QUASATOR.Business;

#endregion Using

namespace QUASATOR.Business.ListingMonitor
{
    /// <summary>
    /// Each instance works against the one tokenResponse it inherits from BaseBussiness. Most
    /// methods build a fresh BaseBLL from its DBconnstr on every call, so no connection or result
    /// is cached between calls and the token is the only state an instance carries.
    /// </summary>
    public class ListingMonitorBussiness : BaseBussiness
    {
        /// <summary>
        /// Read from settings once, when the type is first used, and shared by every instance.
        /// GetApiAmazon_ASIN_List posts to this value plus
        /// "/api/web/ListingMonitor/GetListAmazon_ASIN" when it is non-empty, and looks ASINs up in
        /// process through GetListAmazon_ASIN when it is null or empty.
        /// </summary>
        public static string GetASINInfoURL = SettingConfigHelper.GetSettingConfig("GetASINInfoURL");

        /// <summary>
        /// Anchored at both ends, so the whole string must consist of letters, digits, underscores
        /// and dots. "R.Date" and "InputDate" match, while "Date desc", "Date,ID" and "x;y" fail on
        /// the space, comma or semicolon. IsSafeName and IsSafeSort use it for names that are later
        /// concatenated into SQL text.
        /// </summary>
        private static readonly Regex SafeNameRegex = new Regex(@"^[A-Za-z0-9_\.]+$");

        /// <summary>
        /// Writes the crawling-database connection into the tokenResponse object supplied by the
        /// base class, so an instance built this way runs every tokenResponse-based query against
        /// HTMLCrawlingConn.
        /// </summary>
        public ListingMonitorBussiness()
        {
            this.tokenResponse.DBconnstr = BaseBussiness.HTMLCrawlingConn;
        }

        /// <summary>
        /// Adopts the caller's token object as it is; its DBconnstr then decides which database all
        /// instance queries use.
        /// </summary>
        public ListingMonitorBussiness(TokenResponse token)
        {
            this.tokenResponse = token;
        }

        /// <summary>
        /// Returns the distinct submitter IDs of one company for the feature named by FunctionName,
        /// ordered by the grouped column. "ReviewMonitor" and "Amazon_Review_ASIN" read the same
        /// table. CompanyID is an int, so only digits enter the SQL text.
        /// </summary>
        public List<string> GetInputUserIDList(int CompanyID, string FunctionName)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string sql = "";
            switch (FunctionName)
            {
                case "ReviewMonitor":
                    sql = "select InputUserID from Amazon_Review_ASIN where CompanyID=" + CompanyID + " group by InputUserID order by InputUserID ";
                    break;

                case "KeywordsMonitor":
                    sql = "select InputUserID from Amazon_KeywordsMonitoring where CompanyID=" + CompanyID + " group by InputUserID order by InputUserID";
                    break;

                case "PreventFollow":
                    // The prevent-follow table keeps the submitter in Updater, so that column is
                    // aliased to InputUserID; the reader below looks the column up by that one
                    // name for every branch.
                    sql = "select Updater InputUserID from Amazon_PreventFollowSellListNew where CompanyID=" + CompanyID + " group by Updater order by Updater";
                    break;

                case "CategoryMonitoring":
                    sql = "select InputUserID from Amazon_CategoryMonitoring where CompanyID=" + CompanyID + " group by InputUserID order by InputUserID";
                    break;

                case "Amazon_Review_ASIN":
                    sql = "select InputUserID from Amazon_Review_ASIN where CompanyID=" + CompanyID + " group by InputUserID order by InputUserID";
                    break;

                default:
                    break;
            }
            // Reads the single column of Tables[0] as strings; a NULL submitter value becomes a
            // null entry in the list instead of being skipped.
            var data = BLL.GetDataSetAll(sql).Tables[0].AsEnumerable().Select(t => t.Field<string>("InputUserID")).ToList();
            return data;
        }

        /// <summary>
        ///获取已经添加的数量
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <param name="FunctionName"></param>
        /// <returns></returns>
        public int GetCurrentAddCount(int CompanyID, string FunctionName)
        {
            // Only @CompanyID is bound, and every branch below refers to it by that name.
            SugarParameter[] parameters = new SugarParameter[]
                {
                      new SugarParameter("@CompanyID", CompanyID),
                };
            string sql = "";
            // Review and keyword counts include only rows with IsValid '1', while the
            // prevent-follow count includes every row of the company, so deactivated
            // prevent-follow entries still count as used.
            switch (FunctionName)
            {
                case "ReviewMonitor":
                    sql = "select COUNT(*) Rcount from Amazon_Review_ASIN where IsValid='1' and CompanyID=@CompanyID ";
                    break;

                case "KeywordsMonitor":
                    sql = "select COUNT(*) Rcount from Amazon_KeywordsMonitoring where IsValid='1' and CompanyID=@CompanyID";
                    break;

                case "PreventFollow":
                    sql = "select COUNT(*) Rcount from Amazon_PreventFollowSellListNew where CompanyID=@CompanyID";
                    break;

                default:
                    break;
            }
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // COUNT(*) always yields exactly one row, so First() succeeds even for a company with
            // nothing added. The Rcount alias is needed because Field<int>("Rcount") reads by
            // name, and COUNT(*) returns an int, matching Field<int>.
            int Count = BLL.GetDataSetAll(sql, parameters).Tables[0].AsEnumerable().Select(t => t.Field<int>("Rcount")).First();
            return Count;
        }

        /// <summary>
        /// 检查是否还能添加
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <param name="inputCount"></param>
        /// <param name="FunctionName"></param>
        /// <returns></returns>
        public string CheckIsCanAddReviewOrASIN(int CompanyID, int inputCount, string FunctionName)
        {
            // Returns an empty string when the add may go ahead and a user-facing message
            // otherwise, so a non-empty result means refusal.
            int packageCount = 0;
            int CurrentAddCount = 0;
            // The used count comes from GetCurrentAddCount in this token's database; the allowance
            // comes from SystemBussiness.GetListingMonitorPackagesCount; both are keyed by the
            // same FunctionName.
            CurrentAddCount = GetCurrentAddCount(CompanyID, FunctionName);
            packageCount = new SystemBussiness().GetListingMonitorPackagesCount(CompanyID, FunctionName);
            string MType = "";
            // MType only names the unit inside the message: ASIN for review and prevent-follow
            // monitoring, the Chinese word for keyword for keyword monitoring, and empty for any
            // other name.
            switch (FunctionName)
            {
                case "ReviewMonitor":
                    MType = "ASIN";
                    break;

                case "KeywordsMonitor":
                    MType = "关键词";
                    break;

                case "PreventFollow":
                    MType = "ASIN";
                    break;

                default:
                    break;
            }
            // A zero or negative allowance means no package is set up, and the message asks the
            // user to contact support instead of reporting a remainder.
            if (packageCount <= 0)
            {
                return "请联系客服设置";
            }
            else
            {
                // Compares the request with the room left. Example: allowance 100, used 95, input
                // 10 gives 10 > 5, so the message reports 100 as the cap and 5 as left; input 5
                // gives 5 > 5 false and an empty string.
                if (inputCount > (packageCount - CurrentAddCount))
                {
                    // Clamps the displayed remainder at zero: allowance 100 with 120 already used
                    // would otherwise print -20.
                    int ShengYuCount = (packageCount - CurrentAddCount) < 0 ? 0 : (packageCount - CurrentAddCount);
                    return "当前套餐最多添加" + packageCount + " 个" + MType + "！剩余" + ShengYuCount + " 个，请联系客服升级套餐";
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        ///提示套餐
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <param name="FunctionName"></param>
        /// <returns></returns>
        public string ShowPackagesMsg(int CompanyID, string FunctionName)
        {
            // Uses the same inputs as CheckIsCanAddReviewOrASIN but always returns text: the
            // contact-support message when no package exists, otherwise the cap and the remaining
            // count; it never returns an empty string.
            int packageCount = 0;
            int CurrentAddCount = 0;
            CurrentAddCount = GetCurrentAddCount(CompanyID, FunctionName);
            packageCount = new SystemBussiness().GetListingMonitorPackagesCount(CompanyID, FunctionName);
            string MType = "";
            switch (FunctionName)
            {
                case "ReviewMonitor":
                    MType = "ASIN";
                    break;

                case "KeywordsMonitor":
                    MType = "关键词";
                    break;

                case "PreventFollow":
                    MType = "ASIN";
                    break;

                default:
                    break;
            }
            if (packageCount <= 0)
            {
                return "请联系客服开通";
            }
            else
            {
                // Remainder clamped at zero as in CheckIsCanAddReviewOrASIN: allowance 50 with 50
                // already used prints 0.
                int ShengYuCount = (packageCount - CurrentAddCount) < 0 ? 0 : (packageCount - CurrentAddCount);
                return "当前套餐最多添加" + packageCount + " 个" + MType + "！剩余" + ShengYuCount + " 个";
            }
        }

        /// <summary>
        /// 保存Review-ASIN
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public DataResult SaveAmazonReviewMonitoringASIN(int CompanyID, List<Amazon_Review_ASIN> list, string MarketPlaceName, TokenResponse token)
        {
            // The DataTable's seven columns mirror the columns of the #AllAsinData temp table
            // created below, which the follow-up script reads from.
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataTable table = new DataTable();
            table.Columns.Add("MarketPlaceName");
            table.Columns.Add("ASIN");
            table.Columns.Add("CategoryName");
            table.Columns.Add("Title");
            table.Columns.Add("ImageUrl");
            table.Columns.Add("IsParent");
            table.Columns.Add("PASIN");
            DataResult data = new DataResult();
            // The account is only tested for existence here; none of its fields is used later in
            // this method.
            Amazon_Account account = new SystemManage.Amazon_AccountBusiness(token).GetLocalSystemAccountInfo(MarketPlaceName);
            if (account == null)
            {
                //临时代码
                account = this.GetLocalSystemAccountInfoOld(MarketPlaceName);
            }
            // Without an account from either lookup nothing is written, and the result carries
            // Status false and a message instead of an exception.
            if (account == null)
            {
                data.Status = false;
                data.Msg = "未获得Account";
            }
            else
            {
                try
                {
                    // Deduplicates the incoming list on the lower-cased ASIN plus marketplace, so
                    // "b0abc" and "B0ABC" in the same market produce one row. The first occurrence
                    // wins; later duplicates are skipped entirely, including their title and
                    // category.
                    List<string> Repetitive = new List<string>();
                    foreach (var item in list)
                    {
                        string key = item.ASIN.ToLower() + item.MarketPlaceName.ToLower();
                        if (Repetitive.Contains(key))
                            continue;
                        Repetitive.Add(key);
                        DataRow row = table.NewRow();
                        row["MarketPlaceName"] = item.MarketPlaceName;
                        row["ASIN"] = item.ASIN;
                        row["IsParent"] = item.IsParent;
                        row["Title"] = item.Title;
                        row["ImageUrl"] = item.ImageUrl;
                        row["PASIN"] = item.PASIN;
                        // A null or empty category is stored as an empty string, so the temp table
                        // never receives null for CategoryName from this method.
                        row["CategoryName"] = (string.IsNullOrEmpty(item.CategoryName) ? "" : item.CategoryName);
                        table.Rows.Add(row);
                    }
                    // These parameters serve all three statements below. @MarketPlaceName is the
                    // method argument, so every row is written under that market even though each
                    // row also carries its own MarketPlaceName, which only affects the duplicate
                    // key above.
                    SqlParameter[] parameters = new SqlParameter[]
                    {
                        new SqlParameter("@MarketPlaceName", MarketPlaceName),
                        new SqlParameter("@companyID", CompanyID),
                        new SqlParameter("@UserID", token.UserID)
                    };
                    // The create script has no format placeholder, so string.Format below returns
                    // it unchanged. Its column sizes bound what the temp table accepts, for
                    // example 50 characters for ASIN and for CategoryName.
                    string tb_create = " CREATE TABLE #AllAsinData (ASIN varchar(50),MarketPlaceName nvarchar(30),IsParent int,Title nvarchar(1000),ImageUrl nvarchar(500),PASIN nvarchar(30),CategoryName nvarchar(50))";
                    var sb = new StringBuilder();

                    // Step one registers any ASIN not yet in the shared Amazon_ASIN table for this
                    // market, so the tracked row inserted later has catalogue data to join to.
                    sb.Append("insert into Amazon_ASIN(ASIN,MarketPlaceName,AddTime,IsParent,Title,ImageUrl,PASIN) \n");
                    sb.Append("select a.Asin,@MarketPlaceName,getdate(), a.IsParent,a.Title,a.ImageUrl,a.PASIN from #AllAsinData a where not exists(select 1 from Amazon_ASIN e where e.ASIN=a.ASIN and e.MarketPlaceName=@MarketPlaceName) \n");

                    // Step two reactivates rows the company already tracks by setting IsValid '1';
                    // {0} is replaced with the target table name by string.Format.
                    sb.Append(" update {0} set IsValid='1' \n");
                    sb.Append(" from #AllAsinData a inner join {0} b on @MarketPlaceName=b.MarketPlaceName and a.Asin=b.Asin and @companyID=b.CompanyID   \n");
                    // Step three inserts only ASINs with no existing row for this market and
                    // company (left join with b.ID null), so repeated saves never duplicate a
                    // tracked ASIN.
                    sb.Append(" insert into {0}(  \n");
                    sb.Append(" MarketPlaceName,Asin,CompanyID,sellerid,InputUserID,UpdateTitleTime,CategoryName,Lister \n");
                    sb.Append("  ) \n");
                    // Lister is stored wrapped in commas, for example ",u1,", which lets the
                    // searches use CHARINDEX on ",u1," and match whole entries only, so "u1" does
                    // not also match "u10".
                    sb.Append(" select @MarketPlaceName,a.Asin,@companyID,'',@UserID,getdate(),a.CategoryName,','+@UserID+','  \n");
                    sb.Append(" from #AllAsinData a left join {0} b on @MarketPlaceName=b.MarketPlaceName and a.Asin=b.Asin and @companyID=b.CompanyID   \n");
                    sb.Append(" where b.ID is null  \n");
                    // Passes the filled DataTable, the temp table name, the create script, the
                    // follow-up script with {0} replaced by Amazon_Review_ASIN, the parameters and
                    // the connection string to ExecuteTransactionScopeInsert.
                    BLL.ExecuteTransactionScopeInsert(table, "#AllAsinData", string.Format(tb_create, "Amazon_Review_ASIN"), string.Format(sb.ToString(), "Amazon_Review_ASIN"), parameters, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), 500);
                    data.Status = true;
                    data.Msg = "保存成功";
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return data;
        }

        /// <summary>
        /// 删除Review-ASIN
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public void DelAmazonReviewMonitorASIN(DelAmazonReviewMonitorASINRequest request)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Writes an audit row for each selected record before deleting it, because the log
            // text is read from the rows themselves; running the delete first would leave nothing
            // to describe. Both statements are limited to @CompanyID, so IDs that belong to
            // another company are neither logged nor deleted.
            string sql = string.Format(@"
            insert into gatherSystemLog(OperDate,UserID,IP,Description,MouduleID)
            select GETDATE() OperDate,@UserID UserID,@IP IP,'在Review监控模块删除了MarketPlaceName:'+a.MarketPlaceName+',ASIN:'+a.Asin  as Description,'8019' MouduleID   from dbo.Amazon_Review_ASIN a where CompanyID=@CompanyID and ID in ({0});
            delete from Amazon_Review_ASIN where CompanyID=@CompanyID and ID in ({0})", string.Join(",", request.list_ID.Select(s => s.ToString()).ToArray()));

            // The IDs go into the SQL text through ToString, while company, user and IP are bound
            // as parameters.
            SugarParameter[] parameters = new SugarParameter[]
          {
                      new SugarParameter("@CompanyID", request.CompanyID),
                       new SugarParameter("@UserID", request.UserID),
                        new SugarParameter("@IP", request.IP)
          };
            BLL.ExecuteNonQuery(sql, parameters);
        }

        /// <summary>
        /// 保存设置分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public void SaveSetCategory(SaveSetCategoryRequest request)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string sql = "";
            // DataType picks one of three tables; the same ID list and category name are applied
            // to whichever one matches.
            if (request.DataType == ListingMonitorType.ReviewMonitor)
            {
                // CompanyID in the WHERE clause limits the update to this company's rows, whatever
                // IDs the list contains.
                sql = string.Format(" update Amazon_Review_ASIN set  CategoryName=@Name where CompanyID=@CompanyID and ID in({0})", string.Join(",", request.list_ID.ToArray()));
            }
            else if (request.DataType == ListingMonitorType.KeywordsMonitor)
            {
                sql = string.Format(" update Amazon_KeywordsMonitoring set  CategoryName=@Name where CompanyID=@CompanyID and ID in({0})", string.Join(",", request.list_ID.ToArray()));
            }
            else if (request.DataType == ListingMonitorType.PreventFollow)
            {
                sql = string.Format(" update Amazon_PreventFollowSellListNew set  CategoryName=@Name where CompanyID=@CompanyID and id in({0})", string.Join(",", request.list_ID.ToArray()));
            }
            // The category text is bound as @Name, so any characters in it are stored as given.
            SugarParameter[] parameters = new SugarParameter[]
            {
                        new SugarParameter("@CompanyID", request.CompanyID),
                        new SugarParameter("@Name", request.SetCategoryName),
            };
            BLL.ExecuteNonQuery(sql, parameters);
        }

        /// <summary>
        /// 查询评论详情
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public DataListResponse<AmazonReviewMonitoringResponse> SearchAmazonReviewMonitoringList(SearchReviewMonitorRequest request)
        {
            // Builds one batch that returns the requested page of reviews in Tables[0] and the
            // total match count in Tables[1].
            BaseBLL<DataListResponse<AmazonReviewMonitoringResponse>> BLL = new BaseBLL<DataListResponse<AmazonReviewMonitoringResponse>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<AmazonReviewMonitoringResponse> SelectResult = new DataListResponse<AmazonReviewMonitoringResponse>();
            // {0} is the ORDER BY of the row numbering and is filled in only after all filters are
            // appended. The inner joins keep only reviews whose ASIN is still in the company's
            // tracked list and also present in Amazon_ASIN.
            string sql1 = "select R.*,AA.ImageUrl,AA.Title ListingTitle,a.Lister,a.ID RID, row_number() over( order by {0}) as num from Amazon_ReviewMonitoring  R \r\n" +
                "            inner join Amazon_Review_ASIN a on a.MarketPlaceName = R.MarketPlaceName and a.Asin = R.Asin and a.CompanyID = R.CompanyID\r\n" +
                "            inner join Amazon_ASIN AA ON AA.MarketPlaceName = R.MarketPlaceName and AA.Asin = R.Asin\r\n" +
                "            where R.CompanyID=@CompanyID ";

            List<SugarParameter> parameters = new List<SugarParameter>();
            parameters.Add(new SugarParameter("@CompanyID", request.CompanyID));

            //paging
            int PageNum = request.PageNum;
            int pageSize = request.PageSize;
            // Pages are 1-based and a PageNum below 1 is treated as 1. Example: PageNum 3 with
            // PageSize 20 gives lower 41 and upper 60; PageNum 0 gives rows 1 to 20.
            if (PageNum < 1)
                PageNum = 1;
            PageNum -= 1;
            int lower = PageNum * pageSize + 1;
            int upper = PageNum * pageSize + pageSize;

            parameters.Add(new SugarParameter("@lower", lower));
            parameters.Add(new SugarParameter("@upper", upper));
            if (!string.IsNullOrEmpty(request.InputUserID))
            {
                sql1 += " and a.InputUserID=@InputUserID ";
                parameters.Add(new SugarParameter("@InputUserID", request.InputUserID));
            }

            if (!string.IsNullOrEmpty(request.Category))
            {
                sql1 += " and a.CategoryName=@CategoryName ";
                parameters.Add(new SugarParameter("@CategoryName", request.Category));
            }

            // The date is parsed and rewritten as yyyy-MM-dd, so only digits and dashes reach the
            // SQL text; an unparsable value silently drops the filter instead of failing the
            // search.
            if (!string.IsNullOrEmpty(request.txtReviewDateFrom))
            {
                if (DateTime.TryParse(request.txtReviewDateFrom, out DateTime reviewDateFrom))
                {
                    sql1 += " and  R.Date>='" + reviewDateFrom.ToString("yyyy-MM-dd") + "' ";
                }
            }

            if (!string.IsNullOrEmpty(request.txtReviewDateTo))
            {
                // The upper bound is parsed and rewritten the same way; an unparsable value again
                // drops only this filter.
                if (DateTime.TryParse(request.txtReviewDateTo, out DateTime reviewDateTo))
                {
                    sql1 += " and  R.Date<='" + reviewDateTo.ToString("yyyy-MM-dd") + "' ";
                }
            }

            if (!string.IsNullOrEmpty(request.ASIN))
            {
                sql1 += " and R.Asin=@ASIN ";
                parameters.Add(new SugarParameter("@ASIN", request.ASIN));
            }

            // A single star value is bound as @Star; several are converted to ints and written as
            // an IN list. Any entry Convert.ToInt32 rejects, such as "five", aborts the search
            // with an exception that names the raw list, instead of dropping that value.
            if (request.StarList != null && request.StarList.Count > 0)
            {
                try
                {
                    List<int> starList = request.StarList.Select(q => Convert.ToInt32(q)).ToList();
                    if (request.StarList.Count == 1)
                    {
                        sql1 += " and R.Star=@Star ";
                        parameters.Add(new SugarParameter("@Star", starList[0]));
                    }
                    else
                        sql1 += " and R.Star in(" + string.Join(",", starList) + ") ";
                }
                catch (Exception)
                {
                    throw new Exception("评分格式不正确：" + string.Join(",",request.StarList));
                }
            }

            if (!string.IsNullOrEmpty(request.Site))
            {
                sql1 += " and R.MarketPlaceName=@MarketPlaceName ";
                parameters.Add(new SugarParameter("@MarketPlaceName", request.Site));
            }

            // The search term is wrapped in commas to match the comma-wrapped Lister column: a
            // stored ",u1,u2," matches "u2" through ",u2," but not "u" through ",u,".
            if (!string.IsNullOrEmpty(request.Lister))
            {
                sql1 += " and ((select CHARINDEX (@Lister,a.Lister) )>0)";
                parameters.Add(new SugarParameter("@Lister", "," + StringHelper.NullToString(request.Lister) + ","));
            }

            // A SortField of "ASIN" is rewritten to "a.ASIN" because ASIN exists in more than one
            // joined table. R.AddDate DESC is appended as a tie-breaker so rows with equal sort
            // keys keep one order from page to page.
            if (!string.IsNullOrEmpty(request.SortField) && IsSafeSort(request.SortField, request.SortType))
            {
                // The format call runs after every filter has been appended, so no filter text
                // added above may contain a brace.
                sql1 = string.Format(sql1, request.SortField.Replace("ASIN", "a.ASIN") + " " + request.SortType + ",R.AddDate DESC");
            }
            else
            {
                sql1 = string.Format(sql1, " R.Date  DESC,R.AddDate DESC ");
            }
            // The page query and the count query reuse the same filtered text; the count is
            // aliased column1 because it is read back by that name.
            string query = string.Format("select * from ({0}) as temp2 where temp2.num between @lower and @upper  ORDER BY temp2.num" +
                "\r\n            select count(*) column1 from ({0}) A", sql1);

            DataSet dataSet = BLL.GetDataSetAll(query, parameters);
            // Tables[1] holds the count and Tables[0] the page, following the statement order
            // above.
            SelectResult.Total = (int)dataSet.Tables[1].Rows[0]["column1"];
            SelectResult.List = dataSet.Tables[0].ToDataList<AmazonReviewMonitoringResponse>();
            return SelectResult;
        }

        public bool DelCategory(int CompanyID, string CategoryName)
        {
            // Clears the category name in all three monitoring tables at once, so a name shared by
            // review, keyword and prevent-follow items disappears everywhere for this company.
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string sql = @"update Amazon_Review_ASIN set CategoryName=null where CompanyID=@CompanyID and CategoryName=@CategoryName
update Amazon_KeywordsMonitoring set CategoryName=null where CompanyID=@CompanyID and CategoryName=@CategoryName
update Amazon_PreventFollowSellListNew set CategoryName=null where CompanyID=@CompanyID and CategoryName=@CategoryName
";
            SugarParameter[] parameters = new SugarParameter[]
                {
                       new SugarParameter("@CompanyID", CompanyID),
                       new SugarParameter("@CategoryName", CategoryName),
                };
            // True when the reported affected count is above zero, meaning at least one row in one
            // of the three tables held the name.
            return BLL.ExecuteNonQuery(sql, parameters) > 0;
        }

        /// <summary>
        ///  查找ASIN列表
        /// </summary>
        /// <param name="MarketPlaceName"></param>
        /// <param name="Asin"></param>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public DataListResponse<AmazonReviewMonitorAsinList> SearchAmazonReviewMonitorAsinList(SearchReviewMonitoringAsinRequest request)
        {
            // Assembles a T-SQL batch that builds a second statement in @ExecSql and runs it with
            // exec, yielding the page in Tables[0] and the total in Tables[1].
            BaseBLL<DataListResponse<AmazonReviewMonitorAsinList>> BLL = new BaseBLL<DataListResponse<AmazonReviewMonitorAsinList>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<AmazonReviewMonitorAsinList> SelectResult = new DataListResponse<AmazonReviewMonitorAsinList>();
            // {0} takes the TOP clause and {1} the column list; the text ends in "where 1=1" so
            // every later condition can be appended as " and ...".
            var SqlFirst = "select {0} {1} from Amazon_Review_ASIN R  " +
                "\r\nleft join Amazon_ASIN aa on aa.ASIN=R.ASIN and aa.MarketPlaceName=R.MarketPlaceName\r\n" +
                "where 1=1 ";
            // The column list is later placed inside a single-quoted T-SQL literal, so it must
            // contain no single quote. TotalStar takes one AVGStar from the summary table, and
            // TotalReviewCount counts reviews for the same ASIN, market and company through
            // correlated subqueries.
            string Fileds = "R.ASIN,R.CompanyID,R.ID,R.InputDate,R.InputUserID,R.Isfirst,R.CategoryName,aa.IsParent,R.IsValid,R.LastReviewId,R.LastTime,R.MarketPlaceName,R.SellerID,R.Status\r\n" +
                "  ,R.UpdateTitleTime,isnull(r.ImageUrl,aa.ImageUrl) ImageUrl,isnull(r.Title,aa.Title)Title,ISNULL( R.PASIN,aa.PASIN) PASIN,(select top 1 AVGStar from Amazon_ReviewSummaryMonitoring where MarketPlaceName=R.MarketPlaceName and Asin=R.Asin and CompanyID=R.CompanyID ) TotalStar\r\n" +
                ",R.Lister";
            Fileds += " ,(select count(*) from Amazon_ReviewMonitoring where MarketPlaceName=R.MarketPlaceName and Asin=R.Asin and CompanyID=R.CompanyID ) TotalReviewCount  ";

            // Default order is the newest InputDate first.
            var SqlSerch = " Order by R.InputDate  DESC ";
            StringBuilder SqlBuilder = new StringBuilder();
            // Row-count messages are switched off for the SET statements that follow.
            SqlBuilder.Append("set nocount on\n");
            SqlBuilder.Append("declare @ExecSql varchar(max)\n");
            // @ExecSpecialSql collects the WHERE fragments once, so the paging subquery, the page
            // itself and the count all reuse exactly the same filters.
            SqlBuilder.Append("declare @ExecSpecialSql varchar(max)\n");
            SqlBuilder.Append("set @ExecSql = ''  --初始化\n");
            SqlBuilder.Append("set @ExecSpecialSql = ''  --初始化\n");
            //排序处理
            if (!string.IsNullOrEmpty(request.SortField) && IsSafeSort(request.SortField, request.SortType))
            {
                SqlSerch = string.Format("Order by {0} {1}", request.SortField, request.SortType);
            }
            if (!string.IsNullOrEmpty(request.InputUserID))
            {
                // Each value sits inside a literal inside a literal, so NestedSqlText quadruples
                // every quote: O'Brien becomes O''''Brien in this batch, O''Brien inside
                // @ExecSpecialSql, and O'Brien once exec parses the final text.
                SqlBuilder.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.InputUserID = ''{0}'''\n", NestedSqlText(request.InputUserID)));
            }
            if (!string.IsNullOrEmpty(request.txtReviewDateFrom))
            {
                if (DateTime.TryParse(request.txtReviewDateFrom, out DateTime DFrom))
                {
                    // Parsed dates are rewritten as yyyy-MM-dd with a 0:00:00 start, and the upper
                    // bound below uses 23:59:59, so both end days are covered in full; unparsable
                    // dates are ignored.
                    SqlBuilder.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.InputDate >= ''{0} 0:00:00'''\n", DFrom.ToString("yyyy-MM-dd")));
                }
            }
            if (!string.IsNullOrEmpty(request.txtReviewDateTo))
            {
                if (DateTime.TryParse(request.txtReviewDateTo, out DateTime DTo))
                {
                    SqlBuilder.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.InputDate <= ''{0} 23:59:59'''\n", DTo.ToString("yyyy-MM-dd")));
                }
            }
            if (!string.IsNullOrEmpty(request.ASIN))
            {
                SqlBuilder.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.Asin = ''{0}'''\n", NestedSqlText(request.ASIN)));
            }
            if (!string.IsNullOrEmpty(request.Site))
            {
                SqlBuilder.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.MarketPlaceName =''{0}'''\n", NestedSqlText(request.Site)));
            }

            if (!string.IsNullOrEmpty(request.Title))
            {
                // The title match is a contains search: the term is placed between % signs inside
                // the nested literal.
                SqlBuilder.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and aa.Title like''%{0}%'''\n", NestedSqlText(request.Title)));
            }
            if (!string.IsNullOrEmpty(request.Category))
            {
                SqlBuilder.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.CategoryName=''{0}'''\n", NestedSqlText(request.Category)));
            }

            if (!string.IsNullOrEmpty(request.Lister))
            {
                // The ",{0}," with doubled quote pairs becomes a quoted, comma-wrapped literal
                // inside the exec text, matching whole Lister entries as in the other searches.
                SqlBuilder.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and ((select CHARINDEX ('',{0},'',Lister) )>0) '\n", NestedSqlText(request.Lister)));
            }

            // The company condition is always appended last, as a quoted literal compared with the
            // column; CompanyID is an int.
            SqlBuilder.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.CompanyID =''{0}'''\n", request.CompanyID));
            // Sets @ExecSql to "select top N <fields> from ... where 1=1 ". The "' + str(...) + '"
            // pieces close the literal, let T-SQL str() turn PageSize into text, and reopen the
            // literal.
            SqlBuilder.Append("set @ExecSql = '" + string.Format(SqlFirst, "top ' + str(" + request.PageSize.ToString() + ") + '", Fileds) + "'\n");


            // Page 1, or any value below it, simply takes the top PageSize rows in the chosen
            // order.
            if (request.PageNum <= 1)
            {
                SqlBuilder.Append("set @ExecSql = @ExecSql + @ExecSpecialSql + '" + SqlSerch + "'\n");
            }
            else
            {
                // Later pages skip earlier rows with NOT IN: the subquery selects the top
                // (PageNum-1)*PageSize IDs under the same filters and order, and the outer query
                // takes the next PageSize. Example: PageNum 3 with PageSize 20 excludes the first
                // 40 IDs and returns rows 41 to 60. Both halves use the same order, which keeps
                // consecutive pages disjoint.
                SqlBuilder.Append("set @ExecSql = @ExecSql + ' and R.ID not in (" + string.Format(SqlFirst, "top ' + str((" + request.PageNum.ToString() + " - 1) *" + request.PageSize.ToString() + ") + '", "R.ID") + "' + @ExecSpecialSql + '" + SqlSerch + ")' + @ExecSpecialSql + '" + SqlSerch + "'\n");

            }
            // The count query is appended to the same exec string after a space, so a single exec
            // returns two result sets; no ORDER BY is added to the count.
            SqlBuilder.Append("set @ExecSql = @ExecSql + ' " + string.Format(SqlFirst, "", "count(*)") + "' + @ExecSpecialSql\n");
            SqlBuilder.Append("exec(@ExecSql)\n");

            DataSet dataSet = BLL.GetDataSetAll(SqlBuilder.ToString());
            // The count column is unnamed; DataAdapter-filled tables call such a column Column1,
            // and DataTable column lookups ignore case, which is what ["column1"] relies on.
            SelectResult.Total = (int)dataSet.Tables[1].Rows[0]["column1"];
            SelectResult.List = dataSet.Tables[0].ToDataList<AmazonReviewMonitorAsinList>();
            return SelectResult;
        }

        /// <summary>
        ///  查找Email列表
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public DataListResponse<EmailRemind> SearchAmazonReviewMonitoringEmailRemind(SearchEmailRemindRequest request)
        {
            // Uses the same exec-string paging as SearchAmazonReviewMonitorAsinList; {0} is the
            // TOP clause, {1} the columns, and every EmailRemind row of the company is a
            // candidate, newest Inputdate first.
            string SqlFirst = "select {0} {1}" + " from EmailRemind where 1=1 ";
            string Fileds = " * ";
            var SqlSerch = " order by Inputdate desc ";
            StringBuilder SqlBuilder = new StringBuilder();
            SqlBuilder.Append("set nocount on\n");
            SqlBuilder.Append("declare @ExecSql varchar(max)\n");
            SqlBuilder.Append("declare @SqlCondition varchar(max)\n");
            SqlBuilder.Append("set @ExecSql = ''  --初始化\n");
            SqlBuilder.Append("set @SqlCondition = ''  --初始化\n");

            // The company condition is the only filter, written as a quoted literal; CompanyID is
            // an int, so only digits enter the text.
            SqlBuilder.Append("set @SqlCondition = @SqlCondition + ' and CompanyID  = ''" + request.CompanyID + "'''\n");
            SqlBuilder.Append("set @ExecSql = '" + string.Format(SqlFirst, "top ' + str(" + request.PageSize.ToString() + ") + '", Fileds) + "'\n");
            // Only a PageNum of exactly 1 takes the direct TOP path; any other value goes through
            // NOT IN. Example: PageNum 2 with PageSize 10 excludes the newest 10 IDs and returns
            // the next 10.
            if (request.PageNum == 1)
            {
                SqlBuilder.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + SqlSerch + "'\n");

            }
            else
            {
                SqlBuilder.Append("set @ExecSql = @ExecSql + ' and ID not in (" + string.Format(SqlFirst, "top ' + str((" + request.PageNum.ToString() + " - 1) * " + request.PageSize.ToString() + ") + '", "ID") + "' + @SqlCondition + '" + SqlSerch + ")' + @SqlCondition + '" + SqlSerch + "'\n");

            }
            // The count is appended to the same exec string as a second result set and read below
            // as column1.
            SqlBuilder.Append("set @ExecSql = @ExecSql +'" + string.Format(SqlFirst, "", "count(*)") + "' + @SqlCondition\n");
            SqlBuilder.Append("exec(@ExecSql)\n");

            BaseBLL<DataListResponse<EmailRemind>> BLL = new BaseBLL<DataListResponse<EmailRemind>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<EmailRemind> SelectResult = new DataListResponse<EmailRemind>();

            DataSet dataSet = BLL.GetDataSetAll(SqlBuilder.ToString());
            SelectResult.Total = (int)dataSet.Tables[1].Rows[0]["column1"];
            SelectResult.List = dataSet.Tables[0].ToDataList<EmailRemind>();
            return SelectResult;
        }

        /// <summary>
        /// 添加提醒邮箱
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <param name="Email"></param>
        /// <param name="Remark"></param>
        /// <param name="Userid"></param>
        /// <returns></returns>
        public int SaveAmazonReviewMonitoringEmailRemind(SaveAmazonReviewMonitoringEmailRemindRequest request)
        {
            // The IF guard inserts only when no row with the same Email exists for the company, so
            // registering an address twice leaves one row; the returned affected count is 1 when a
            // row was inserted.
            BaseBLL<DataListResponse<EmailRemind>> BLL = new BaseBLL<DataListResponse<EmailRemind>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string sql = @"if(select COUNT(*) from EmailRemind where Email=@Email and CompanyID=@CompanyID)<=0
begin
insert into EmailRemind(CompanyID, Email, Remark, InputUserID,RemindType,IsMySelf)  values(@CompanyID, @Email, @Remark, @InputUserID,@RemindType,@IsMySelf)
end";
            SugarParameter[] parameters = new SugarParameter[]
                {
                      new SugarParameter("@CompanyID", request.CompanyID),
                       new SugarParameter("@Email", request.Email),
                        new SugarParameter("@Remark", request.Remark),
                        new SugarParameter("@InputUserID", request.UserID),
                        new SugarParameter("@RemindType", request.RemindType),
                        new SugarParameter("@IsMySelf", request.IsMySelf?1:0)
                };
            return BLL.ExecuteNonQuery(sql, parameters);
        }

        /// <summary>
        /// 导出评论监控列表
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public DataTable ExportAmazonReviewMonitoringList(SearchReviewMonitorRequest request)
        {
            // Exports every matching review, unpaged, with Chinese display headers. The SELECT
            // text is placed inside a literal further down, so its own quotes are already written
            // doubled.
            BaseBLL<DataTable> BLL = new BaseBLL<DataTable>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string SqlFirst = "select R.ASIN,R.MarketPlaceName,R.ReviewID,R.Date ''评论日期'', R.Name ''评论人'', case R.AmazonVerifiedPurchase when ''1'' then ''是'' else ''否'' end ''是否购买'',R.Title ''评论标题'',R.ContentText ''评论内容'',R.Star ''星级'',R.AddDate ''采集时间''\r\n" +
                "            ,''https://www.''+R.MarketPlaceName+''/dp/''+R.ASIN  ASINLink, ''https://www.''+R.MarketPlaceName+''/gp/customer-reviews/''+R.ReviewID ReviewLink\r\n" +
                "            from Amazon_ReviewMonitoring  R \r\n" +
                "            inner join Amazon_Review_ASIN a on a.MarketPlaceName =R.MarketPlaceName and a.Asin=R.Asin and a.CompanyID=R.CompanyID\r\n" +
                "            inner join Amazon_ASIN  AA ON AA.MarketPlaceName =R.MarketPlaceName and AA.Asin=R.Asin\r\n" +
                "            where R.CompanyID=" + request.CompanyID;
            // Default order is the newest review date first, then the newest collection time.
            string SqlSerch = " Order by R.Date  DESC,R.AddDate DESC";

            StringBuilder SqlBuilder = new StringBuilder();
            SqlBuilder.Append("set nocount on\n");
            SqlBuilder.Append("declare @ExecSql varchar(max)\n");
            SqlBuilder.Append("declare @ExecSpecialSql varchar(max)\n");
            SqlBuilder.Append("set @ExecSql = ''  --初始化\n");
            SqlBuilder.Append("set @ExecSpecialSql = ''  --初始化\n");
            // A sort that passes IsSafeSort replaces the default order entirely, without the date
            // tie-breakers.
            if (!string.IsNullOrEmpty(request.SortField) && IsSafeSort(request.SortField, request.SortType))
            {
                SqlSerch = string.Format("Order by {0} {1}", request.SortField, request.SortType);
            }
            // CompanyID is already in SqlFirst; it is appended again here as a quoted literal in
            // the dynamic part.
            SqlBuilder.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.CompanyID =''{0}'''\n", request.CompanyID));
            if (!string.IsNullOrEmpty(request.InputUserID))
            {
                SqlBuilder.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and a.InputUserID = ''{0}'''\n", NestedSqlText(request.InputUserID)));
            }
            if (!string.IsNullOrEmpty(request.Category))
            {
                SqlBuilder.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and a.CategoryName = ''{0}'''\n", NestedSqlText(request.Category)));
            }
            if (!string.IsNullOrEmpty(request.txtReviewDateFrom))
            {
                if (DateTime.TryParse(request.txtReviewDateFrom, out DateTime DFrom))
                {
                    SqlBuilder.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.Date >= ''{0} 0:00:00'''\n", DFrom.ToString("yyyy-MM-dd")));
                }
            }
            if (!string.IsNullOrEmpty(request.txtReviewDateTo))
            {
                if (DateTime.TryParse(request.txtReviewDateTo, out DateTime DTo))
                {
                    SqlBuilder.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.Date <= ''{0} 23:59:59'''\n", DTo.ToString("yyyy-MM-dd")));
                }
            }
            if (!string.IsNullOrEmpty(request.ASIN))
            {
                SqlBuilder.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.Asin = ''{0}'''\n", NestedSqlText(request.ASIN)));
            }
            // SafeIdList keeps only entries that parse as integers, so non-numeric stars are
            // dropped. A single non-numeric entry turns the filter into R.Star = 0, and a list
            // with no numeric entry becomes IN (0).
            if (request.StarList != null && request.StarList.Count > 0)
            {
                if (request.StarList.Count == 1)
                {
                    SqlBuilder.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.Star ={0}'\n", SafeIdList(request.StarList)));
                }
                else
                {
                    SqlBuilder.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.Star in ({0})'\n", SafeIdList(request.StarList)));
                }
            }
            if (!string.IsNullOrEmpty(request.Site))
            {
                SqlBuilder.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.MarketPlaceName =''{0}'''\n", NestedSqlText(request.Site)));
            }

            // With a category given, it is checked twice, once on the joined tracked row and once
            // through an exists subquery on the same keys, so a review must pass both.
            if (!string.IsNullOrEmpty(request.Category))
            {
                SqlBuilder.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and exists (select 1 from Amazon_Review_ASIN ak where ak.Asin=r.Asin and ak.MarketPlaceName=r.MarketPlaceName and ak.CompanyID=r.CompanyID and ak.CategoryName=''{0}'')'\n", NestedSqlText(request.Category)));
            }


            // The Lister filter also goes through an exists subquery on the tracked row, using the
            // comma-wrapped term.
            if (!string.IsNullOrEmpty(request.Lister))
            {
                SqlBuilder.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + '  and  exists (select 1 from Amazon_Review_ASIN ak where ak.Asin=r.Asin and ak.MarketPlaceName=r.MarketPlaceName and ak.CompanyID=r.CompanyID and ((select CHARINDEX ('',{0},'',ak.Lister) )  >0  )) '\n", NestedSqlText(request.Lister)));
            }

            // SqlFirst goes into the literal as it stands; the filters and then the order are
            // appended after it.
            SqlBuilder.Append("set @ExecSql = '" + SqlFirst + "'\n");
            SqlBuilder.Append("set @ExecSql = @ExecSql + @ExecSpecialSql + '" + SqlSerch + "'\n");
            SqlBuilder.Append("exec(@ExecSql)\n");
            try
            {
                // Only Tables[0] is returned because exec yields a single result set here.
                DataSet dataSet = BLL.GetDataSetAll(SqlBuilder.ToString());
                return dataSet.Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 删除提醒人
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public int DeleteAmazonReviewMonitoringEmail(int CompanyID, int ID, string IP, string Userid)
        {
            BaseBLL<DataListResponse<EmailRemind>> BLL = new BaseBLL<DataListResponse<EmailRemind>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Deletes one reminder e-mail after writing an audit row built from its address. Both
            // statements match on CompanyID and ID, so an ID of another company changes nothing,
            // and the log comes first because it reads the Email value that the delete removes.
            string sql = @"
 insert into gatherSystemLog(OperDate,UserID,IP,Description,MouduleID)
select GETDATE() OperDate,@UserID UserID,@IP IP,'在Review监控模块--提醒邮箱，删除了邮箱：'+a.Email  as Description,'8019' MouduleID   from dbo.EmailRemind a where CompanyID=@CompanyID and ID=@ID
delete EmailRemind  where CompanyID=@CompanyID and ID=@ID";
            SugarParameter[] parameters = new SugarParameter[]
                {
                      new SugarParameter("@CompanyID", CompanyID),
                      new SugarParameter("@ID", ID),
                      new SugarParameter("@IP", IP),
                      new SugarParameter("@UserID", Userid),
                };
            // Returns the affected count reported for the whole batch.
            return BLL.ExecuteNonQuery(sql, parameters);
        }

        /// <summary>
        /// 一键更新ParentASIN等信息
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public AjaxResult SynParentASIN(string ids, int CompanyID)
        {
            AjaxResult result = new AjaxResult();
            return result;

        }

        /// <summary>
        /// 查找Review监控报表
        /// </summary>
        /// <param name="asin"></param>
        /// <param name="marketPlaceName"></param>
        /// <param name="sortBy"></param>
        /// <param name="sortType"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="companyID"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataListResponse<AmazonReviewMonitorReport> SearchAmazonReviewMonitorReport(SearchAmazonReviewMonitorReport request)
        {
            // Paged review summary per tracked ASIN, with the total in Tables[0] and the page in
            // Tables[1], the reverse of SearchAmazonReviewMonitoringList.
            BaseBLL<DataListResponse<AmazonReviewMonitorReport>> BLL = new BaseBLL<DataListResponse<AmazonReviewMonitorReport>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<AmazonReviewMonitorReport> data = new DataListResponse<AmazonReviewMonitorReport>();
            //paging
            int PageNum = request.PageNum;
            int PageSize = request.PageSize;
            //排序处理
            if (string.IsNullOrEmpty(request.SortField))
            {
                request.SortField = " id ";
            }
            // Same 1-based paging: PageNum 2 with PageSize 50 gives rows 51 to 100.
            if (PageNum < 1)
                PageNum = 1;
            PageNum -= 1;
            int lower = PageNum * PageSize + 1;
            int upper = PageNum * PageSize + PageSize;
            List<SugarParameter> parameters = new List<SugarParameter>();
            parameters.Add(new SugarParameter("@companyID", request.CompanyID));

            // A sort that fails IsSafeSort falls back to id instead of raising an error.
            string orderByStr = IsSafeSort(request.SortField, request.SortType) ? string.Format(" {0} {1}", request.SortField, request.SortType) : " id ";
            StringBuilder SqlBilder = new StringBuilder();
            // The left joins keep tracked ASINs that have no summary or catalogue row, and ISNULL
            // turns their missing counts and averages into 0. Ratings prefers
            // Amazon_ASIN.TotalRatings when it is above 0 and otherwise uses the tracked row's
            // Ratings; ShowStar prefers the catalogue's showstar when it is positive.
            SqlBilder.Append("select c.id,c.Asin,c.MarketPlaceName,c.CategoryName,ISNULL(a.AVGStar,0) AVGStar,ISNULL(a.CriticalCount,0) CriticalCount,ISNULL(a.PositiveCount,0) PositiveCount,\r\n" +
                "aa.PASIN,aa.IsParent,LastUpdate,c.CompanyID,aa.Title,aa.ImageUrl ,\r\n" +
                "case when isnull(aa.TotalRatings,0)<=0 then c.Ratings else aa.TotalRatings end Ratings,\r\n" +
                "case when aa.showstar>0 then aa.showstar else a.showstar end ShowStar\r\n" +
                ",ISNULL(a.TotalCount,0) TotalCount from Amazon_Review_ASIN c left join Amazon_ReviewSummaryMonitoring a on c.ASIN=a.Asin and c.CompanyID=a.CompanyID and c.SellerID=a.SellerID and c.MarketPlaceName=a.MarketPlaceName \r\n" +
                "left join Amazon_ASIN aa on aa.ASIN=c.ASIN and aa.MarketPlaceName=c.MarketPlaceName\r\n" +
                "where c.CompanyID=@CompanyID ");
            if (!string.IsNullOrEmpty(request.InputUserID))
            {
                SqlBilder.Append(" and c.InputUserID=@InputUserID ");
                parameters.Add(new SugarParameter("@InputUserID", request.InputUserID));
            }
            if (!string.IsNullOrEmpty(request.ASIN))
            {
                parameters.Add(new SugarParameter("@Asin", request.ASIN));
                // The ASIN filter also matches rows whose parent ASIN equals the input, so
                // entering a parent returns its tracked children as well.
                SqlBilder.Append(" and (c.Asin=@Asin or aa.PASIN=@Asin )");
            }
            if (!string.IsNullOrEmpty(request.Site))
            {
                parameters.Add(new SugarParameter("@MarketPlaceName", request.Site));
                SqlBilder.Append(" and c.MarketPlaceName=@MarketPlaceName");
            }
            if (!string.IsNullOrEmpty(request.Category))
            {
                parameters.Add(new SugarParameter("@CategoryName", request.Category));
                SqlBilder.Append(" and c.CategoryName=@CategoryName");
            }
            // The count wraps the same filtered query, without ordering or paging.
            string queryCount = string.Format("select count(*) from ({0}) b", SqlBilder.ToString());
            // The row numbering sorts by the chosen order and then by LastUpdate descending; lower
            // and upper are ints computed above, so the BETWEEN bounds are plain digits.
            string sql = string.Format(@"select * from (
            select row_number() over( order by {0},LastUpdate desc) as num,temp1.* from (
{1}
) as temp1) as temp2 where temp2.num between {2} and {3}
", orderByStr, SqlBilder.ToString(), lower, upper);
            // Count first, then the page, joined with a semicolon, which fixes Tables[0] as the
            // count and Tables[1] as the page.
            sql = string.Format("{0};{1}", queryCount, sql);
            DataSet ds = BLL.GetDataSetAll(sql, parameters);
            // The count column is unnamed, so the DataAdapter names it Column1 and the
            // case-insensitive lookup ["column1"] finds it.
            data.Total = (int)ds.Tables[0].Rows[0]["column1"];
            data.List = ds.Tables[1].ToDataList<AmazonReviewMonitorReport>();
            return data;
        }

        /// <summary>
        /// 查找各星级评论新增数量
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public List<QUASATOR.Model.ListingMonitor.Response.ReviewsStarChart> GetReviewsStarList(QUASATOR.Model.ListingMonitor.Request.ReviewsStarChart request)
        {
            // request.ID is an Amazon_Review_ASIN row ID; the subquery maps it to the matching
            // summary rows by market, company and ASIN, and the outer query returns their
            // average-star history.
            string sql = "  select ID,ReviewSumID,Addtime,AVGStar Star from [Amazon_ReviewAvgStar] where ReviewSumID in(\r\n" +
                "  select aa.ID from Amazon_ReviewSummaryMonitoring aa left join Amazon_Review_ASIN bb on aa.MarketPlaceName=bb.MarketPlaceName and aa.CompanyID=bb.CompanyID and aa.Asin=bb.ASIN \r\n" +
                "where aa.CompanyID=@CompanyID and bb.ID=@ID\r\n  )\r\n";
         

            // ShowDataType 1 switches to the daily rating table and aliases InputDateTime and
            // ShowStar to Addtime and Star, so both queries fill the same response fields.
            if (request.ShowDataType == 1)
            {
                sql = "select InputDateTime Addtime, ShowStar Star from Amazon_ReviewEveryDayRating where ReviewSumID in(\r\n" +
                "  select aa.ID from Amazon_ReviewSummaryMonitoring aa left join Amazon_Review_ASIN bb on aa.MarketPlaceName = bb.MarketPlaceName and aa.CompanyID = bb.CompanyID and aa.Asin = bb.ASIN\r\n" +
                "  where aa.CompanyID = @CompanyID and bb.ID=@ID\r\n" +
                "  )";
            }
            BaseBLL<QUASATOR.Model.ListingMonitor.Response.ReviewsStarChart> BLL = new BaseBLL<QUASATOR.Model.ListingMonitor.Response.ReviewsStarChart>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            List<SugarParameter> parameters = new List<SugarParameter>();
            parameters.Add(new SugarParameter("@CompanyID", request.CompanyID));
            parameters.Add(new SugarParameter("@ID", request.ID));
            // Tables[0] is mapped directly, so an unknown ID yields an empty list.
            return BLL.GetDataSetAll(sql, parameters).Tables[0].ToDataList<QUASATOR.Model.ListingMonitor.Response.ReviewsStarChart>();
        }

        /// <summary>
        /// 获取API方式ASIN详情工具
        /// </summary>
        /// <param name="request"></param>
        /// <param name="tokenResponse"></param>
        /// <returns></returns>
        public List<Amazon_ASIN> GetListAmazon_ASIN(List<GetListAmazonASINRequest> request, TokenResponse tokenResponse)
        {
            // Collects catalogue data for each marketplace group into one flat list across all
            // groups.
            List<Amazon_ASIN> list = new List<Amazon_ASIN>();
            if (request != null && request.Count > 0)
            {
                foreach (var row in request)
                {
                    if (row.ASINList != null && row.ASINList.Count > 0)
                    {
                        // Looks up the account for the group's marketplace; a missing account ends
                        // the whole call with an exception instead of skipping that group.
                        Amazon_AccountNew account = new SystemManage.Amazon_AccountBusiness(tokenResponse).GetAccount("", row.MarketPlaceName);
                        if (account == null)
                        {
                            throw new System.ArgumentNullException("无效的账号");
                        }
                        // Authorization is set up once per group, before any chunk is requested.
                        new SystemManage.Amazon_AccountBusiness(tokenResponse).InitAccountAuthorization(account,false);
                        //切分ASIN数组
                        double asinShareNum = Math.Ceiling(row.ASINList.Count / 10.0);
                        for (int i = 1; i <= asinShareNum; i++)
                        {
                            try
                            {
                                //每次取10个处理
                                var tempList = row.ASINList.Select(t => t).Skip((i - 1) * 10).Take(10);
                                if (tempList != null)
                                {
                                    //先处理spapi
                                    if (account.SPAuthAccount?.Service != null)
                                    {
                                        List<string> NoExistASIN = new List<string>();
                                        // The attribute call goes through a token-less
                                        // Amazon_AccountBusiness with the account passed in
                                        // explicitly; each chunk's results are appended as they
                                        // come back.
                                        List<Amazon_ASIN> tempAsinList = new SystemManage.Amazon_AccountBusiness().GetAsinAttributeSPAPI(row.MarketPlaceName, tempList.ToList(), account, NoExistASIN);
                                        if (tempAsinList != null && tempAsinList.Count > 0)
                                        {
                                            list.AddRange(tempAsinList);
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }

                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 获取API方式ASIN详情工具(微服务)
        /// </summary>
        /// <param name="request"></param>
        /// <param name="tokenResponse"></param>
        /// <returns></returns>
        public List<Amazon_ASIN> GetApiAmazon_ASIN_List(string MarketPlaceName, List<string> ASINlist, string Token)
        {
            // Always returns the list it holds at the end: any exception, local or remote, is
            // swallowed and leaves the initial empty list.
            List<Amazon_ASIN> List_ASIN = new List<Amazon_ASIN>();
            try
            {
                // With no service URL configured the lookup runs in process: the token string is
                // turned back into a TokenResponse and GetListAmazon_ASIN is called with one group
                // for this market.
                if (string.IsNullOrEmpty(GetASINInfoURL))
                {
                    TokenResponse tokenResponse = new Business.AuthBussiness().GetTokenResponse(Token);
                    List<GetListAmazonASINRequest> request = new List<GetListAmazonASINRequest>() { new GetListAmazonASINRequest() { MarketPlaceName = MarketPlaceName, ASINList = ASINlist } };
                    List_ASIN = GetListAmazon_ASIN(request, tokenResponse);
                }
                else
                {
                    string url = GetASINInfoURL + "/api/web/ListingMonitor/GetListAmazon_ASIN";


                    // Turns the current UTC time into a whole-second count: its ticks minus a
                    // fixed tick offset, divided by 10,000,000 ticks per second.
                    DateTime dt = DateTime.Now;
                    dt = dt.ToUniversalTime();
                    long currentTicks = (dt.Ticks - 621355968000000000) / 10000000;
                    // The sign header is that second count, as text, AES-encrypted with the
                    // SginKey setting; the same count goes unencrypted in the _t header.
                    string common_confidence = AES256Cipher.AES_encrypt(currentTicks.ToString(), SettingConfigHelper.GetSettingConfig("SginKey"));
                    GetListAmazonASINRequest ASINRequest = new GetListAmazonASINRequest();
                    ASINRequest.ASINList = ASINlist;
                    ASINRequest.MarketPlaceName = MarketPlaceName;
                    // The body is a one-element list of GetListAmazonASINRequest, the same shape
                    // GetListAmazon_ASIN takes.
                    string body = Newtonsoft.Json.JsonConvert.SerializeObject(new List<GetListAmazonASINRequest>() { ASINRequest });
                    Dictionary<string, string> dic_header = new Dictionary<string, string>();
                    dic_header.Add("Token", Token);
                    dic_header.Add("_t", currentTicks.ToString());
                    dic_header.Add("sign", common_confidence);
                    // The deserialized response replaces the empty list and is returned as
                    // received.
                    List_ASIN = HttpClientHelper.PostResponse<List<Amazon_ASIN>>(url, body, dic_header, "application/json");
                }


            }
            catch
            {

            }
            return List_ASIN;
        }

        /// <summary>
        /// 一键更新ParentASIN等信息(微服务)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public AjaxResult SynParentASIN(SynParentASIN request, string Token)
        {
            // Refreshes parent ASIN, title and image for the selected tracked ASINs, writes them
            // back in one transaction, and reports in Msg how many ASINs were written.
            AjaxResult result = new AjaxResult();
            try
            {
                BaseBLL<DataListResponse<AmazonReviewMonitorReport>> BLL = new BaseBLL<DataListResponse<AmazonReviewMonitorReport>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
                // The selected IDs are joined into the IN list and the query is limited to the
                // company, so IDs of other companies are never loaded.
                string sql = string.Format("select ID,MarketPlaceName,ASIN,PASIN,Format_strip from Amazon_Review_ASIN where ID in({0}) and CompanyID={1} ", string.Join(",", request.list_ID), request.CompanyID);
                // For each ASIN: update its Amazon_ASIN row if one exists, keeping the stored
                // title when @Title is null, or insert it otherwise; then copy PASIN and isvalid
                // to every Amazon_Review_ASIN row with the same ASIN and market, a statement that
                // carries no CompanyID condition.
                string updateSql = @" 
                if(select count(*) from Amazon_ASIN where ASIN=@ASIN and MarketPlaceName=@MarketPlaceName)>0
                begin
                update Amazon_ASIN set PASIN=@PASIN,IsParent=@IsParent,isvalid=@isvalid,Title=isnull(@Title,Title) where ASIN=@ASIN and MarketPlaceName=@MarketPlaceName 
                end else begin
                insert into Amazon_ASIN(ASIN,PASIN,Title,IsParent,isvalid,MarketPlaceName,ImageUrl) values(@ASIN,@PASIN,@Title,@IsParent,@isvalid,@MarketPlaceName,@ImageUrl)
                end
                update Amazon_Review_ASIN set PASIN=@PASIN,isvalid=@isvalid where ASIN=@ASIN and MarketPlaceName=@MarketPlaceName
";
                var ds = BLL.GetDataSetAll(sql);
                var A_ASIN = new List<Amazon_Review_ASIN>();
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // marketlist keeps each marketplace once, in first-seen order, so the lookup
                    // below runs once per marketplace with all of its ASINs.
                    List<string> marketlist = new List<string>();
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        var tempASIN = new Amazon_Review_ASIN();
                        tempASIN.ASIN = dr["ASIN"].ToString();
                        tempASIN.ID = int.Parse(dr["ID"].ToString());
                        tempASIN.MarketPlaceName = dr["MarketPlaceName"].ToString();
                        if (!marketlist.Contains(tempASIN.MarketPlaceName))
                            marketlist.Add(tempASIN.MarketPlaceName);
                        A_ASIN.Add(tempASIN);
                    }
                    if (A_ASIN != null && A_ASIN.Count > 0)
                    {
                        foreach (string marketPlace in marketlist)
                        {
                            // list holds the same objects as A_ASIN, so the assignments below
                            // change the entries later read back from A_ASIN.
                            var list = A_ASIN.Where(s => s.MarketPlaceName == marketPlace).ToList();
                            List<Amazon_ASIN> apilist = GetApiAmazon_ASIN_List(marketPlace, list.Select(s => s.ASIN).ToList(), Token);
                            if (apilist != null && apilist.Count > 0)
                            {
                                foreach (var item in apilist)
                                {
                                    // Each returned item updates every loaded row with its ASIN in
                                    // that market. IsParent becomes 1 when the service gives no
                                    // PASIN and 0 otherwise: an empty PASIN gives 1, a non-empty
                                    // one gives 0.
                                    list.Where(s => s.MarketPlaceName == marketPlace && s.ASIN == item.ASIN).ToList().ForEach(s =>
                                    {
                                        s.Title = item.Title;
                                        s.IsParent = string.IsNullOrEmpty(item.PASIN) ? 1 : 0;
                                        s.PASIN = item.PASIN;
                                        s.ImageUrl = item.ImageUrl;
                                        // IsValid 1 marks the row as found; rows the service did
                                        // not return keep their initial IsValid and are not
                                        // written.
                                        s.IsValid = 1;
                                    });
                                }
                            }
                        }
                    }

                    // Only the rows marked in the loop above are written back.
                    var upASIN = A_ASIN.Where(s => s.IsValid == 1);
                    if (upASIN != null)
                    {
                        List<ExcuteData> data = new List<ExcuteData>();
                        foreach (var item in upASIN)
                        {
                            SqlParameter[] parameters = new SqlParameter[] {
                                        new SqlParameter("@PASIN", item.PASIN),
                                        new SqlParameter("@ASIN", item.ASIN),
                                        new SqlParameter("@MarketPlaceName", item.MarketPlaceName),
                                        new SqlParameter("@isvalid", item.IsValid),
                                         new SqlParameter("@IsParent", item.IsParent),
                                        new SqlParameter("@Title", item.Title),
                                        new SqlParameter("@ImageUrl", item.ImageUrl),
                                    };
                            // One ExcuteData per ASIN; all of them run inside a single
                            // ExecuteSqlTrans call.
                            data.Add(new ExcuteData(updateSql, parameters));
                        }
                        ExcuteData.ExecuteSqlTrans(data, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                        result.Status = true;
                        // The count re-evaluates upASIN over A_ASIN, so it equals the number of
                        // statements sent.
                        result.Msg = "共成功同步" + upASIN.Count().ToString() + " 个ASIN";
                    }
                    else
                    {
                        result.Msg = "同步失败";
                    }
                }
                else
                {
                    result.Msg = "请选择要更新的ASIN";
                }
            }
            catch (Exception ex)
            {
                // Any failure leaves Status unchanged and puts the exception message into Msg.
                result.Msg = "执行同步发生异常：" + ex.Message;
            }
            return result;

        }

        /// <summary>
        /// 导出查找Review监控报表
        /// </summary>
        /// <param name="asin"></param>
        /// <param name="marketPlaceName"></param>
        /// <param name="sortBy"></param>
        /// <param name="sortType"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="companyID"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataTable ExportAmazonReviewMonitorReport(SearchAmazonReviewMonitorReport request)
        {
            // Export variant of SearchAmazonReviewMonitorReport with Chinese headers and no
            // paging; unlike the search, its ASIN filter matches only the ASIN itself, not the
            // parent.
            List<SugarParameter> parameters = new List<SugarParameter>();
            BaseBLL<DataListResponse<AmazonReviewMonitorReport>> BLL = new BaseBLL<DataListResponse<AmazonReviewMonitorReport>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            parameters.Add(new SugarParameter("@companyID", request.CompanyID));
            StringBuilder SqlBilder = new StringBuilder();
            // Title and PASIN fall back in opposite directions: Title prefers the Amazon_ASIN
            // value, PASIN prefers the tracked row's value.
            SqlBilder.Append(@"
select c.Asin,isnull(aa.Title,c.Title) Title,c.MarketPlaceName,
case when aa.showstar>0 then aa.showstar else a.showstar end ShowStar
,isnull(c.PASIN,aa.PASIN) '父ASIN',ISNULL(a.AVGStar,0) 平均分,ISNULL(a.CriticalCount,0) 差评数,
ISNULL(a.PositiveCount,0) 好评数,c.InputUserID '添加人',c.LastTime '最近采集时间',case when isnull(aa.TotalRatings,0)<=0 then c.Ratings else aa.TotalRatings end Ratings 
,ISNULL(a.TotalCount,0) TotalCount from Amazon_Review_ASIN c left join Amazon_ReviewSummaryMonitoring a
on c.ASIN=a.Asin and c.CompanyID=a.CompanyID and c.SellerID=a.SellerID and c.MarketPlaceName=a.MarketPlaceName 
left join Amazon_ASIN aa on c.ASIN=aa.ASIN and c.MarketPlaceName=aa.MarketPlaceName
where c.CompanyID=@CompanyID ");
            if (!string.IsNullOrEmpty(request.InputUserID))
            {
                SqlBilder.Append(" and c.InputUserID=@InputUserID ");
                parameters.Add(new SugarParameter("@InputUserID", request.InputUserID));
            }
            if (!string.IsNullOrEmpty(request.ASIN))
            {
                parameters.Add(new SugarParameter("@Asin", request.ASIN));
                SqlBilder.Append(" and c.Asin=@Asin");
            }
            if (!string.IsNullOrEmpty(request.Site))
            {
                parameters.Add(new SugarParameter("@MarketPlaceName", request.Site));
                SqlBilder.Append(" and c.MarketPlaceName=@MarketPlaceName");
            }
            if (!string.IsNullOrEmpty(request.Category))
            {
                parameters.Add(new SugarParameter("@CategoryName", request.Category));
                SqlBilder.Append(" and c.CategoryName=@CategoryName");
            }
            // ORDER BY is appended only after all filters, and is left out when the sort fails
            // IsSafeSort.
            if (!string.IsNullOrEmpty(request.SortField) && IsSafeSort(request.SortField, request.SortType))
            {
                SqlBilder.Append(string.Format(" order by {0} {1}", request.SortField, request.SortType));
            }
            return BLL.GetDataSetAll(SqlBilder.ToString(), parameters).Tables[0];
        }

        public List<Amazon_Review_ASIN_Star> get30DayASINReviewStar(SearchAmazonReviewMonitorReport request)
        {
            // Returns each review of the last 30 days for the company, with its ASIN, market, star
            // and date.
            BaseBLL<DataListResponse<AmazonReviewMonitorReport>> BLL = new BaseBLL<DataListResponse<AmazonReviewMonitorReport>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            List<Amazon_Review_ASIN_Star> list = new List<Amazon_Review_ASIN_Star>();
            StringBuilder SqlBilder = new StringBuilder();
            // DATEADD on GETDATE() keeps the current time of day, so the window starts exactly 30
            // days before the query runs, not at midnight.
            SqlBilder.Append(@"
select a.ASIN,a.MarketPlaceName,a.Star,a.Date from Amazon_ReviewMonitoring a where a.Date>=DATEADD(DD,-30,GETDATE()) and a.CompanyID=@CompanyID ");
            List<SugarParameter> parameters = new List<SugarParameter>();
            parameters.Add(new SugarParameter("@CompanyID", request.CompanyID));
            if (!string.IsNullOrEmpty(request.InputUserID))
            {
                // The submitter filter goes through the tracked row, since the review rows are
                // matched to a submitter only through Amazon_Review_ASIN.
                SqlBilder.Append(@" and exists(select 1 from Amazon_Review_ASIN b where a.CompanyID=b.CompanyID and a.ASIN=b.ASIN and a.MarketPlaceName=b.MarketPlaceName and b.InputUserID=@InputUserID) ");
                parameters.Add(new SugarParameter("@InputUserID", request.InputUserID));
            }
            if (!string.IsNullOrEmpty(request.ASIN))
            {
                parameters.Add(new SugarParameter("@Asin", request.ASIN));
                SqlBilder.Append(" and a.ASIN=@Asin");
            }
            if (!string.IsNullOrEmpty(request.Site))
            {
                parameters.Add(new SugarParameter("@MarketPlaceName", request.Site));
                SqlBilder.Append(" and a.MarketPlaceName=@MarketPlaceName");
            }


            DataSet ds = BLL.GetDataSetAll(SqlBilder.ToString(), parameters);
            // No rows leaves the empty list created above.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                list = ds.Tables[0].ToDataList<Amazon_Review_ASIN_Star>();
            }

            return list;
        }

        /// <summary>
        /// 获取一个ASIN的评论详情
        /// </summary>
        /// <param name="MarketPlaceName"></param>
        /// <param name="Asin"></param>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public List<Amazon_ReviewMonitoring> GetReviewsDetailsList(string MarketPlaceName, string Asin, int CompanyID)
        {
            BaseBLL<DataListResponse<Amazon_ReviewMonitoring>> BLL = new BaseBLL<DataListResponse<Amazon_ReviewMonitoring>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            List<Amazon_ReviewMonitoring> list = new List<Amazon_ReviewMonitoring>();
            List<SugarParameter> parameters = new List<SugarParameter>();
            parameters.Add(new SugarParameter("@CompanyID", CompanyID));
            parameters.Add(new SugarParameter("@Asin", Asin));
            parameters.Add(new SugarParameter("@MarketPlaceName", MarketPlaceName));
            // Style 23 turns the date one month back into yyyy-mm-dd text, so the window starts at
            // midnight of that day; results are ordered oldest first.
            DataSet ds = BLL.GetDataSetAll(@"  select Star,Date,ReviewID from Amazon_ReviewMonitoring 
where Date>=CONVERT(varchar(100), (dateadd(mm,-1,getdate())), 23) and CompanyID=@CompanyID and ASIN=@ASIN 
and MarketPlaceName=@MarketPlaceName  order by Date", parameters);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                list = ds.Tables[0].ToDataList<Amazon_ReviewMonitoring>();
            }
            return list;
        }

        /// <summary>
        /// 获取所有亚马逊分类
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public List<AmazonCategoryResponse> GetAllAmazonCategory(int CompanyID)
        {
            BaseBLL<AmazonCategoryResponse> BLL = new BaseBLL<AmazonCategoryResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            // Distinct non-empty category names across the items of the company's new-listing
            // records; CompanyID is an int concatenated into the text.
            string sql = " SELECT B.AmazonCategory FROM Amazon_NewMonitor A INNER JOIN Amazon_NewMonitor_Item B ON A.RecordID = B.PRecordID WHERE B.AmazonCategory <> '' AND A.CompanyID = " + CompanyID + " GROUP BY B.AmazonCategory ";
            return BLL.QueryDataTable(sql.ToString()).ToDataList<AmazonCategoryResponse>();
        }

        /// <summary>
        /// 获取所有上架监控卖家ID
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public List<NewMonitorSellerIDResponse> GetNewMonitorSellerID(int CompanyID)
        {
            BaseBLL<NewMonitorSellerIDResponse> BLL = new BaseBLL<NewMonitorSellerIDResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            // Distinct non-empty seller IDs across the company's new-listing records.
            string sql = " SELECT A.SellerID FROM Amazon_NewMonitor A WHERE A.SellerID <> '' AND A.CompanyID = " + CompanyID + " GROUP BY A.SellerID ";
            return BLL.QueryDataTable(sql.ToString()).ToDataList<NewMonitorSellerIDResponse>();
        }

        /// <summary>
        /// 获取卖家上架监品牌列表
        /// </summary>
        /// <param name="PRecordID"></param>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public List<AmazonNewMonitorBrandListResponse> GetAmazonNewMonitorBrandList(string PRecordID, int CompanyID)
        {
            BaseBLL<AmazonNewMonitorBrandListResponse> BLL = new BaseBLL<AmazonNewMonitorBrandListResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string sql = "";
            // With a record ID, returns every brand row of that record; without one, returns each
            // brand name once across all of the company's records, in alphabetical order.
            if (StringHelper.IsNotNull(PRecordID))
            {
                sql = " SELECT * FROM Amazon_NewMonitor_Brand WHERE PRecordID = '" + SqlText(PRecordID) + "' ";
            }
            else
            {
                sql = " SELECT A.BrandName FROM Amazon_NewMonitor_Brand A INNER JOIN Amazon_NewMonitor B ON A.PRecordID = B.RecordID WHERE B.CompanyID = " + CompanyID + " GROUP BY A.BrandName ORDER BY BrandName ";
            }
            return BLL.QueryDataTable(sql.ToString()).ToDataList<AmazonNewMonitorBrandListResponse>();
        }

        /// <summary>
        /// 获取所有下发监控账号
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public List<InputUserIDResponse> GetAllInputUserID(int CompanyID)
        {
            BaseBLL<InputUserIDResponse> BLL = new BaseBLL<InputUserIDResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            // Distinct submitters of the company's new-listing records.
            string sql = " SELECT InputUserID FROM Amazon_NewMonitor WHERE CompanyID = " + CompanyID + " GROUP BY InputUserID ";
            return BLL.QueryDataTable(sql.ToString()).ToDataList<InputUserIDResponse>();
        }

        /// <summary>
        /// 查询卖家上架监控主表列表
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public DataListResponse<AmazonNewMonitorListResponse> QueryAmazonNewMonitorList(AmazonNewMonitorRequest req, int CompanyID)
        {
            // Paged list of seller new-listing records, with the total in Tables[0] and the page
            // in Tables[1].
            BaseBLL<DataListResponse<AmazonNewMonitorListResponse>> BLL = new BaseBLL<DataListResponse<AmazonNewMonitorListResponse>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<AmazonNewMonitorListResponse> SelectResult = new DataListResponse<AmazonNewMonitorListResponse>();
            // ProductCount counts all items. The NewProductCount columns skip items of the
            // record's first batch, so the initial crawl never counts as new, and count items
            // entered after midnight N days back, today's midnight for N = 1. The E join takes the
            // latest feedback row per record through ROW_NUMBER ordered by InputDate descending.
            string sql = @" SELECT 
	                            A.RecordID
	                            ,A.MerchantId
	                            ,A.MarketplaceName
	                            ,A.SellerID
	                            ,A.Status
	                            ,A.InputUserID
	                            ,A.ExceptionContent
	                            ,A.InputDateTime
	                            ,A.LastSynTime 
	                            --产品上新数量
	                            ,(SELECT COUNT(1) FROM Amazon_NewMonitor_Item B WHERE B.PRecordID = A.RecordID) ProductCount
	                            ,(SELECT COUNT(1) FROM Amazon_NewMonitor_Item B WHERE B.PRecordID = A.RecordID AND B.BatchID <> A.FirstBatchID AND b.InputDateTime > CONVERT(DATE,GETDATE())) NewProductCount1
	                            ,(SELECT COUNT(1) FROM Amazon_NewMonitor_Item B WHERE B.PRecordID = A.RecordID AND B.BatchID <> A.FirstBatchID AND b.InputDateTime > CONVERT(DATE,GETDATE()-7)) NewProductCount7
	                            ,(SELECT COUNT(1) FROM Amazon_NewMonitor_Item B WHERE B.PRecordID = A.RecordID AND B.BatchID <> A.FirstBatchID AND b.InputDateTime > CONVERT(DATE,GETDATE()-15)) NewProductCount15
	                            ,(SELECT COUNT(1) FROM Amazon_NewMonitor_Item B WHERE B.PRecordID = A.RecordID AND B.BatchID <> A.FirstBatchID AND b.InputDateTime > CONVERT(DATE,GETDATE()-30)) NewProductCount30
	                            ,(SELECT COUNT(1) FROM Amazon_NewMonitor_Item B WHERE B.PRecordID = A.RecordID AND B.BatchID <> A.FirstBatchID AND b.InputDateTime > CONVERT(DATE,GETDATE()-60)) NewProductCount60
	                            --FeedBack数量
	                            ,E.Star
	                            ,E.OneMonth
	                            ,E.ThreeMonths
	                            ,E.TwelveMonths
	                            ,A.Remark
                            FROM Amazon_NewMonitor A
                            LEFT JOIN (
	                            SELECT * FROM (
		                            SELECT 
			                            C.PRecordID
			                            ,C.InputDate
			                            ,C.Star
			                            ,C.OneMonth
			                            ,C.ThreeMonths
			                            ,C.TwelveMonths
			                            ,ROW_NUMBER() OVER(PARTITION BY C.PRecordID ORDER BY C.InputDate DESC) RowID
		                            FROM Amazon_NewMonitor_FeedBack C 
	                            ) D WHERE D.RowID = 1	
                            ) E ON A.RecordID = E.PRecordID
                            WHERE 1 = 1 ";

            // CompanyID is an int, so only digits enter the text.
            sql = sql + " AND A.CompanyID = " + CompanyID.ToString() + "";
            if (req.AmazonCategoryList != null && req.AmazonCategoryList.Count > 0)
            {
                List<string> AmazonCategoryList = new List<string>();
                // Quotes in each category are doubled before the values go into a quoted IN list.
                req.AmazonCategoryList.ForEach(o => AmazonCategoryList.Add(o.Replace("'", "''")));
                sql += " AND A.RecordID IN (SELECT PRecordID FROM Amazon_NewMonitor_Item F  where 1=1 ";
                // The first entry decides how the whole list is read: if it parses as a positive
                // long, all entries are treated as category IDs through SafeIdList, otherwise all
                // as names. Example: ["123","Toys"] becomes IN (123), dropping "Toys";
                // ["Toys","123"] compares both as names.
                long CateID = 0; long.TryParse(req.AmazonCategoryList[0], out CateID);
                if (CateID > 0)
                    sql = sql + " AND F.AmazonCategoryId in (" + SafeIdList(AmazonCategoryList) + ") ";
                else
                    sql = sql + " AND F.AmazonCategory in ('" + String.Join("','", AmazonCategoryList) + "')";
                // The category filter keeps records that have at least one matching item.
                sql += " GROUP BY PRecordID) ";
            }
            if (req.MarketplaceNameList != null && req.MarketplaceNameList.Count > 0)
            {
                List<string> MarketplaceNameList = new List<string>();
                req.MarketplaceNameList.ForEach(o => MarketplaceNameList.Add(o.Replace("'", "''")));
                sql = sql + " AND A.MarketplaceName in ('" + string.Join("','", MarketplaceNameList) + "') ";
            }
            if (req.SellerIDList != null && req.SellerIDList.Count > 0)
            {
                List<string> SellerIDList = new List<string>();
                req.SellerIDList.ForEach(o => SellerIDList.Add(o.Replace("'", "''")));
                sql = sql + " AND A.SellerID in ('" + string.Join("','", SellerIDList) + "') ";
            }
            if (req.InputUserIDList != null && req.InputUserIDList.Count > 0)
            {
                List<string> InputUserIDList = new List<string>();
                req.InputUserIDList.ForEach(o => InputUserIDList.Add(o.Replace("'", "''")));
                sql = sql + " AND A.InputUserID in ('" + string.Join("','", InputUserIDList) + "') ";
            }
            try
            {
                List<SugarParameter> parameters = new List<SugarParameter>();

                // Same 1-based paging as the other lists: PageNum 1 with PageSize 25 gives rows 1
                // to 25.
                int PageNum = req.PageNum;
                int pageSize = req.PageSize;
                if (PageNum < 1)
                    PageNum = 1;
                PageNum -= 1;
                int lower = PageNum * pageSize + 1;
                int upper = PageNum * pageSize + pageSize;

                // Default order is newest record first. The sort applies to the numbering over the
                // inner query, so computed aliases such as ProductCount can be sorted on.
                string OrderByStr = " InputDateTime DESC ";
                if (StringHelper.IsNotNull(req.SortField) && IsSafeSort(req.SortField, req.SortType))
                {
                    OrderByStr = " " + req.SortField + " " + req.SortType + " ";
                }
                // Count first, then the page; the unnamed count column is read back as column1.
                string queryCount = string.Format("SELECT COUNT(*) FROM ({0}) B", sql.ToString());
                string totalSql = string.Format(" {0};SELECT * FROM (SELECT ROW_NUMBER() OVER( ORDER BY {1}) AS NUM,TEMP1.* FROM ( {2} ) AS TEMP1) AS TEMP2 WHERE TEMP2.NUM BETWEEN {3} AND {4} ", queryCount, OrderByStr, sql, lower, upper);
                DataSet dataSet = BLL.GetDataSetAll(totalSql, parameters);

                SelectResult.Total = (int)dataSet.Tables[0].Rows[0]["column1"];
                SelectResult.List = dataSet.Tables[1].ToDataList<AmazonNewMonitorListResponse>();

                return SelectResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询卖家上架监控明细主表列表
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public DataListResponse<AmazonNewMonitorDetailListResponse> QueryAmazonNewMonitorDetailList(AmazonNewMonitorDetailListRequest req, int CompanyID)
        {
            // Paged list of items of the new-listing records, with the total in Tables[0] and the
            // page in Tables[1].
            BaseBLL<DataListResponse<AmazonNewMonitorDetailListResponse>> BLL = new BaseBLL<DataListResponse<AmazonNewMonitorDetailListResponse>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<AmazonNewMonitorDetailListResponse> SelectResult = new DataListResponse<AmazonNewMonitorDetailListResponse>();
            // IsNew is '1' for items outside the record's first batch that were entered after
            // midnight seven days ago, and '0' otherwise.
            string sql = @" SELECT 
	                            A.ID
                                ,A.Title
                                ,A.ASIN
                                ,A.Img
                                ,A.Price
                                ,A.Rating
                                ,A.Star
                                ,A.AmazonCategory
                                ,A.Rank
                                ,A.InputDateTime
                                ,A.LastDateTime
                                ,A.Status
                                ,A.Brand
                                ,B.InputUserID
                                ,B.MarketplaceName
                                ,B.MerchantId
                                ,B.SellerID
                                ,A.DateFirstAvailable
                                ,(CASE WHEN A.BatchID <> B.FirstBatchID AND A.InputDateTime > CONVERT(DATE,GETDATE()-7) THEN '1' ELSE '0' END) AS IsNew
                                ,C.CategoryCName
                            FROM Amazon_NewMonitor_Item A INNER JOIN Amazon_NewMonitor B ON A.PRecordID = B.RecordID 
                            left join Amazon_Category C on A.AmazonCategoryId=C.CategoryID 
                            WHERE 1 = 1 ";
            sql = sql + " AND B.CompanyID = " + CompanyID.ToString() + "";
            if (StringHelper.IsNotNull(req.PRecordID))
            {
                // The record ID is written as a quoted literal after SqlText doubles its quotes.
                sql = sql + " AND A.PRecordID = '" + SqlText(req.PRecordID) + "' ";
            }
            if (StringHelper.IsNotNull(req.Status))
            {
                sql = sql + " AND A.Status = '" + SqlText(req.Status) + "' ";
            }
            if (req.BrandList != null && req.BrandList.Count > 0)
            {
                List<string> BrandList = new List<string>();
                req.BrandList.ForEach(o => BrandList.Add(o.Replace("'", "''")));
                sql = sql + " AND A.Brand in ('" + string.Join("','", BrandList) + "') ";
            }
            if (req.AmazonCategoryList != null && req.AmazonCategoryList.Count > 0)
            {
                List<string> AmazonCategoryList = new List<string>();
                req.AmazonCategoryList.ForEach(o => AmazonCategoryList.Add(o.Replace("'", "''")));
                long CateID = 0;
                long.TryParse(req.AmazonCategoryList[0], out CateID);
                // As in QueryAmazonNewMonitorList, the first category entry decides between the ID
                // path and the name path for the whole list.
                if (CateID > 0)
                    sql = sql + " AND A.AmazonCategoryId in (" + SafeIdList(AmazonCategoryList) + ") ";
                else
                    sql = sql + " AND A.AmazonCategory in ('" + String.Join("','", AmazonCategoryList) + "')";
            }
            if (req.InputUserIDList != null && req.InputUserIDList.Count > 0)
            {
                List<string> InputUserIDList = new List<string>();
                req.InputUserIDList.ForEach(o => InputUserIDList.Add(o.Replace("'", "''")));
                sql = sql + " AND B.InputUserID in ('" + string.Join("','", InputUserIDList) + "') ";
            }
            if (req.MarketplaceNameList != null && req.MarketplaceNameList.Count > 0)
            {
                List<string> MarketplaceNameList = new List<string>();
                req.MarketplaceNameList.ForEach(o => MarketplaceNameList.Add(o.Replace("'", "''")));
                sql = sql + " AND B.MarketplaceName in ('" + string.Join("','", MarketplaceNameList) + "') ";
            }
            if (req.SellerIDList != null && req.SellerIDList.Count > 0)
            {
                // Seller IDs are escaped one by one with SqlText and joined into a quoted IN list.
                sql = sql + " AND B.SellerID in ('" + string.Join("','", req.SellerIDList.Select(o => SqlText(o))) + "') ";
            }
            if (StringHelper.IsNotNull(req.BeginDate))
            {
                // The date text is not parsed; it is escaped and given a 0:00:00 start, and the
                // end date below a 23:59:59 end, so whole days are covered.
                sql = sql + " AND A.InputDateTime >= '" + SqlText(req.BeginDate) + " 0:00:00' ";
            }
            if (StringHelper.IsNotNull(req.EndDate))
            {
                sql = sql + " AND A.InputDateTime <= '" + SqlText(req.EndDate) + " 23:59:59' ";
            }
            // Rating and price bounds apply only when above 0, so 0 means no bound; the numbers
            // are written as quoted text and converted by the server.
            if (req.RatingMin > 0)
            {
                sql = sql + " AND A.Rating >= '" + req.RatingMin.ToString() + "' ";
            }
            if (req.RatingMax > 0)
            {
                sql = sql + " AND A.Rating <= '" + req.RatingMax.ToString() + "' ";
            }
            if (req.PriceMin > 0)
            {
                sql = sql + " AND A.Price >= '" + req.PriceMin.ToString() + "' ";
            }
            if (req.PriceMax > 0)
            {
                sql = sql + " AND A.Price <= '" + req.PriceMax.ToString() + "' ";
            }
            // When a date range is given, or for export, items from first batches are excluded:
            // with a record ID only that record's first batch, otherwise the first batch of every
            // record.
            if (StringHelper.IsNotNull(req.BeginDate) || StringHelper.IsNotNull(req.EndDate) || req.IsExcel)
            {
                if (StringHelper.IsNotNull(req.PRecordID))
                {
                    sql = sql + " AND A.BatchID <> (SELECT FirstBatchID FROM Amazon_NewMonitor WHERE RecordID = '" + SqlText(req.PRecordID) + "') ";
                }
                else
                {
                    sql += " AND A.BatchID NOT IN (SELECT FirstBatchID FROM Amazon_NewMonitor) ";
                }
                //导出和按日期的条件下查全部数据
                if (req.IsExcel)
                {
                    // Export forces page 1 with 100000 rows on the request object itself, so rows
                    // 1 to 100000 come back.
                    req.PageNum = 1;
                    req.PageSize = 100000;
                }
            }
            try
            {
                List<SugarParameter> parameters = new List<SugarParameter>();
                // Paging is computed after the possible export override, so the overridden values
                // take effect.
                int PageNum = req.PageNum;
                int pageSize = req.PageSize;
                if (PageNum < 1)
                    PageNum = 1;
                PageNum -= 1;
                int lower = PageNum * pageSize + 1;
                int upper = PageNum * pageSize + pageSize;

                string OrderByStr = " InputDateTime DESC ";
                if (StringHelper.IsNotNull(req.SortField) && IsSafeSort(req.SortField, req.SortType))
                {
                    OrderByStr = " " + req.SortField + " " + req.SortType + " ";
                }
                string queryCount = string.Format("SELECT COUNT(*) FROM ({0}) B", sql.ToString());
                string totalSql = string.Format(" {0};SELECT * FROM (SELECT ROW_NUMBER() OVER( ORDER BY {1}) AS NUM,TEMP1.* FROM ( {2} ) AS TEMP1) AS TEMP2 WHERE TEMP2.NUM BETWEEN {3} AND {4} ", queryCount, OrderByStr, sql, lower, upper);
                DataSet dataSet = BLL.GetDataSetAll(totalSql, parameters);

                // Tables[0] holds the count, read as column1.
                SelectResult.Total = (int)dataSet.Tables[0].Rows[0]["column1"];
                SelectResult.List = dataSet.Tables[1].ToDataList<AmazonNewMonitorDetailListResponse>();

                return SelectResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 设置任务监控状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public int SetAmazonNewMonitorState(SetAmazonNewMonitorStateRequest request)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Record IDs are escaped, quoted and joined; CompanyID is bound, so records of other
            // companies are not changed. Status enters the text through ToString.
            string sql = " UPDATE Amazon_NewMonitor SET Status = " + request.Status.ToString() + " WHERE RecordID IN ('" + string.Join("','", request.RecordIDList.Select(o => SqlText(o))) + "') AND CompanyID = @CompanyID ";
            return BLL.ExecuteNonQuery(sql, new SugarParameter[] { new SugarParameter("@CompanyID", request.CompanyID) });
        }

        /// <summary>
        /// 删除任务监控
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public int DelAmazonNewMonitorState(SetAmazonNewMonitorStateRequest request)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Removes the record and the rows keyed to it in four child tables, then logs the
            // description carried by the request; these deletes match only on RecordID. The log
            // row does not read deleted rows, so its place after the deletes loses nothing, and
            // NEWID without dashes supplies its RecordID.
            string sql = @" DELETE Amazon_NewMonitor WHERE RecordID = @RecordID
                            DELETE Amazon_NewMonitor_Item WHERE PRecordID = @RecordID
                            DELETE Amazon_NewMonitor_Brand WHERE PRecordID = @RecordID
                            DELETE Amazon_NewMonitor_FeedBack WHERE PRecordID = @RecordID
                            DELETE Amazon_NewMonitor_Task WHERE PRecordID = @RecordID ";
            sql += " INSERT INTO gatherSystemLog(RecordID,OperDate,UserID,IP,MAC,Description,MouduleID,LogType,CompanyID)\r\n                                           VALUES(REPLACE(NEWID(),'-',''), GETDATE(), @UserID, @IP, NULL, @Description, '8109', NULL, @CompanyID) ";
            SugarParameter[] parameters = new SugarParameter[]
                {
                      new SugarParameter("@RecordID", request.RecordID),
                      new SugarParameter("@UserID", request.UserID),
                      new SugarParameter("@IP", request.IP),
                      new SugarParameter("@Description", request.Description),
                      new SugarParameter("@CompanyID", request.CompanyID),
                };
            return BLL.ExecuteNonQuery(sql, parameters);
        }

        /// <summary>
        /// 根据编号查询单项卖家上架监控
        /// </summary>
        /// <param name="RecordID"></param>
        /// <returns></returns>
        public AddAmazonNewMonitorRequest GetAmazonNewMonitorInfo(string RecordID)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string sql = " SELECT * FROM Amazon_NewMonitor WHERE RecordID = @RecordID ";
            SugarParameter[] parameters = new SugarParameter[]
                {
                      new SugarParameter("@RecordID", RecordID)
                };
            // Maps the result of the lookup onto an AddAmazonNewMonitorRequest through ToDataDto.
            return BLL.QueryDataTable(sql, parameters).ToDataDto<AddAmazonNewMonitorRequest>();
        }

        /// <summary>
        /// 添加卖家监控
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public int AddAmazonNewMonitor(AddAmazonNewMonitorRequest request)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            //这里没有做备注的插入，因为备注值为空
            string sql = @" INSERT INTO Amazon_NewMonitor
                                   (RecordID
                                   ,MarketplaceName
                                   ,MerchantId
                                   ,CompanyID
                                   ,SellerID
                                   ,Status
                                   ,InputDateTime
                                   ,InputUserID
                                   ,SynStatus
                                   ,LastSynTime
                                   ,LastBatchID
                                   ,FirstBatchID)
                             VALUES
                                   (REPLACE(NEWID(),'-',''), 
			                        @MarketplaceName, 
			                        @MerchantId,
			                        @CompanyID, 
			                        '', 
			                        1, 
			                        GETDATE(), 
			                        @InputUserID,
			                        0,
			                        NULL,
			                        '',
			                        '') ";
            // Only market, merchant, company and submitter come from the request. The statement
            // fixes Status 1, SynStatus 0, a null LastSynTime, an empty SellerID and empty batch
            // IDs, and makes RecordID a 32-character NEWID without dashes.
            SugarParameter[] parameters = new SugarParameter[]
                {
                      new SugarParameter("@MarketplaceName", request.MarketplaceName),
                       new SugarParameter("@MerchantId", request.MerchantId),
                       new SugarParameter("@CompanyID", request.CompanyID),
                       new SugarParameter("@InputUserID", request.InputUserID)
                };
            // Any failure becomes 0, the same value as "nothing inserted", so the result alone
            // cannot tell the two apart.
            try
            {
                return BLL.ExecuteNonQuery(sql, parameters);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 添加卖家备注
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public int AddAmazonNewMonitorRemark(AddAmazonNewMonitorRequest request)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // The update is limited to the record and the company, so a record ID of another
            // company changes nothing.
            string sql = " UPDATE Amazon_NewMonitor SET Remark = @Remark WHERE RecordID = @RecordID AND CompanyID = @CompanyID ";
            SugarParameter[] parameters = new SugarParameter[]
                {
                      new SugarParameter("@Remark", request.Remark),
                       new SugarParameter("@RecordID", request.RecordID),
                       new SugarParameter("@CompanyID", request.CompanyID),
                };
            // Returns 0 both when no row matched and when the statement failed.
            try
            {
                return BLL.ExecuteNonQuery(sql, parameters);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 判断监控列表是否已存在相同信息的记录
        /// </summary>
        /// <param name="MerchantId"></param>
        /// <param name="MarketplaceName"></param>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public Boolean IsExists(string MerchantId, string MarketplaceName, int CompanyID)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Counts the records with this merchant, market and company.
            string sql = " SELECT COUNT(1) FROM Amazon_NewMonitor WHERE MerchantId = @MerchantId AND MarketplaceName = @MarketplaceName AND CompanyID = @CompanyID ";

            SugarParameter[] parameters = new SugarParameter[]
                {
                      new SugarParameter("@MerchantId", MerchantId),
                      new SugarParameter("@MarketplaceName", MarketplaceName),
                      new SugarParameter("@CompanyID", CompanyID)
                };
            // True only when the count is exactly 1: with two duplicate rows the text is "2" and
            // the result is false.
            return BLL.QueryDataTable(sql, parameters).Rows[0][0].ToString() == "1";
        }

        /// <summary>
        /// 查询卖家上架监控数量统计
        /// </summary>
        /// <param name="RecordID"></param>
        /// <returns></returns>
        public AmazonNewMonitorDetailTotleResponse QueryAmazonNewMonitorDetailTotle(AmazonNewMonitorDetailTotleRequest request, int CompanyID)
        {
            string sql = "";
            // Gathers counts for one record: all items, items new in the last seven days outside
            // the first batch, brands, distinct AmazonCategory values counted as groups, and the
            // latest feedback Star and ALLFeedBack by InputDateTime.
            sql = @" SELECT A.SellerID
	                              ,A.MarketplaceName
	                              ,A.MerchantId
	                              ,A.Status 
	                              ,(SELECT COUNT(1) FROM Amazon_NewMonitor_Item B WHERE B.PRecordID = A.RecordID) ProductCount
	                              ,(SELECT COUNT(1) FROM Amazon_NewMonitor_Item B WHERE B.PRecordID = A.RecordID AND B.BatchID <> A.FirstBatchID AND b.InputDateTime > CONVERT(DATE,GETDATE()-7)) NewProductCount7
	                              ,(SELECT COUNT(1) FROM Amazon_NewMonitor_Brand B WHERE B.PRecordID = A.RecordID) BrandCount
	                              ,(SELECT COUNT(1) FROM (SELECT COUNT(1) COUNT FROM Amazon_NewMonitor_Item B WHERE B.PRecordID = A.RecordID GROUP BY AmazonCategory)T) AmazonCategoryCount
	                              ,(SELECT TOP 1 Star FROM Amazon_NewMonitor_FeedBack B WHERE B.PRecordID = A.RecordID ORDER BY InputDateTime DESC) Star
	                              ,(SELECT TOP 1 ALLFeedBack FROM Amazon_NewMonitor_FeedBack B WHERE B.PRecordID = A.RecordID ORDER BY InputDateTime DESC) ALLFeedBack
                            FROM Amazon_NewMonitor A 
                            WHERE A.RecordID = '" + SqlText(request.PRecordID) + "' AND A.CompanyID = " + CompanyID.ToString() + "";
            // Runs through UserDbHelperSQL rather than BaseBLL, on the token's connection.
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql).Tables[0];
            // A record that does not exist for this company yields an empty response object
            // instead of null.
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.ToDataList<AmazonNewMonitorDetailTotleResponse>()[0];
            }
            else
            {
                return new AmazonNewMonitorDetailTotleResponse();
            }
        }

        /// <summary>
        /// 判断是否已经超过监控数据上限
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <param name="AddCount"></param>
        /// <returns></returns>
        public bool IsLargerLimitCount(int CompanyID, int AddCount)
        {
            // The limit is the largest NewMonitorCount in CompanyInfo for the company on the main
            // database, or 0 when there is none.
            string sql = " SELECT ISNULL(MAX(NewMonitorCount),0) FROM CompanyInfo where CompanyID = '" + CompanyID + "' ";

            TokenResponse tokenResponse1 = tokenResponse;
            tokenResponse1.DBconnstr = BaseBussiness.MainDBConn;

            // Each of the two queries uses the DBconnstr assigned just before it: the main
            // database for the limit, the crawling database for the count.
            int count = DataConvert.ToInt(UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse1.DBconnstr), sql).Tables[0].Rows[0][0]);
            sql = " SELECT COUNT(1) FROM Amazon_NewMonitor WHERE CompanyID = '" + CompanyID + "' ";
            TokenResponse tokenResponse2 = tokenResponse;
            tokenResponse2.DBconnstr = BaseBussiness.HTMLCrawlingConn;
            int count1 = DataConvert.ToInt(UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse2.DBconnstr), sql).Tables[0].Rows[0][0]);
            // True when the add would exceed the limit. Example: limit 50 with 48 existing gives
            // 51 > 50 (true) for an add of 3 and 50 (false) for an add of 2; with limit 0 any
            // positive add returns true.
            if ((count1 + AddCount) > count)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 获取亚马逊类目
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public List<Amazon_CategoryResponse> GetAmazonCategoryList(AmazonCategoryRequest request)
        {
            BaseBLL<Amazon_CategoryResponse> BLL = new BaseBLL<Amazon_CategoryResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            string sql = "";
            // Without marketplaces, all valid categories of the company come back; with them, only
            // those marketplaces. CategoryCName falls back to the English name when empty.
            if (request.MarketplaceNameList == null || request.MarketplaceNameList.Count == 0)
            {
                sql = string.Format(" select Marketplace,CategoryID,CategoryEName,ISNULL(CategoryCName,CategoryEName) CategoryCName from Amazon_Category where CompanyID={0} and IsValid='1' ", request.CompanyID);
            }
            else
            {
                sql =
            string.Format(" select Marketplace,CategoryID,CategoryEName,ISNULL(CategoryCName,CategoryEName) CategoryCName from Amazon_Category where CompanyID={0} and Marketplace in('{1}') and IsValid='1' ", request.CompanyID, string.Join("','", request.MarketplaceNameList.Select(o => SqlText(o)).ToArray()));
            }
            return BLL.QueryDataTable(sql).ToDataList<Amazon_CategoryResponse>();
        }

        /// <summary>
        /// 查询关键词监控数据
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public DataListResponse<AmazonKeywordsMonitoringAsinResponse> GetAmazonKeywordsMonitoringAsinList(AmazonKeywordsMonitoringAsinRequest request)
        {
            // Paged list of listings under keyword monitoring, with the page in Tables[0] and the
            // total in Tables[1].
            BaseBLL<DataListResponse<AmazonKeywordsMonitoringAsinResponse>> BLL = new BaseBLL<DataListResponse<AmazonKeywordsMonitoringAsinResponse>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<AmazonKeywordsMonitoringAsinResponse> listResponse = new DataListResponse<AmazonKeywordsMonitoringAsinResponse>();

            // sql1 is the FROM clause, shared by the page query and the count query.
            string sql1 = "Amazon_KeywordsListing R left join Amazon_ASIN aa on aa.ASIN=r.Asin and aa.MarketPlaceName=r.MarketPlaceName";
            // AVGStar prefers the listing's own value, while image and title prefer the catalogue;
            // TotalKeywordsCount counts monitored keywords for the same ASIN, market and company.
            string fileds = "r.ID,r.Asin,isnull(r.AVGStar,aa.ShowStar) AVGStar,r.CompanyID,isnull(aa.ImageUrl,r.ImageUrl) ImageUrl,ISNULL(aa.Title,r.Title) Title,r.InputDate,r.InputUserID,r.IsValid,r.MarketPlaceName,r.ReviewTotal, r.UpdateTime,r.UpdateUserID,(select count(*) from Amazon_KeywordsMonitoring where MarketPlaceName=R.MarketPlaceName and Asin=R.Asin and CompanyID=R.CompanyID ) TotalKeywordsCount";
            string OrderByStr = "  InputDate DESC";
            if (!string.IsNullOrEmpty(request.SortField) && IsSafeSort(request.SortField, request.SortType))
            {
                OrderByStr = string.Format(" {0} {1}", request.SortField, request.SortType);
            }
            int PageNum = request.PageNum;
            int pageSize = request.PageSize;
            if (PageNum < 1)
                PageNum = 1;
            PageNum -= 1;
            int lower = PageNum * pageSize + 1;
            int upper = PageNum * pageSize + pageSize;

            List<SugarParameter> parameters = new List<SugarParameter>();
            parameters.Add(new SugarParameter("@lower", lower));
            parameters.Add(new SugarParameter("@upper", upper));

            StringBuilder text = new StringBuilder();

            // Only active listings (isvalid '1') are considered.
            text.Append(" R.isvalid='1' ");
            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.UserID)))
            {
                text.Append(" and R.InputUserID=@InputUserID ");
                parameters.Add(new SugarParameter("@InputUserID", request.UserID));
            }

            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.ReviewDateFrom)))
            {
                // CONVERT to date drops the time part, so both date bounds include whole days.
                text.Append(" and CONVERT(date, R.InputDate)>=@ReviewDateFrom ");
                parameters.Add(new SugarParameter("@ReviewDateFrom", request.ReviewDateFrom));
            }

            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.ReviewDateTo)))
            {
                text.Append(" and CONVERT(date, R.InputDate)<=@ReviewDateTo ");
                parameters.Add(new SugarParameter("@ReviewDateTo", request.ReviewDateTo));
            }

            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.Keywords)))
            {
                //搜索的时候需要忽略关键词的大小写
                text.Append(" and  exists (select 1 from Amazon_KeywordsMonitoring ak where ak.Asin=r.Asin and ak.MarketPlaceName=r.MarketPlaceName and ak.CompanyID=r.CompanyID and ak.SearchKeywords like @Keywords) ");
                // The term is placed between % signs; % or _ typed by the user also act as LIKE
                // wildcards.
                parameters.Add(new SugarParameter("@Keywords", "%" + request.Keywords + "%"));
            }

            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.CategoryName)))
            {
                // The category and lister filters use exists subqueries on the keyword rows, so a
                // listing qualifies when any one of its keywords matches.
                text.Append("  and exists (select 1 from Amazon_KeywordsMonitoring ak where ak.Asin=r.Asin and ak.MarketPlaceName=r.MarketPlaceName and ak.CompanyID=r.CompanyID and ak.CategoryName=@CategoryName) ");
                parameters.Add(new SugarParameter("@CategoryName", request.CategoryName));
            }

            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.Lister)))
            {
                text.Append("  and exists (select 1 from Amazon_KeywordsMonitoring ak where ak.Asin=r.Asin and ak.MarketPlaceName=r.MarketPlaceName and ak.CompanyID=r.CompanyID and ((select CHARINDEX(@Lister, ak.Lister)) > 0) ) ");
                parameters.Add(new SugarParameter("@Lister", "," + request.Lister + ","));
            }

            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.Asin)))
            {
                text.Append(" and R.Asin =@Asin");
                parameters.Add(new SugarParameter("@Asin", request.Asin));
            }

            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.Site)))
            {
                text.Append(" and R.MarketPlaceName =@MarketPlaceName");
                parameters.Add(new SugarParameter("@MarketPlaceName", request.Site));
            }

            text.Append(" and R.CompanyID =@CompanyID");
            parameters.Add(new SugarParameter("@CompanyID", request.CompanyID));

            // The same WHERE text drives both queries; the page comes first and the count second.
            string query = string.Format(@"select * from (
            select row_number() over( order by {0}) as num,temp1.* from (
{1}
) as temp1) as temp2 where temp2.num between @lower and @upper;
", OrderByStr, string.Format(@"select {0} from {1} where {2} ", fileds, sql1, text.ToString()));
            query += string.Format("\n select count(*) from {0} where {1} ", sql1, text.ToString());
            try
            {
                DataSet ds = BLL.GetDataSetAll(query, parameters.ToArray());
                // Tables[1] holds the count, read by position.
                listResponse.Total = (int)ds.Tables[1].Rows[0][0];
                listResponse.List = ds.Tables[0].ToDataList<AmazonKeywordsMonitoringAsinResponse>();
                return listResponse;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 关键词导出
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public List<KeywordsRandResponse> ExportKeywordsRank(AmazonKeywordsMonitoringAsinRequest request)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            List<KeywordsRandResponse> listResponse = new List<KeywordsRandResponse>();
            List<SugarParameter> parameters = new List<SugarParameter>();
            // For each monitored keyword, joins ranking rows grouped by record, rank type and day
            // with the minimum Rank per group, limited to the last 30 days counted from today's
            // midnight (style 23 drops the time). The left join keeps keywords without ranking in
            // that window, with nulls in the c columns.
            string sql = @"select b.MarketPlaceName,b.SearchKeywords,b.ASIN,c.*,y.Title from Amazon_KeywordsMonitoring b 
left join(
select PRecordID,RankType,InputDate,MIN(Rank) Rank from dbo.Amazon_KeywordsRanking a with(nolock) 
where exists(select 1 from Amazon_KeywordsMonitoring v where v.CompanyID=@CompanyID and a.PRecordID=v.RecordID ) and  InputDate>=DATEADD(dd,-30,CONVERT(varchar(100), GETDATE(), 23)) 
group by PRecordID,RankType,InputDate  

) c  on b.RecordID=c.PRecordID 
left join Amazon_ASIN y on y.ASIN=b.Asin and y.MarketPlaceName=b.MarketPlaceName 
where b.CompanyID=@CompanyID ";

            parameters.Add(new SugarParameter("@CompanyID", request.CompanyID));

            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.Asin)))
            {
                sql = sql + " and b.Asin=@Asin ";
                parameters.Add(new SugarParameter("@Asin", StringHelper.NullToString(request.Asin)));
            }

            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.Site)))
            {
                sql = sql + " and b.MarketPlaceName=@MarketPlaceName ";
                parameters.Add(new SugarParameter("@MarketPlaceName", StringHelper.NullToString(request.Site)));
            }

            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.UserID)))
            {
                sql = sql + " and b.inputUserID=@inputUserID ";
                parameters.Add(new SugarParameter("@inputUserID", StringHelper.NullToString(request.UserID)));
            }

            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.Keywords)))
            {
                string key = StringHelper.NullToString(request.Keywords);
                ///优化搜索的时候忽略关键词的大小写
                sql = sql + " and b.SearchKeywords like @SearchKeywords ";
                parameters.Add(new SugarParameter("@SearchKeywords", "%" + key + "%"));
            }
            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.Lister)))
            {
                sql = sql + " and((select CHARINDEX(@Lister, b.Lister)) > 0) ";
                parameters.Add(new SugarParameter("@Lister", "," + StringHelper.NullToString(request.Lister) + ","));
            }

            // Ordered by record and then day; keywords without ranking have a null PRecordID and
            // sort first in ascending order.
            sql = sql + "  order by c.PRecordID,c.InputDate ";

            DataSet ds = BLL.GetDataSetAll(sql, parameters.ToArray());
            // Without rows the empty list created above is returned.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                listResponse = ds.Tables[0].ToDataList<KeywordsRandResponse>();
            }
            return listResponse;
        }

        /// <summary>
        /// 删除关键词监控
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public void DeleteProductByID(DeleteProductByIDRequest request)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // XACT_ABORT ON makes any runtime error roll back the whole transaction, so the log
            // and earlier deletes are never committed without the later ones. The log is written
            // first because it reads the keywords being removed; rankings and keyword rows are
            // found by joining through Amazon_KeywordsListing, so the listing row has to be
            // deleted last.
            string sql = @"
           Set NOCOUNT ON; 
           Set XACT_ABORT on; --这句话非常重要
           Begin  Tran   --开始事务

            insert into gatherSystemLog(OperDate,UserID,CompanyID,IP,Description,MouduleID) select GETDATE() OperDate,@UserID UserID,@CompanyID,@IP IP,'在关键词监控模块删除了MarketPlaceName:'+abc.MarketPlaceName+',ASIN:'+abc.Asin+',关键词:'+abc.SearchKeywords collate Chinese_PRC_CS_AS as Description,'8018' MouduleID from(
select b.MarketPlaceName,b.Asin,b.SearchKeywords from Amazon_KeywordsListing a inner join Amazon_KeywordsMonitoring b on a.CompanyID=b.CompanyID and a.MarketPlaceName=b.MarketPlaceName and a.Asin=b.Asin
where a.id=@productID and a.CompanyID=@CompanyID
group by b.MarketPlaceName,b.Asin,b.SearchKeywords
) abc;

  delete Amazon_KeywordsRanking from Amazon_KeywordsListing a inner join Amazon_KeywordsMonitoring b on a.CompanyID=b.CompanyID and a.MarketPlaceName=b.MarketPlaceName and a.Asin=b.Asin 
                          inner join Amazon_KeywordsRanking c on c.PRecordID=b.RecordID
                          where a.id=@productID and a.CompanyID=@CompanyID

 delete Amazon_KeywordsMonitoring from Amazon_KeywordsListing a inner join Amazon_KeywordsMonitoring b on a.CompanyID=b.CompanyID and a.MarketPlaceName=b.MarketPlaceName and a.Asin=b.Asin 
                          where a.id=@productID and a.CompanyID=@CompanyID

delete from Amazon_KeywordsListing where ID=@productID and CompanyID=@CompanyID

 Commit Tran       --提交事务

";

            List<SugarParameter> parameters = new List<SugarParameter>();

            parameters.Add(new SugarParameter("@productID", request.ID));
            parameters.Add(new SugarParameter("@CompanyID", request.CompanyID));
            parameters.Add(new SugarParameter("@UserID", request.UserID));
            parameters.Add(new SugarParameter("@IP", request.IP));

            try
            {
                BLL.ExecuteNonQuery(sql, parameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 通过RecordID删除一条关键词
        /// </summary>
        /// <param name="RecordID"></param>
        /// <returns></returns>
        public void DeleteByRecordID(string RecordID, string UserID, string IP,int CompanyID)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            StringBuilder text = new StringBuilder();
            // The log row is built from the keyword row before it is deleted; collate gives the
            // concatenated text one collation.
            text.Append(@" insert into gatherSystemLog(OperDate,UserID,CompanyID,IP,Description,MouduleID)select GETDATE() OperDate,@UserID UserID,@CompanyID,@IP IP,'在关键词监控模块删除了MarketPlaceName:'+a.MarketPlaceName+',ASIN:'+a.Asin+',关键词:'+a.SearchKeywords collate Chinese_PRC_CS_AS as Description,'8018' MouduleID   from dbo.Amazon_KeywordsMonitoring a where RecordID=@RecordID");
            // The keyword row goes before its rankings; the rankings are matched by PRecordID
            // alone, so this order does not change which rows are removed.
            text.Append(" delete from Amazon_KeywordsMonitoring where RecordID=@RecordID ");
            text.Append(" delete from Amazon_KeywordsRanking where PRecordID=@RecordID ");
            SugarParameter[] parameters = new SugarParameter[]
                {
                      new SugarParameter("@RecordID", RecordID),
                      new SugarParameter("@UserID", UserID),
                      new SugarParameter("@IP", IP),
                      new SugarParameter("@CompanyID",CompanyID)
                };
            BLL.ExecuteNonQuery(text.ToString(), parameters);
        }

        /// <summary>
        /// 按ASIN获取关键词集合
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DataListResponse<KeywordsByAsinResponse> GetKeywordsByAsin(KeywordsByAsinRequest request)
        {
            BaseBLL<DataListResponse<KeywordsByAsinResponse>> BLL = new BaseBLL<DataListResponse<KeywordsByAsinResponse>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<KeywordsByAsinResponse> listResponse = new DataListResponse<KeywordsByAsinResponse>();
            StringBuilder text = new StringBuilder();


            text.Append("  select b.ID,b.RecordID,b.SearchKeywords,b.LastRank,b.LastPage,b.Location,b.Total,b.Status,b.LastUpdateRankTime,b.InputUserID,b.Remark,b.MarketPlaceName,b.isppc,b.PPCPage,b.PPCRank,b.PPCLocation,b.CategoryName,b.Lister ");
            // PreviousRank is the most recent RankType 0 entry dated before the day of the
            // keyword's last rank update, counting only ranks up to 300.
            text.Append(" ,(select top 1 Rank from Amazon_KeywordsRanking with(nolock) where PRecordID=b.RecordID and InputDate<CONVERT(varchar(100), b.LastUpdateRankTime, 23)  and Rank<=300 and RankType=0  order by InputDateTime desc) PreviousRank ");
            // PreviousPPCRank does the same for RankType 1 and formats the entry as page-rank:
            // Page 2 with Rank 15 gives "2-15".
            text.Append(" ,(select top 1 cast(Page as  varchar)+'-'+cast(Rank as  varchar) from Amazon_KeywordsRanking where PRecordID=b.RecordID and InputDate<CONVERT(varchar(100), b.LastUpdateRankTime, 23)  and Rank<=300 and RankType=1  order by InputDateTime desc) PreviousPPCRank ");
            text.Append(" ,b.Asin");
            text.Append(" from Amazon_KeywordsListing a with(nolock) inner join Amazon_KeywordsMonitoring b with(nolock) on a.CompanyID=b.CompanyID and a.MarketPlaceName=b.MarketPlaceName and a.Asin=b.Asin ");
            text.Append("  where a.id=@productID ");
            // The submitter filter is optional; @InputUserID is bound in every case and simply
            // unused when the filter is absent.
            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.InputUserID)))
            {
                text.Append("  and a.InputUserID=@InputUserID ");
            }
            text.Append(" order by b.SearchKeywords");
            List<SugarParameter> parameters = new List<SugarParameter>();

            parameters.Add(new SugarParameter("@productID", StringHelper.NullToString(request.productID)));
            parameters.Add(new SugarParameter("@InputUserID", StringHelper.NullToString(request.InputUserID)));

            try
            {
                DataSet ds = BLL.GetDataSetAll(text.ToString(), parameters.ToArray());
                // Only List is filled; Total keeps its default.
                listResponse.List = ds.Tables[0].ToDataList<KeywordsByAsinResponse>();
                return listResponse;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 修改ppc抓取状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public int UpdateSyncPPCStatus(UpdateSyncPPCStatusRequest request)
        {
            // Sets IsPPC, resets PPCCount to 0 and sets LastPPCTime to one hour before now,
            // limited to the record and the company.
            string sql = "update Amazon_KeywordsMonitoring set IsPPC=@IsPPC,PPCCount=0,LastPPCTime=(dateadd(HOUR,-1,getdate())) where RecordID=@RecordID and CompanyID=@CompanyID";
            List<SqlParameter> parameters = new List<SqlParameter>();

            parameters.Add(new SqlParameter("@RecordID", request.RecordID));
            parameters.Add(new SqlParameter("@IsPPC", request.ischecked ? 1 : 0));
            parameters.Add(new SqlParameter("@CompanyID", request.CompanyID));
            try
            {
                return UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 修改ppc抓取状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public int UpdateSyncPPCStatus(int productID, int CompanyID, bool ischecked)
        {
            // Sets IsPPC on every keyword of the product's ASIN and market in the company, located
            // through the listing row with that product ID.
            string sql = "UPDATE  a SET a.IsPPC=@IsPPC from Amazon_KeywordsMonitoring a WHERE exists(select 1 from Amazon_KeywordsListing b where a.Asin=b.Asin and a.MarketPlaceName=b.MarketPlaceName and a.CompanyID=b.CompanyID and b.ID=@productID and b.CompanyID=@CompanyID)";
            List<SqlParameter> parameters = new List<SqlParameter>();

            parameters.Add(new SqlParameter("@productID", productID));
            parameters.Add(new SqlParameter("@CompanyID", CompanyID));
            parameters.Add(new SqlParameter("@IsPPC", ischecked ? 1 : 0));

            try
            {
                return UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 保存设置Lister
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public void SaveSetlister(SaveSetListerRequest request)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string sql = "";
            // Chooses the table in the same way as SaveSetCategory. The searches look for ",name,"
            // inside this value, so a stored name matches only when it is surrounded by commas.
            if (request.DataType == ListingMonitorType.ReviewMonitor)
            {
                sql = string.Format(" update Amazon_Review_ASIN set  lister=@lister where CompanyID=@CompanyID and ID in({0})", string.Join(",", request.list_ID.ToArray()));
            }
            else if (request.DataType == ListingMonitorType.KeywordsMonitor)
            {
                sql = string.Format(" update Amazon_KeywordsMonitoring set  lister=@lister where CompanyID=@CompanyID and ID in({0})", string.Join(",", request.list_ID.ToArray()));
            }
            else if (request.DataType == ListingMonitorType.PreventFollow)
            {
                sql = string.Format(" update Amazon_PreventFollowSellListNew set  lister=@lister where CompanyID=@CompanyID and id in({0})", string.Join(",", request.list_ID.ToArray()));
            }
            SugarParameter[] parameters = new SugarParameter[]
            {
                        new SugarParameter("@CompanyID", request.CompanyID),
                        new SugarParameter("@lister", request.Lister),
            };
            BLL.ExecuteNonQuery(sql, parameters);
        }

        /// <summary>
        /// 获取数据的图表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DataListResponse<GetMarketDataResponse> GetAmazonKeywordsRankStatisticByPRecordIDs_V2(string ASIN, int CompanyID, DateTime StartTime, DateTime EndTime, string MarketPlaceName)
        {
            BaseBLL<DataListResponse<GetMarketDataResponse>> BLL = new BaseBLL<DataListResponse<GetMarketDataResponse>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<GetMarketDataResponse> listResponse = new DataListResponse<GetMarketDataResponse>();

            List<SugarParameter> parameters = new List<SugarParameter>();
            parameters.Add(new SugarParameter("@StartTime", StartTime));
            // Pushing EndTime one day later brings the end date's own entries inside BETWEEN;
            // BETWEEN is inclusive, so entries dated exactly at the pushed bound also match.
            parameters.Add(new SugarParameter("@EndTime", EndTime.AddDays(1)));
            parameters.Add(new SugarParameter("@Asin", ASIN));
            parameters.Add(new SugarParameter("@CompanyID", CompanyID));
            parameters.Add(new SugarParameter("@MarketPlaceName", MarketPlaceName));

            // Only ranks up to 300 are returned. The exists clause requires the company to track
            // this ASIN and market with IsValid 1, while the ranking rows themselves are matched
            // by ASIN and market only.
            string sql = @"select a.Asin,a.Rank,a.InputDateTime,a.RankType,a.Page,a.PRecordID from Amazon_KeywordsRanking a with(nolock)
where a.InputDate between @StartTime and @EndTime and Asin=@Asin and MarketPlaceName=@MarketPlaceName and exists(select 1 from Amazon_KeywordsMonitoring where Asin=@Asin and MarketPlaceName=@MarketPlaceName AND CompanyID=@CompanyID and IsValid=1) and Rank<=300 

order by InputDateTime";
            try
            {
                DataSet ds = BLL.GetDataSetAll(sql, parameters.ToArray());
                listResponse.List = ds.Tables[0].ToDataList<GetMarketDataResponse>();
                return listResponse;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取数据的图表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DataListResponse<GetMarketDataResponse> GetAmazonKeywordsRankStatistic(string PRecordID, DateTime StartTime, DateTime EndTime)
        {
            BaseBLL<DataListResponse<GetMarketDataResponse>> BLL = new BaseBLL<DataListResponse<GetMarketDataResponse>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<GetMarketDataResponse> listResponse = new DataListResponse<GetMarketDataResponse>();

            StringBuilder text = new StringBuilder();

            text.Append(" select a.Asin,a.Rank,a.InputDateTime,a.RankType,a.Page,a.PRecordID from Amazon_KeywordsRanking a with(nolock)");
            // Ranking rows of one keyword record, again limited to ranks up to 300, with the end
            // date widened by one day below.
            text.Append(" where PRecordID=@PRecordID and Rank<=300 ");
            text.Append(" and a.InputDate between @StartTime and @EndTime ");
            text.Append(" order by InputDateTime ");

            List<SugarParameter> parameters = new List<SugarParameter>();
            parameters.Add(new SugarParameter("@PRecordID", PRecordID));
            parameters.Add(new SugarParameter("@StartTime", StartTime));
            parameters.Add(new SugarParameter("@EndTime", EndTime.AddDays(1)));
            try
            {
                DataSet ds = BLL.GetDataSetAll(text.ToString(), parameters.ToArray());
                listResponse.List = ds.Tables[0].ToDataList<GetMarketDataResponse>();
                return listResponse;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据关键词RecordID获取是否PPC 0否 1是
        /// </summary>
        /// <param name="RecordID"></param>
        /// <returns></returns>
        public bool IsPPC(string RecordID)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            bool IsValid = false;
            // True only when the stored value reads "1"; no row, a NULL or 0 all give false. The
            // record ID is quoted after its quotes are doubled.
            string sql = "select IsPPC from Amazon_KeywordsMonitoring where RecordID='" + SqlText(RecordID) + "'";
            DataSet ds1 = BLL.GetDataSetAll(sql);
            if (ds1.Tables[0] != null && ds1.Tables[0].Rows.Count > 0)
            {
                if (ds1.Tables[0].Rows[0]["IsPPC"].ToString() == "1")
                {
                    IsValid = true;
                }
            }
            return IsValid;
        }

        public string GetRemarkByRecordID(string RecordID, string TableName, string RemarkFieldName)
        {
            // Table and column names cannot be bound as parameters, so both are checked with
            // IsSafeName; a name that fails gives an empty string, the same result as a missing
            // row.
            if (!IsSafeName(TableName) || !IsSafeName(RemarkFieldName))
            {
                return String.Empty;
            }
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            SugarParameter[] parameters = new SugarParameter[]
                {
                      new SugarParameter("@RecordID", RecordID)
                };
            StringBuilder text = new StringBuilder();
            text.Append("select " + RemarkFieldName + " from " + TableName + " where RecordID=@RecordID ");
            DataTable dataTable = BLL.GetDataSetAll(text.ToString(), parameters).Tables[0];
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                // Returns the first column of the first row, trimmed; a NULL value converts to an
                // empty string.
                return dataTable.Rows[0][0].ToString().Trim();
            }
            return String.Empty;
        }

        /// <summary>
        /// 更新备注
        /// </summary>
        /// <param name="RecordID"></param>
        /// <param name="TableName"></param>
        /// <param name="RemarkFieldName"></param>
        /// <param name="Remark"></param>
        public void UpdateRemarkByRecordID(string RecordID, string TableName, string RemarkFieldName, string Remark)
        {
            // A name that fails IsSafeName ends the call silently without any update.
            if (!IsSafeName(TableName) || !IsSafeName(RemarkFieldName))
            {
                return;
            }
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            SugarParameter[] parameters = new SugarParameter[]
                {
                      new SugarParameter("@RecordID", RecordID),
                      new SugarParameter("@Remark", Remark)
                };
            StringBuilder text = new StringBuilder();
            text.Append("update " + TableName + " set " + RemarkFieldName + "=@Remark where RecordID=@RecordID ");
            BLL.ExecuteNonQuery(text.ToString(), parameters);
        }

        /// <summary>
        /// 暂停或启用
        /// </summary>
        /// <param name="RecordID"></param>
        /// <returns></returns>
        public void StopOrStartByRecordID(string RecordID, int Status)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            StringBuilder text = new StringBuilder();
            // Sets Status for the keyword row with this RecordID, without a company condition.
            text.Append(" update Amazon_KeywordsMonitoring set Status=@Status where RecordID=@RecordID ");
            SugarParameter[] parameters = new SugarParameter[]
                {
                      new SugarParameter("@RecordID", RecordID),
                      new SugarParameter("@Status", Status),
                };
            BLL.ExecuteNonQuery(text.ToString(), parameters);
        }

        /// <summary>
        /// 检查关键词是否存在
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <param name="marketPlaceName"></param>
        /// <param name="Asin"></param>
        /// <param name="listKeywords"></param>
        /// <returns></returns>
        public List<string> CheckKeywords(int CompanyID, string marketPlaceName, string Asin, List<string> listKeywords)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            List<string> list = new List<string>();
            // A null or empty keyword list returns an empty list without querying.
            if (listKeywords == null || listKeywords.Count == 0)
            {
                return list;
            }
            List<SugarParameter> parameters = new List<SugarParameter>();
            string inKeywords = string.Empty;
            // One numbered parameter per keyword: three keywords give
            // "@Keywords0,@Keywords1,@Keywords2," in the IN list, with their values bound
            // separately.
            for (int i = 0; i < listKeywords.Count; i++)
            {
                parameters.Add(new SugarParameter("@Keywords" + i, listKeywords[i]));
                inKeywords += "@Keywords" + i + ",";
            }
            // Trim removes the trailing comma left by the loop.
            inKeywords = inKeywords.Trim(',');
            parameters.Add(new SugarParameter("@MarketPlaceName", marketPlaceName));
            parameters.Add(new SugarParameter("@Asin", Asin));
            parameters.Add(new SugarParameter("@CompanyID", CompanyID));
            StringBuilder text = new StringBuilder();
            text.Append(" select SearchKeywords from Amazon_KeywordsMonitoring where  ");
            text.Append(" MarketPlaceName=@MarketPlaceName and Asin=@Asin and CompanyID=@CompanyID ");
            text.Append(" and SearchKeywords in(" + inKeywords + ") \n");
            DataTable dt = BLL.GetDataSetAll(text.ToString(), parameters.ToArray()).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    // The result lists the keywords already monitored for this ASIN, market and
                    // company.
                    list.Add(row["SearchKeywords"].ToString());
                }
            }
            return list;
        }

        /// <summary>
        /// 保存关键词
        /// </summary>
        /// <param name="Proid"></param>
        /// <param name="list"></param>
        public void AddKeywords(List<Amazon_KeywordsMonitoring> listItem, DataTable table)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Adds the market and keyword pair to Amazon_Keywords only when it is not there yet.
            string sql1 = "if( select COUNT(*) from dbo.Amazon_Keywords where MarketPlaceName=@MarketPlaceName and SearchKeywords=@SearchKeywords)<=0 ";
            sql1 += " begin ";
            sql1 += " insert into Amazon_Keywords(MarketPlaceName,SearchKeywords) values(@MarketPlaceName,@SearchKeywords) ";
            sql1 += " end ";
            List<ExcuteData> vs = new List<ExcuteData>();
            foreach (Amazon_KeywordsMonitoring request in listItem)
            {
                // GenarateInsertSql queues an insert for each keyword row; the queued statements
                // run later in one transaction.
                vs.Add(EntitySaveHelper.CombinationSqlData<Amazon_KeywordsMonitoring>.GenarateInsertSql(request));

                SugarParameter[] parameters1 = new SugarParameter[]
                {
                         new SugarParameter("@MarketPlaceName", request.MarketPlaceName),
                         new SugarParameter("@SearchKeywords", request.SearchKeywords)
                };
                // Unlike the queued inserts, this statement runs immediately on its own, so its
                // row stays even if the transaction later fails.
                BLL.ExecuteNonQuery(sql1, parameters1);
            }
            if (vs.Count > 0)
            {
                // The listing upsert is added only when the table has a row. It uses the first
                // keyword's market, ASIN, user and company and the first table row's title and
                // image, so all items are expected to share one ASIN and market.
                if (table != null && table.Rows.Count > 0)
                {
                    string sql = "if( select COUNT(*) from dbo.Amazon_KeywordsListing where CompanyID=@CompanyID and MarketPlaceName=@MarketPlaceName and Asin=@Asin)>0 ";
                    sql += " begin ";
                    // The update runs only when @ImageUrl is not empty, so an empty image leaves
                    // the stored title and image as they were.
                    sql += " update Amazon_KeywordsListing set Title=@Title,ImageUrl=@ImageUrl,UpdateTime=getdate(),UpdateUserID=@UserID  where CompanyID=@CompanyID and MarketPlaceName=@MarketPlaceName and Asin=@Asin and @ImageUrl!='' ";
                    sql += " end else begin";
                    sql += " insert into Amazon_KeywordsListing(CompanyID,MarketPlaceName,Asin,Title,ImageUrl,InputUserID) values ";
                    sql += " (@CompanyID,@MarketPlaceName,@Asin,@Title,@ImageUrl,@UserID)  ";
                    sql += " end";
                    // Also registers the ASIN in Amazon_ASIN when it is not there yet.
                    sql += @"   if(select count(*) from Amazon_ASIN where ASIN=@ASIN and MarketPlaceName=@MarketPlaceName)<1
                            begin 
                            insert into Amazon_ASIN(ASIN,ImageUrl,MarketPlaceName,Title) values(@ASIN,@ImageUrl,@MarketPlaceName,@Title)
                            end ";
                    SqlParameter[] parameters = new SqlParameter[] {
                                        new SqlParameter("@MarketPlaceName", listItem[0].MarketPlaceName),
                                        new SqlParameter("@Asin",listItem[0].Asin),
                                        new SqlParameter("@Title", table.Rows[0]["Title"].ToString().Trim()),
                                        new SqlParameter("@ImageUrl", table.Rows[0]["ImageUrl"].ToString().Trim()),
                                        new SqlParameter("@UserID", listItem[0].InputUserID),
                                        new SqlParameter("@CompanyID",listItem[0].CompanyID)
                                    };
                    vs.Add(new ExcuteData(sql, parameters));
                }
                // An empty listItem queues nothing and the transaction is skipped.
                ExcuteData.ExecuteSqlTrans(vs, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            }
        }

        /// <summary>
        /// 获取当前充值
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public ListingMonitorTotal GetListingMonitorTotal(ListingMonitorTotalRequest request)
        {
            ListingMonitorTotal model = new ListingMonitorTotal();
            //1先加载公司基础设置监控数量
            SqlParameter[] parameters = new SqlParameter[]
             {
                          new SqlParameter("@CompanyID", request.CompanyID)
             };
            // Loads the company row from the main database together with its price-list row, which
            // holds the package counts.
            string sql = @" select a.CompanyID,a.FunctionalID,a.CustomAccountNumber,a.CusKeywordsCount,a.CusReviewAsinCount,a.ChargeType,b.ReviewAsinCount,b.KeywordsCount,b.UnitQty,b.FunctionalCName from CompanyInfo a left join SystemFunctionalPriceList b on a.FunctionalID=b.FunctionalID ";
            sql += " where  a.CompanyID=@CompanyID ";
            DataSet dataSet = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(BaseBussiness.MainDBConn), sql, parameters);
            if (dataSet.Tables[0] != null && dataSet.Tables[0].Rows.Count > 0)
            {
                string ReCount = "", KeCount = "", MType = "";
                // The feature name picks the custom-count column, the package-count column, the
                // MType passed on below and the query counting used items; prevent-follow shares
                // the review ASIN columns.
                switch (request.FunctionName)
                {
                    case "ReviewMonitor":
                        ReCount = "CusReviewAsinCount";
                        KeCount = "ReviewAsinCount";
                        MType = "asin";
                        sql = "select COUNT(*) from Amazon_Review_ASIN where IsValid='1' and CompanyID=@CompanyID ";
                        break;

                    case "KeywordsMonitor":
                        ReCount = "CusKeywordsCount";
                        KeCount = "KeywordsCount";
                        MType = "keywords";
                        sql = "select COUNT(*) from Amazon_KeywordsMonitoring where IsValid='1' and CompanyID=@CompanyID";
                        break;

                    case "PreventFollow":
                        ReCount = "CusReviewAsinCount";
                        KeCount = "ReviewAsinCount";
                        MType = "asin";
                        sql = "select COUNT(*) from Amazon_PreventFollowSellListNew where CompanyID=@CompanyID";
                        break;

                    default:
                        break;
                }
                //先提取已经添加的数量
                int CurrentAddCount = int.Parse(UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parameters).Tables[0].Rows[0][0].ToString());
                //再加载对应的充值数量
                string cusCount = dataSet.Tables[0].Rows[0][ReCount].ToString().Trim();
                int packageCount = 0;
                // A custom count above 0 wins; otherwise the package column is used when it is not
                // empty. Example: CusReviewAsinCount empty and ReviewAsinCount 200 give Total 200;
                // CusReviewAsinCount 300 gives 300.
                int.TryParse(cusCount, out packageCount);
                if (packageCount <= 0 && !string.IsNullOrEmpty(dataSet.Tables[0].Rows[0][KeCount].ToString()))
                {
                    int.TryParse(dataSet.Tables[0].Rows[0][KeCount].ToString(), out packageCount);
                }
                // ChargeType "1" replaces that figure with GetLeftASINAndKeywordsCount's total for
                // MType, the main package plus add-ons; the ref outputs are not used here.
                if (dataSet.Tables[0].Rows[0]["ChargeType"].ToString().Trim() == "1")
                {
                    //查找加油包数量
                    int CusKeywordsCount = 0;
                    int CusReviewAsinCount = 0;
                    int CusFollowAsinCount = 0;
                    packageCount = GetLeftASINAndKeywordsCount(request.CompanyID, ref CusKeywordsCount, ref CusReviewAsinCount, ref CusFollowAsinCount, MType);
                }
                // Total is the allowance and UsdTotal the used count; without a company row the
                // model keeps its defaults.
                model.Total = packageCount;
                model.UsdTotal = CurrentAddCount;
            }
            return model;
        }

        /// <summary>
        /// 跟据公司ID查找剩余Keywords 和 ReviewASIN
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <param name="leftKeywordsCount"></param>
        /// <param name="leftReviewAsinCount"></param>
        /// <returns></returns>
        public int GetLeftASINAndKeywordsCount(int CompanyID, ref int leftKeywordsCount, ref int leftReviewAsinCount, ref int leftFollowAsinCount, string MType = "")
        {
            SqlParameter[] parameters = new SqlParameter[]
                {
                      new SqlParameter("@CompanyID", CompanyID)
                };
            // The batch returns three tables: the company row, the highest counts among the
            // company's unexpired main-package rows that meet the status condition, and the sums
            // of its unexpired add-on rows.
            string sql = @" select a.CompanyID,a.FunctionalID,a.CustomAccountNumber,a.CusKeywordsCount,a.CusReviewAsinCount from CompanyInfo a  where  CompanyID=@CompanyID ";
            sql += @"  declare @timeNow datetime=getdate()
                     --主套餐
                      select isnull(max(a.KeywordCount),0),isnull(max(a.ReviewAsinCount),0) from SystemPaymentFunctionalDetailNew a left join SystemPaymentHistory b on a.PRecordID=b.RecordID
                     where b.CompanyID=@CompanyID and ((a.Status=0 and b.Status='1') or a.Status=5) and a.ItemType in('main') and a.ExpirationTime>@timeNow
                     --加油包套餐
                     select isnull(SUM(a.KeywordCount),0),isnull(SUM(a.ReviewAsinCount),0) from SystemPaymentFunctionalDetailNew a left join SystemPaymentHistory b on a.PRecordID=b.RecordID
                     where b.CompanyID=@CompanyID and ((a.Status=0 and b.Status='1') or a.Status=5) and a.ItemType in('Keywords','AsinCount') and a.ExpirationTime>@timeNow
                      ";
            DataSet dataSet = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(BaseBussiness.MainDBConn), sql, parameters);
            if (dataSet.Tables[0] != null && dataSet.Tables[0].Rows.Count > 0)
            {
                // Custom counts from the company row come first; an empty value counts as 0.
                int keywordsCount = (string.IsNullOrEmpty(dataSet.Tables[0].Rows[0]["CusKeywordsCount"].ToString()) ? 0 : int.Parse(dataSet.Tables[0].Rows[0]["CusKeywordsCount"].ToString()));
                int reviewCount = (string.IsNullOrEmpty(dataSet.Tables[0].Rows[0]["CusReviewAsinCount"].ToString()) ? 0 : int.Parse(dataSet.Tables[0].Rows[0]["CusReviewAsinCount"].ToString()));
                // When the custom count is 0, the main package's maximum is used instead.
                if (keywordsCount == 0)
                {
                    keywordsCount = int.Parse(dataSet.Tables[1].Rows[0][0].ToString());
                }
                if (reviewCount == 0)
                {
                    reviewCount = int.Parse(dataSet.Tables[1].Rows[0][1].ToString());
                }
                // Add-on counts are always added on top. Example: custom keywords 0, main package
                // 500 and add-ons 200 give 700.
                keywordsCount += int.Parse(dataSet.Tables[2].Rows[0][0].ToString());
                reviewCount += int.Parse(dataSet.Tables[2].Rows[0][1].ToString());
                // With MType "asin" or "keywords" the total is returned at once and the ref
                // outputs are left as passed in.
                switch (MType)
                {
                    case "asin":
                        return reviewCount;

                    case "keywords":
                        return keywordsCount;
                }
                // Otherwise counts the used items on the crawling database and writes the
                // remainders into the ref outputs; the prevent-follow remainder is also taken from
                // the review allowance, so review and follow share one allowance.
                string sql1 = @"select COUNT(*) from Amazon_KeywordsMonitoring where IsValid='1' and CompanyID=@CompanyID 
 select COUNT(*) from Amazon_Review_ASIN where IsValid='1' and CompanyID=@CompanyID 
select COUNT(*) from Amazon_PreventFollowSellListNew where CompanyID=@CompanyID";
                DataSet dataSet1 = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(BaseBussiness.HTMLCrawlingConn), sql1, parameters);
                leftKeywordsCount = keywordsCount - int.Parse(dataSet1.Tables[0].Rows[0][0].ToString());
                leftReviewAsinCount = reviewCount - int.Parse(dataSet1.Tables[1].Rows[0][0].ToString());
                leftFollowAsinCount = reviewCount - int.Parse(dataSet1.Tables[2].Rows[0][0].ToString());
            }
            // Reached after writing the remainders and when no company row exists; both return 0.
            return 0;
        }

        /// <summary>
        /// 返回跟踪分类
        /// </summary>
        /// <returns></returns>
        public List<ReviewCategory> GetReviewCategory()
        {
            BaseBLL<ReviewCategory> BLL = new BaseBLL<ReviewCategory>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Returns every category row, with no company filter.
            string sql = " select * from Amazon_PreventFollowSellCategory ";
            return BLL.QueryDataTable(sql.ToString()).ToDataList<ReviewCategory>();
        }

        /// <summary>
        /// 查询评论趋势
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public DataListResponse<AmazonReviewListResponse> QueryAmazonReviewList(AmazonReviewListRequest req, int CompanyID)
        {
            BaseBLL<DataListResponse<AmazonReviewListResponse>> BLL = new BaseBLL<DataListResponse<AmazonReviewListResponse>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<AmazonReviewListResponse> SelectResult = new DataListResponse<AmazonReviewListResponse>();
            // Three fragments: condition on the tracked and catalogue rows, condition1 on review
            // dates, condition2 on daily-rating dates.
            string condition = "";
            string condition1 = "";
            string condition2 = "";
            if (StringHelper.IsNotNull(req.ASIN))
            {
                // The ASIN filter also matches the parent ASIN, so a parent returns its tracked
                // children.
                condition = condition + " AND (D.ASIN = '" + SqlText(req.ASIN) + "' OR D.PASIN = '" + SqlText(req.ASIN) + "' ) ";
            }
            if (req.InputUserIDList != null && req.InputUserIDList.Count > 0)
            {
                List<string> InputUserIDList = new List<string>();
                req.InputUserIDList.ForEach(o => InputUserIDList.Add(o.Replace("'", "''")));
                condition = condition + " AND C.InputUserID in ('" + string.Join("','", InputUserIDList) + "') ";
            }
            if (req.CategoryList != null && req.CategoryList.Count > 0)
            {
                List<string> CategoryList = new List<string>();
                req.CategoryList.ForEach(o => CategoryList.Add(o.Replace("'", "''")));
                condition = condition + " AND C.CategoryName in ('" + string.Join("','", CategoryList) + "') ";
            }
            if (req.MarketPlaceNameList != null && req.MarketPlaceNameList.Count > 0)
            {
                condition = condition + " AND C.MarketPlaceName IN ('" + string.Join("','", req.MarketPlaceNameList.Select(o => SqlText(o))) + "') ";
            }
            if (StringHelper.IsNotNull(req.InputDateFrom))
            {
                // The dates go in as escaped text, not parsed; the server converts them when
                // comparing.
                condition1 = condition1 + " AND Date >= '" + SqlText(req.InputDateFrom) + "' ";
                condition2 = condition2 + " AND InputDate >= '" + SqlText(req.InputDateFrom) + "' ";
            }
            if (StringHelper.IsNotNull(req.InputDateTo))
            {
                condition1 = condition1 + " AND Date <= '" + SqlText(req.InputDateTo) + "' ";
                condition2 = condition2 + " AND InputDate <= '" + SqlText(req.InputDateTo) + "' ";
            }
            StringBuilder text = new StringBuilder();
            // OldRatings is the earliest daily rating in range and NewRatings the latest;
            // RatingChange is their difference with missing values as 0, so 120 then 135 gives 15.
            // The star columns count reviews of each star in range per ASIN and are joined by
            // ASIN, company and market.
            text.Append(string.Format(@" 
SELECT 
	T_RatingChange.*
    ,ISNULL(NewRatings,0) - ISNULL(OldRatings,0) RatingChange
	,T_StarChange.Star1Change
	,T_StarChange.Star2Change
	,T_StarChange.Star3Change
	,T_StarChange.Star4Change
	,T_StarChange.Star5Change
FROM
(
	SELECT 
		 C.ID
		,C.MarketPlaceName
		,C.Asin
		,C.CategoryName
		,C.CompanyID
		,C.InputUserID
		,D.PASIN
		,D.IsParent
		,D.Title
		,D.ImageUrl	
        ,(SELECT TOP 1 Ratings FROM Amazon_ReviewEveryDayRating F WHERE A.ID = F.ReviewSumID {2} ORDER BY F.InputDate ASC) OldRatings --时间段内最小日期数据
		,(SELECT TOP 1 Ratings FROM Amazon_ReviewEveryDayRating E WHERE A.ID = E.ReviewSumID {2} ORDER BY E.InputDate DESC) NewRatings --时间段内最大日期数据			
	FROM Amazon_ReviewSummaryMonitoring A 	
	INNER JOIN Amazon_Review_ASIN C ON A.ASIN = C.ASIN AND A.MarketPlaceName = C.MarketPlaceName AND A.CompanyID = C.CompanyID AND A.SellerID = C.SellerID
	INNER JOIN Amazon_ASIN D ON C.ASIN = D.ASIN AND C.MarketPlaceName = D.MarketPlaceName
	WHERE C.CompanyID = @CompanyID
		  {0}	
) AS T_RatingChange 
LEFT JOIN 
(
	SELECT 
			ASIN		
			,CompanyID
			,MarketPlaceName
			,SUM(Star1) Star1Change
			,SUM(Star2) Star2Change
			,SUM(Star3) Star3Change
			,SUM(Star4) Star4Change
			,SUM(Star5) Star5Change
		 FROM (
			SELECT 
				ASIN 
				,CompanyID
				,MarketPlaceName
				,(CASE Star WHEN 1 THEN 1 ELSE 0 END) Star1
				,(CASE Star WHEN 2 THEN 1 ELSE 0 END) Star2
				,(CASE Star WHEN 3 THEN 1 ELSE 0 END) Star3
				,(CASE Star WHEN 4 THEN 1 ELSE 0 END) Star4
				,(CASE Star WHEN 5 THEN 1 ELSE 0 END) Star5
			FROM Amazon_ReviewMonitoring 
			WHERE CompanyID = @CompanyID			
				  {1}
		) t
		GROUP BY 
			ASIN
			,CompanyID
			,MarketPlaceName
) AS T_StarChange ON T_RatingChange.ASIN = T_StarChange.ASIN AND T_RatingChange.CompanyID = T_StarChange.CompanyID AND T_RatingChange.MarketPlaceName = T_StarChange.MarketPlaceName ", condition, condition1, condition2));
            try
            {
                List<SugarParameter> parameters = new List<SugarParameter>();
                parameters.Add(new SugarParameter("@CompanyID", CompanyID));
                int PageNum = req.PageNum;
                int pageSize = req.PageSize;
                if (PageNum < 1)
                    PageNum = 1;
                PageNum -= 1;
                int lower = PageNum * pageSize + 1;
                int upper = PageNum * pageSize + pageSize;

                // Default order is ASIN descending.
                string OrderByStr = " ASIN DESC ";
                if (StringHelper.IsNotNull(req.SortField) && IsSafeSort(req.SortField, req.SortType))
                {
                    OrderByStr = " " + req.SortField + " " + req.SortType + " ";
                }
                // Count first and page second; the unnamed count column is read back as column1.
                string queryCount = string.Format("SELECT COUNT(*) FROM ({0}) B", text.ToString());
                string totalSql = string.Format(" {0};SELECT * FROM (SELECT ROW_NUMBER() OVER( ORDER BY {1}) AS NUM,TEMP1.* FROM ( {2} ) AS TEMP1) AS TEMP2 WHERE TEMP2.NUM BETWEEN {3} AND {4} ", queryCount, OrderByStr, text.ToString(), lower, upper);
                DataSet dataSet = BLL.GetDataSetAll(totalSql, parameters);

                SelectResult.Total = (int)dataSet.Tables[0].Rows[0]["column1"];
                SelectResult.List = dataSet.Tables[1].ToDataList<AmazonReviewListResponse>();

                return SelectResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 导出评论趋势
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public DataTable ExportAmazonReviewTrend(AmazonReviewListRequest req, int CompanyID)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            List<SugarParameter> parameters = new List<SugarParameter>();
            parameters.Add(new SugarParameter("@CompanyID", CompanyID));
            // A sort is used only when it passes IsSafeSort; a null field fails and leaves the
            // order empty.
            string OrderByStr = IsSafeSort(req.SortField, req.SortType) ? req.SortField + " " + req.SortType : "";
            // Only sorts containing Asin, CategoryName or Title survive, prefixed with C.: "Asin
            // desc" becomes "C.Asin desc"; any other field drops the ordering. Contains is
            // case-sensitive, so "asin" falls through to the empty branch.
            if (OrderByStr.Contains("Asin"))
            {
                OrderByStr = OrderByStr.Replace("Asin", "C.Asin");
            }
            else if (OrderByStr.Contains("CategoryName"))
            {
                OrderByStr = OrderByStr.Replace("CategoryName", "C.CategoryName");
            }
            else if (OrderByStr.Contains("Title"))
            {
                OrderByStr = OrderByStr.Replace("Title", "C.Title");
            }
            else
            {
                OrderByStr = "";
            }
            StringBuilder text = new StringBuilder();
            // The inner joins leave out ASINs without a summary or catalogue row; the headers are
            // Chinese display names.
            text.Append(@"
                        SELECT 
	                        c.ASIN
	                        ,ISNULL(aa.Title,c.Title) Title
	                        ,c.MarketPlaceName
	                        ,ISNULL(c.PASIN,aa.PASIN) '父ASIN'
	                        ,ISNULL(a.AVGStar,0) '平均分'
	                        ,ISNULL(a.CriticalCount,0) '差评数'
	                        ,ISNULL(a.PositiveCount,0) '好评数'
	                        ,c.InputUserID '添加人'
	                        ,c.LastTime '最近采集时间' 
	                        ,ISNULL(a.TotalCount,0) '总评论数'
	                        ,ISNULL(A.ShowStar,0) '当前评分'
                            ,C.CategoryName '分类'
                        FROM Amazon_Review_ASIN c  
                        INNER JOIN Amazon_ReviewSummaryMonitoring a on c.ASIN = a.Asin and c.CompanyID=a.CompanyID and c.SellerID=a.SellerID and c.MarketPlaceName=a.MarketPlaceName 
                        INNER JOIN Amazon_ASIN aa on c.ASIN=aa.ASIN and c.MarketPlaceName=aa.MarketPlaceName
                        WHERE C.CompanyID = @CompanyID ");
            if (StringHelper.IsNotNull(req.ASIN))
            {
                text.Append(" AND C.ASIN = '" + SqlText(req.ASIN) + "' ");
            }
            if (req.InputUserIDList != null && req.InputUserIDList.Count > 0)
            {
                List<string> InputUserIDList = new List<string>();
                req.InputUserIDList.ForEach(o => InputUserIDList.Add(o.Replace("'", "''")));
                text.Append(" AND C.InputUserID in ('" + string.Join("','", InputUserIDList) + "') ");
            }
            if (req.CategoryList != null && req.CategoryList.Count > 0)
            {
                List<string> CategoryList = new List<string>();
                req.CategoryList.ForEach(o => CategoryList.Add(o.Replace("'", "''")));
                text.Append(" AND C.CategoryName in ('" + string.Join("','", CategoryList) + "') ");
            }
            if (req.MarketPlaceNameList != null && req.MarketPlaceNameList.Count > 0)
            {
                text.Append(" AND C.MarketPlaceName IN ('" + string.Join("','", req.MarketPlaceNameList.Select(o => SqlText(o))) + "') ");
            }
            // ORDER BY goes last, after all filters.
            if (!string.IsNullOrEmpty(OrderByStr))
            {
                text.Append(" ORDER BY " + OrderByStr);
            }
            return BLL.QueryDataTable(text.ToString(), parameters);
        }

        /// <summary>
        /// 导出评论趋势明细
        /// </summary>
        /// <param name="req"></param>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public DataTable ExportAmazonReviewTrendDetail(AmazonReviewListRequest req, int CompanyID)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            List<SugarParameter> parameters = new List<SugarParameter>();
            parameters.Add(new SugarParameter("@CompanyID", CompanyID));
            string condition = "";
            string condition2 = "";
            // condition filters the rating side and condition2 the review side; submitter and
            // category filter only the rating side.
            if (StringHelper.IsNotNull(req.ASIN))
            {
                condition = condition + " AND C.ASIN = '" + SqlText(req.ASIN) + "' ";
                condition2 = condition2 + " AND ASIN = '" + SqlText(req.ASIN) + "' ";
            }
            if (req.InputUserIDList != null && req.InputUserIDList.Count > 0)
            {
                List<string> InputUserIDList = new List<string>();
                req.InputUserIDList.ForEach(o => InputUserIDList.Add(o.Replace("'", "''")));
                condition = condition + " AND C.InputUserID in ('" + string.Join("','", InputUserIDList) + "') ";
            }
            if (req.CategoryList != null && req.CategoryList.Count > 0)
            {
                List<string> CategoryList = new List<string>();
                req.CategoryList.ForEach(o => CategoryList.Add(o.Replace("'", "''")));
                condition = condition + " AND C.CategoryName in ('" + string.Join("','", CategoryList) + "') ";
            }
            if (req.MarketPlaceNameList != null && req.MarketPlaceNameList.Count > 0)
            {
                condition = condition + " AND C.MarketPlaceName IN ('" + string.Join("','", req.MarketPlaceNameList.Select(o => SqlText(o))) + "') ";
                condition2 = condition2 + " AND MarketPlaceName IN ('" + string.Join("','", req.MarketPlaceNameList.Select(o => SqlText(o))) + "') ";
            }
            if (StringHelper.IsNotNull(req.InputDateFrom))
            {
                condition = condition + " AND A.InputDate >= '" + SqlText(req.InputDateFrom) + "' ";
                condition2 = condition2 + " AND Date >= '" + SqlText(req.InputDateFrom) + "' ";
            }
            if (StringHelper.IsNotNull(req.InputDateTo))
            {
                condition = condition + " AND A.InputDate <= '" + SqlText(req.InputDateTo) + "' ";
                condition2 = condition2 + " AND Date <= '" + SqlText(req.InputDateTo) + "' ";
            }
            StringBuilder text = new StringBuilder();
            // The full outer join keeps days that appear in either source, and ISNULL takes
            // whichever side exists. A review counts as good when Star > 3 and poor when Star <=
            // 3, so 4 and 5 are good and 1 to 3 poor.
            text.Append(string.Format(@"SELECT 
	                                         ISNULL(EvaluationDetail.ASIN,RatingDetail.ASIN) ASIN
	                                        ,ISNULL(EvaluationDetail.MarketPlaceName,RatingDetail.MarketPlaceName) MarketPlaceName
	                                        ,ISNULL(EvaluationDetail.Date,RatingDetail.InputDate) InputDate
	                                        ,ISNULL(EvaluationDetail.GoodNumTotal,0) GoodNumTotal
	                                        ,ISNULL(EvaluationDetail.PoorNumTotal,0) PoorNumTotal
	                                        ,ISNULL(RatingDetail.Ratings,0) Ratings
	                                        ,ISNULL(RatingDetail.Star1,0) Star1
	                                        ,ISNULL(RatingDetail.Star2,0) Star2
	                                        ,ISNULL(RatingDetail.Star3,0) Star3
	                                        ,ISNULL(RatingDetail.Star4,0) Star4
	                                        ,ISNULL(RatingDetail.Star5,0) Star5
                                        FROM
                                        (
	                                        SELECT 
		                                         B.ASIN
		                                        ,B.MarketPlaceName
		                                        ,A.InputDate
		                                        ,A.Ratings
		                                        ,A.Star1
		                                        ,A.Star2
		                                        ,A.Star3
		                                        ,A.Star4
		                                        ,A.Star5
	                                        FROM Amazon_ReviewEveryDayRating A
	                                        INNER JOIN Amazon_ReviewSummaryMonitoring B ON A.ReviewSumID = B.ID 
	                                        INNER JOIN Amazon_Review_ASIN C ON B.Asin = C.ASIN AND B.CompanyID = C.CompanyID AND B.SellerID = C.SellerID AND B.MarketPlaceName = C.MarketPlaceName
	                                        WHERE  C.CompanyID = @CompanyID
                                                   {0}
                                        ) RatingDetail
                                        FULL OUTER JOIN --只要Amazon_ReviewEveryDayRating或Amazon_ReviewMonitoring其中一张表有数据就可以显示,保证数据完整性,和统计列表保持一致
                                        (
	                                        SELECT 
		                                        Date
		                                        ,ASIN
		                                        ,MarketPlaceName
		                                        ,SUM(GoodNum) GoodNumTotal
		                                        ,SUM(PoorNum) PoorNumTotal
	                                        FROM 
	                                        (
		                                        SELECT 
			                                        Date
			                                        ,ASIN
			                                        ,MarketPlaceName 
			                                        ,CASE WHEN Star > 3 THEN 1 ELSE 0 END GoodNum
			                                        ,CASE WHEN Star <= 3 THEN 1 ELSE 0 END PoorNum
		                                        FROM Amazon_ReviewMonitoring
		                                        WHERE CompanyID = @CompanyID
                                                      {1}				
	                                        ) T
	                                        GROUP BY Date,ASIN,MarketPlaceName
                                        ) EvaluationDetail ON RatingDetail.InputDate = EvaluationDetail.Date 
	                                        AND RatingDetail.MarketPlaceName = EvaluationDetail.MarketPlaceName 
	                                        AND RatingDetail.Asin = EvaluationDetail.ASIN ", condition, condition2));
            return BLL.QueryDataTable(text.ToString(), parameters);
        }

        /// <summary>
        /// 查询评分
        /// </summary>
        /// <param name="req"></param>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public DataTable GetReviewRatingDetails(GetReviewRatingDetailsRequest req, int CompanyID)
        {
            BaseBLL<GetReviewRatingDetailsResponse> BLL = new BaseBLL<GetReviewRatingDetailsResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Rows without a daily rating drop out, because the conditions on B sit in the WHERE
            // clause.
            string sql = @" SELECT	
	                                B.InputDate
	                                ,B.Ratings
                                FROM Amazon_ReviewSummaryMonitoring A
	                                LEFT JOIN Amazon_ReviewEveryDayRating B ON A.ID = B.ReviewSumID
                                WHERE  A.ASIN = @Asin
		                                AND A.MarketPlaceName = @MarketPlaceName
		                                AND A.CompanyID = @CompanyID
		                                AND B.InputDate >= @InputDateFrom 
		                                AND B.InputDate <= @InputDateTo
                                ORDER BY B.InputDate ";
            List<SugarParameter> parameters = new List<SugarParameter>();
            parameters.Add(new SugarParameter("@Asin", req.ASIN));
            parameters.Add(new SugarParameter("@MarketPlaceName", req.MarketPlaceName));
            parameters.Add(new SugarParameter("@CompanyID", CompanyID));
            parameters.Add(new SugarParameter("@InputDateFrom", req.InputDateFrom));
            parameters.Add(new SugarParameter("@InputDateTo", req.InputDateTo));
            return BLL.QueryDataTable(sql, parameters);
        }

        /// <summary>
        /// 查询评级
        /// </summary>
        /// <param name="req"></param>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public DataTable GetReviewStarDetails(GetReviewRatingDetailsRequest req, int CompanyID)
        {
            BaseBLL<GetReviewStarDetailsResponse> BLL = new BaseBLL<GetReviewStarDetailsResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Counts the reviews of each star per day for one ASIN, with both date bounds
            // inclusive.
            string sql = @" SELECT 
	                                T.Date
	                                ,SUM(Star1) Star1
	                                ,SUM(Star2) Star2
	                                ,SUM(Star3) Star3
	                                ,SUM(Star4) Star4
	                                ,SUM(Star5) Star5
                                FROM (
	                                SELECT 
		                                ASIN 
		                                ,CompanyID
		                                ,MarketPlaceName
		                                ,Date
		                                ,(CASE Star WHEN 1 THEN 1 ELSE 0 END) Star1
		                                ,(CASE Star WHEN 2 THEN 1 ELSE 0 END) Star2
		                                ,(CASE Star WHEN 3 THEN 1 ELSE 0 END) Star3
		                                ,(CASE Star WHEN 4 THEN 1 ELSE 0 END) Star4
		                                ,(CASE Star WHEN 5 THEN 1 ELSE 0 END) Star5
	                                FROM Amazon_ReviewMonitoring 
	                                WHERE CompanyID = @CompanyID
		                                AND Date >= @InputDateFrom
		                                AND Date <= @InputDateTo
		                                AND MarketPlaceName = @MarketPlaceName
		                                AND ASIN = @Asin
                                ) T
                                GROUP BY Date
                                ORDER BY Date ";
            List<SugarParameter> parameters = new List<SugarParameter>();
            parameters.Add(new SugarParameter("@Asin", req.ASIN));
            parameters.Add(new SugarParameter("@MarketPlaceName", req.MarketPlaceName));
            parameters.Add(new SugarParameter("@CompanyID", CompanyID));
            parameters.Add(new SugarParameter("@InputDateFrom", req.InputDateFrom));
            parameters.Add(new SugarParameter("@InputDateTo", req.InputDateTo));
            return BLL.QueryDataTable(sql, parameters);
        }

        /// <summary>
        /// 查询 ProductListing 列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DataListResponse<ProductListingResponse> GetProductListing(ProductListingRequest request)
        {
            BaseBLL<DataListResponse<ProductListingResponse>> BLL = new BaseBLL<DataListResponse<ProductListingResponse>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<ProductListingResponse> listResponse = new DataListResponse<ProductListingResponse>();

            string sql = string.Empty;
            // EndDate defaults to now, as DateTime.ToString text in the current culture; StartDate
            // defaults to one day before the end, which Convert.ToDateTime parses back from that
            // text.
            string endDate = string.IsNullOrEmpty(StringHelper.NullToString(request.EndDate)) ? DateTime.Now.ToString() : StringHelper.NullToString(request.EndDate);
            string startDate = string.IsNullOrEmpty(StringHelper.NullToString(request.StartDate)) ? Convert.ToDateTime(endDate).AddDays(-1).ToString() : StringHelper.NullToString(request.StartDate);
            string asin = string.Empty;
            string title = string.Empty;
            string companyid = string.Empty;
            string order = string.Empty;
            string market = string.Empty;
            string UserID = string.Empty;
            // These defaults are replaced by the request's PageSize and PageNum below.
            int maxsyn = 60000;
            int index = 1;

            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.SortField)) && IsSafeSort(request.SortField, request.SortType))
            {
                order = string.Format(" order by {0} {1}", request.SortField, request.SortType);

            }
            companyid = request.CompanyID;

            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.MarketPlaceName)))
            {
                market = StringHelper.NullToString(request.MarketPlaceName);
            }

            // The keyword is used as an ASIN or a title term according to SearchMode; any other
            // mode ignores it.
            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.KeyWords)))
            {
                switch (request.SearchMode)
                {
                    case "Asin":
                        asin = request.KeyWords.Trim();
                        break;

                    case "Title":
                        title = request.KeyWords.Trim();
                        break;

                    default:
                        break;
                }
            }

            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.UserID)))
            {
                UserID = StringHelper.NullToString(request.UserID);
            }

            maxsyn = request.PageSize;
            index = request.PageNum;

            // Passes the values positionally to pro_GetProductListingData as quoted, escaped text,
            // with page number and page size unquoted and the order clause as a text argument.
            sql = string.Format("exec pro_GetProductListingData '{0}','{1}','{2}','{3}','{4}','{5}','{6}',{7},{8},'{9}'", SqlText(asin), SqlText(market), SqlText(title), SqlText(startDate), SqlText(endDate), SqlText(companyid), SqlText(UserID), index, maxsyn, SqlText(order));
            // The count uses the same filters, with contains matches on ASIN and title and
            // equality on market and submitter, and comes back as Tables[1].
            sql += string.Format(@"  select count(1) from Amazon_ProductMonitoring APM
									            left join Amazon_ASIN A on A.Asin=APM.Asin and A.MarketPlaceName=APM.MarketPlaceName where APM.CompanyID='{0}' {1} {2} {3} {4} ", SqlText(companyid),
	            !string.IsNullOrEmpty(asin) ? $" and APM.Asin like '%{SqlText(asin)}%'" : "",
	            !string.IsNullOrEmpty(title) ? $" and APM.Title like '%{SqlText(title)}%'" : "",
	            !string.IsNullOrEmpty(market) ? $" and APM.MarketPlaceName = '{SqlText(market)}'" : "",
	            !string.IsNullOrEmpty(UserID) ? $" and APM.InputUserID = '{SqlText(UserID)}'" : "");
            try
            {
                DataSet ds = BLL.GetDataSetAll(sql.ToString());
                listResponse.List = ds.Tables[0].ToDataList<ProductListingResponse>();
                // Tables[0] holds the procedure's rows and Tables[1] the count, read by position.
                listResponse.Total = (int)ds.Tables[1].Rows[0][0];
                return listResponse;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 导出 Amazon 产品监控数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DataTable ExportProductListing(ProductListingRequest request)
        {
            BaseBLL<DataTable> BLL = new BaseBLL<DataTable>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            List<SugarParameter> parameters = new List<SugarParameter>();

            StringBuilder sql = new StringBuilder();
            // #temp collects the monitored products that pass the filters, with catalogue title
            // and image; every later step joins to it.
            sql.Append(@"
declare @sql varchar(4000)
select * into #temp from(
	select APM.ID,A.ID MainID,APM.CompanyID,A.ImageUrl,APM.[Asin],APM.MarketPlaceName,APM.InputUserID, APM.InputDate,A.Title,ROW_NUMBER() over(order by APM.ID) rk
	from Amazon_ProductMonitoring APM
	left join Amazon_ASIN A on A.Asin=APM.Asin and A.MarketPlaceName=APM.MarketPlaceName 
	where 1=1 and APM.CompanyID=@CompanyID 
	");

            if (request.ID != null && request.ID.Count > 0)
            {
                // The ID filter goes through SafeIdList, so only integer IDs reach the IN list.
                string ids = SafeIdList(request.ID);//ID
                sql.Append(string.Format(" and APM.ID in({0})", ids));
            }
            //搜集条件语句
            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.MarketPlaceName)))
            {
                sql.Append(" and APM.MarketPlaceName=@MarketPlaceName");
                parameters.Add(new SugarParameter("@MarketPlaceName", StringHelper.NullToString(request.MarketPlaceName)));
            }
            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.UserID)))
            {
                sql.Append(" and APM.InputUserID=@InputUserID ");
                parameters.Add(new SugarParameter("@InputUserID", StringHelper.NullToString(request.UserID)));
            }
            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.KeyWords)))
            {
                switch (request.SearchMode)
                {
                    case "Asin":
                        // The term is placed between % signs, so it matches anywhere in the ASIN.
                        sql.Append(" and APM.Asin like ('%'+ @Asin +'%') ");
                        parameters.Add(new SugarParameter("@Asin", request.KeyWords.Trim()));
                        break;

                    case "Title":
                        sql.Append(" and A.Title like ('%'+ @Title +'%')");
                        parameters.Add(new SugarParameter("@Title", request.KeyWords.Trim()));
                        break;

                    default:
                        break;
                }
            }

            // For the end and start dates, takes the latest offer row per ASIN, market and day and
            // the lowest rank per day; the review summary is as of now, and StartReview counts
            // reviews whose AddDate lies exactly three days back. The final select computes
            // percentage changes, (end - start) / start * 100; the * 1.00 forces decimal division,
            // so a rank going from 100 to 80 gives -20.00.
            sql.Append(@") as x

	select ID,OfferCount,BuyBoxPrice into #EndOffer
	from
	(select  t.ID,BuyBoxPrice,OfferCount,ROW_NUMBER() over(partition by Offer.[Asin],Offer.MarketPlaceName,Offer.inputdate order by inputdatetime desc) rk 
	from  Amazon_Listingoffer Offer 
	inner join #temp t on Offer.Asin=t.Asin and Offer.MarketPlaceName=t.MarketPlaceName
	where Offer.inputdate=@endDate) AS X1
	where rk=1

	
	select ID,Rank into #EndRank
	from
	(select  t.ID,[Rank],ROW_NUMBER() over(partition by Rank.[Asin],Rank.MarketPlaceName,Rank.inputdate order by Rank) rk 
	from  Amazon_ListingSalesRank Rank
	inner join #temp t on Rank.Asin=t.Asin and Rank.MarketPlaceName=t.MarketPlaceName
	where Rank.inputdate=@endDate) AS X1
	where rk=1 
	 
	
	select ID,TotalCount,AVGStar into #EndReview
	from
	(select  t.ID,R.CompanyID,R.[Asin],R.MarketPlaceName,TotalCount,AVGStar
	from  Amazon_ReviewSummaryMonitoring R
	inner join #temp t on R.Asin=t.Asin and R.MarketPlaceName=t.MarketPlaceName and R.CompanyID=t.CompanyID
    ) AS X3
	

	select ID,OfferCount,BuyBoxPrice into #StartOffer
	from
	(select  t.ID,BuyBoxPrice,OfferCount,ROW_NUMBER() over(partition by offer.[Asin],offer.MarketPlaceName,offer.inputdate order by inputdatetime desc) rk 
	from  Amazon_Listingoffer offer
	inner join #temp t on offer.Asin=t.Asin and offer.MarketPlaceName=t.MarketPlaceName
	where offer.inputdate=@startDate) AS X1
	where rk=1 

	select ID,Rank into #StartRank
	from
	(select  t.ID,[Rank],ROW_NUMBER() over(partition by R.[Asin],R.MarketPlaceName,R.inputdate order by Rank) rk 
	from  Amazon_ListingSalesRank R
	inner join #temp t on R.Asin=t.Asin and R.MarketPlaceName=t.MarketPlaceName
	where R.inputdate =@startDate) AS X1
	where rk=1 
	 
	
	select ID,TotalCount into #StartReview
	from
	(select  min(t.ID) ID,COUNT(*) TotalCount
	from  Amazon_ReviewMonitoring R
	inner join #temp t on R.Asin=t.Asin and R.MarketPlaceName=t.MarketPlaceName   and R.CompanyID=t.CompanyID
	where DATEDIFF(D,AddDate,GETDATE())=3
	group by R.MarketPlaceName,R.ASIN
	) AS X3

	set @sql='select t.ID,t.MainID,t.Asin,t.MarketPlaceName,t.Title,t.ImageUrl,EO.BuyBoxPrice,EO.OfferCount,ER.Rank,endReview.AVGStar,endReview.TotalCount,
	Convert(decimal(18,2),(EO.BuyBoxPrice-SO.BuyBoxPrice)/SO.BuyBoxPrice*100,2) priceRate,Convert(decimal(18,2),(ER.[Rank]-SR.[Rank])/(SR.[Rank]*1.00)*100) RankRate,
	Convert(decimal(18,2),(EO.OfferCount-SO.OfferCount)/(SO.OfferCount*1.00)*100) OfferRate,StartReview.TotalCount lastTotal,t.InputUserID,t.InputDate
	from #temp t
	left join #EndOffer EO on t.ID=EO.ID
	left join #EndRank  ER on t.ID=ER.ID
	left join #EndReview endReview on t.ID=endReview.ID
	left join #StartOffer SO on t.ID=SO.ID
	left join #StartRank  SR on t.ID=SR.ID
	left join #StartReview StartReview on t.ID=StartReview.ID 
	'+@DataSort
	
	
	exec (@sql)
	drop table #temp
	drop table #EndOffer
	drop table #EndRank
	drop table #EndReview
	drop table #StartOffer
	drop table #StartRank
	drop table #StartReview
	 ");
            DataTable dt = null;

            // Same default dates as GetProductListing: now for the end and one day earlier for the
            // start.
            string endDate = string.IsNullOrEmpty(StringHelper.NullToString(request.EndDate)) ? DateTime.Now.ToString() : StringHelper.NullToString(request.EndDate);
            string startDate = string.IsNullOrEmpty(StringHelper.NullToString(request.StartDate)) ? Convert.ToDateTime(endDate).AddDays(-1).ToString() : StringHelper.NullToString(request.StartDate);
            string companyid = string.Empty;
            string DataSort = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(StringHelper.NullToString(request.SortField)) && IsSafeSort(request.SortField, request.SortType))
                {
                    // The sort travels as @DataSort and is appended inside the batch to the
                    // dynamic final select.
                    DataSort = string.Format(" order by {0} {1}", request.SortField, request.SortType);
                }
                companyid = request.CompanyID;

                parameters.Add(new SugarParameter("@startDate", startDate));
                parameters.Add(new SugarParameter("@endDate", endDate));
                parameters.Add(new SugarParameter("@CompanyID", companyid));
                parameters.Add(new SugarParameter("@DataSort", DataSort));
                // Any failure is swallowed and the method returns null.
                dt = BLL.QueryDataTable(sql.ToString(), parameters);
            }
            catch
            { }
            return dt;
        }

        /// <summary>
        /// 从Asin库里面拿出产品信息添加到监控列表信息
        /// </summary>
        /// <param name="marketPlaceName"></param>
        /// <param name="companyID"></param>
        /// <param name="UserID"></param>
        public int AddProductMonitoring(string MarketPlaceName, int companyID, string UserID, DataTable table)
        {
            int count = 0;
            SqlParameter[] parameters = new SqlParameter[]
            {
                    new SqlParameter("@MarketPlaceName", MarketPlaceName),
                     new SqlParameter("@companyID", companyID),
                      new SqlParameter("@UserID", UserID)
            };
            // Uses the same three-step script as SaveAmazonReviewMonitoringASIN, aimed at
            // Amazon_ProductMonitoring and inserting rows with IsValid '1'; the table is expected
            // to match #AllAsinData's six columns.
            string tb_create = " CREATE TABLE #AllAsinData (ASIN varchar(50),MarketPlaceName nvarchar(30),IsParent int,Title nvarchar(1000),ImageUrl nvarchar(500),PASIN nvarchar(30))";
            StringBuilder builder = new StringBuilder();

            builder.Append("insert into Amazon_ASIN(ASIN,MarketPlaceName,AddTime,IsParent,Title,ImageUrl,PASIN) \n");
            builder.Append("select a.Asin,@MarketPlaceName,getdate(), a.IsParent,a.Title,a.ImageUrl,a.PASIN from #AllAsinData a where not exists(select 1 from Amazon_ASIN e where e.ASIN=a.ASIN and e.MarketPlaceName=@MarketPlaceName) \n");

            builder.Append(" update {0} set IsValid='1' \n");
            builder.Append(" from #AllAsinData a inner join {0} b on @MarketPlaceName=b.MarketPlaceName and a.Asin=b.Asin and @companyID=b.CompanyID   \n");
            builder.Append(" insert into {0}(  \n");
            builder.Append(" MarketPlaceName,Asin,CompanyID,InputUserID,InputDate,IsValid \n");
            builder.Append("  ) \n");
            builder.Append(" select @MarketPlaceName,a.Asin,@companyID,@UserID,getdate(),'1'  \n");
            builder.Append(" from #AllAsinData a left join {0} b on @MarketPlaceName=b.MarketPlaceName and a.Asin=b.Asin and @companyID=b.CompanyID   \n");
            builder.Append(" where b.ID is null  \n");
            // Always runs on HTMLCrawlingConn, whatever the token says, and returns the value
            // ExecuteTransactionScopeInsert reports.
            count = UserDbHelperSQL.ExecuteTransactionScopeInsert(table, "#AllAsinData", string.Format(tb_create, "Amazon_ProductMonitoring"), string.Format(builder.ToString(), "Amazon_ProductMonitoring"), parameters, DefaultFunction.ToDBConneactionDESDecrype(BaseBussiness.HTMLCrawlingConn), 500);

            return count;
        }

        /// <summary>
        /// 删除 ProductListing 数据
        /// </summary>
        /// <param name="listID"></param>
        /// <param name="listMainID"></param>
        /// <returns></returns>
        public int DeleteProductListing(string listID, string listMainID, int companyID)
        {
            List<ExcuteData> list = new List<ExcuteData>();
            try
            {
                //删除产品列表
                ExcuteData data1 = new ExcuteData();
                // The ID string is split on commas and passed through SafeIdList: "5, 7,x" gives
                // "5,7"; null or nothing numeric gives IN (0).
                string SqlText1 = string.Format("delete from Amazon_ProductMonitoring where ID in ({0}) and CompanyID=@CompanyID", SafeIdList((listID ?? string.Empty).Split(',')));
                data1.ExcuteSql = SqlText1;
                data1.Paramters = new SqlParameter[] { new SqlParameter("@CompanyID", companyID) };
                list.Add(data1);
                //删主表
                data1 = new ExcuteData();
                // The Amazon_ASIN rows are matched by ID alone.
                string SqlText3 = string.Format("delete from Amazon_ASIN where ID in ({0})", SafeIdList((listMainID ?? string.Empty).Split(',')));
                data1.ExcuteSql = SqlText3;
                list.Add(data1);
                // Both statements go to ExecuteSqls together; any exception turns into -1.
                return ExcuteData.ExecuteSqls(list, DefaultFunction.ToDBConneactionDESDecrype(BaseBussiness.HTMLCrawlingConn));
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 获取产品近一个月的排名及类目名称
        /// </summary>
        /// <returns></returns>
        public DataSet GetProductListingRank(string MarketPlaceName, string ASIN, DateTime date)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            StringBuilder text = new StringBuilder();
            // Takes the latest entry per day and category within the month before date, ordered by
            // category and then newest day.
            text.Append(" select * from(select a.Asin,a.Rank,a.RankCategory,a.InputDate,ROW_NUMBER() over(partition by a.inputdate,a.rankcategory order by a.inputdatetime desc) rk from Amazon_ListingSalesRank a ");
            text.Append(" where  a.Asin=@Asin  and a.MarketPlaceName=@MarketPlaceName ");
            text.Append(" and a.InputDateTime between @StartTime and @EndTime ");
            text.Append(" ) a where a.rk=1 order by rankcategory,InputDate desc");

            SugarParameter[] parameters = new SugarParameter[]
                {
                      new SugarParameter("@Asin", ASIN),
                      new SugarParameter("@MarketPlaceName", MarketPlaceName),
                      new SugarParameter("@StartTime", date.AddMonths(-1)),
                      new SugarParameter("@EndTime", date),
                };
            DataTable d = BLL.GetDataSetAll(text.ToString(), parameters).Tables[0].DefaultView.ToTable();

            List<string> ss = new List<string>();
            DataTable tableResult = d.Clone();
            // Keeps rows for the first five distinct categories met, in category order; rows of a
            // sixth category are skipped while rows of the first five keep being added.
            foreach (DataRow item in d.Rows)
            {
                string rankcategory = item["RankCategory"].ToString().Trim();
                if (!ss.Contains(rankcategory))
                {
                    if (ss.Count < 5)
                    {
                        ss.Add(rankcategory);
                    }
                    //==5 不加
                    else if (ss.Count >= 5)
                    {
                        continue;
                    }
                }
                tableResult.Rows.Add(item.ItemArray);
            }

            //查询类目对应的名称
            string sql = @"select * from(
                  select CategoryEName,CategoryID,ROW_NUMBER() over(partition by a.CategoryID order by a.ID) rk  From Amazon_Category a where Marketplace=@Marketplace and CategoryID in ";
            // The kept categories go into a quoted, escaped IN list; with none kept it becomes IN
            // (''), which yields no names.
            sql += "(" + "'" + string.Join("','", ss.Select(o => SqlText(o)).ToArray()) + "'" + ")";
            sql += "  ) a where a.rk=1 ";

            SqlParameter[] parametersNew = new SqlParameter[]
                {
                      new SqlParameter("@Marketplace", MarketPlaceName),
                };

            // Category names come from the code database; the returned DataSet holds the name
            // table at Tables[0] and tableResult appended after it.
            DataSet ds1 = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(BaseBussiness.QUASATORCodeDBConn), sql.ToString(), parametersNew);
            tableResult.TableName = "tableResult";
            ds1.Tables.Add(tableResult);
            return ds1;
        }

        /// <summary>
        /// 获取产品近一个月的购物车价格及跟卖数
        /// </summary>
        /// <returns></returns>
        public DataSet GetProductListingPriceOffer(string MarketPlaceName, string ASIN, DateTime date)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Takes the latest offer per day within the month before date; the two dates are
            // written through DateTime's default ToString, and ASIN and market filters apply only
            // when given.
            string sql = string.Format(
@"  select * from(select a.BuyBoxPrice,a.OfferCount,a.InputDate,ROW_NUMBER() over(partition by a.inputdate order by a.inputdatetime desc) rk 
                                                from Amazon_Listingoffer a where a.InputDateTime between '{2}' and '{3}'   {0} {1}  
                                             ) a where a.rk=1"
                                                , !string.IsNullOrEmpty(ASIN) ? $" and ASIN='{SqlText(ASIN)}'" : "",
                                                  !string.IsNullOrEmpty(MarketPlaceName) ? $" and marketplacename='{SqlText(MarketPlaceName)}'" : "",
                                                  date.AddMonths(-1),
                                                  date
);

            return BLL.GetDataSetAll(sql.ToString());
        }

        /// <summary>
        /// Null or empty is rejected; the regex check runs on the trimmed name, while callers
        /// splice the untrimmed one, so " id " passes and enters SQL with its spaces.
        /// </summary>
        private static bool IsSafeName(string name)
        {
            return !string.IsNullOrEmpty(name) && SafeNameRegex.IsMatch(name.Trim());
        }

        /// <summary>
        /// Accepts a field that passes IsSafeName and an empty, asc or desc direction in any case.
        /// Examples: ("R.Date","DESC") and ("Date", null) pass; ("Date","up") and ("Date desc","")
        /// fail.
        /// </summary>
        private static bool IsSafeSort(string sortField, string sortType)
        {
            string type = (sortType ?? string.Empty).Trim();
            return IsSafeName(sortField)
                && (type.Length == 0
                    || type.Equals("asc", StringComparison.OrdinalIgnoreCase)
                    || type.Equals("desc", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Doubles each single quote for use inside one T-SQL literal; a null value turns into an
        /// empty string through Convert.ToString.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Writes four quotes for each one, for a literal nested inside another literal, as traced
        /// in SearchAmazonReviewMonitorAsinList.
        /// </summary>
        private static string NestedSqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''''");
        }

        /// <summary>
        /// Trims each entry and keeps only those that parse as long: [" 12","x","7"] gives "12,7".
        /// With nothing left it returns "0", so an IN list built from it is never empty.
        /// </summary>
        private static string SafeIdList(IEnumerable<string> ids)
        {
            List<string> list = (ids ?? Enumerable.Empty<string>())
                .Select(s => s == null ? null : s.Trim())
                .Where(s => long.TryParse(s, out long _))
                .ToList();
            return list.Count > 0 ? string.Join(",", list) : "0";
        }
    }
}
