/*
 * Manages a per-company list of Amazon ASINs watched for follow-sellers, along with its check
 * logs, alert rows, seller exceptions and WeChat reminder settings, by building SQL Server text
 * and running it through the data helpers. Almost every method builds a WHERE clause from request
 * fields and binds each value as a parameter. Sort columns are taken from the request only after
 * IsSafeSort accepts them. Paged queries wrap the filtered select in ROW_NUMBER and return two
 * result sets: the requested page first and the total count second. Most methods use the
 * connection string in tokenResponse.DBconnstr, which the constructors set before any call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using LumenWorks.Framework.IO.Csv;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.ListingMonitor.Request;
using QUASATOR.Model.ListingMonitor.Response;
using QUASATOR.Model.Response;
using SqlSugar;
namespace QUASATOR.Business.ListingMonitor
{
    /// <summary>
    /// Business object for the follow-sell monitor. It has no fields of its own and works through
    /// the tokenResponse inherited from BaseBussiness, so every query runs against whichever
    /// connection string the chosen constructor left there.
    /// </summary>
    public class Amazon_PreventFollowSellListNewBussiness : BaseBussiness
    {
        /// <summary>
        /// Keeps the inherited tokenResponse and points its DBconnstr at HTMLCrawlingConn, so the
        /// queries below run against that connection.
        /// </summary>
        public Amazon_PreventFollowSellListNewBussiness()
        {
            tokenResponse.DBconnstr = HTMLCrawlingConn;
        }
        /// <summary>
        /// Replaces the inherited tokenResponse with the caller's token, so its DBconnstr and not
        /// HTMLCrawlingConn is used by every later query.
        /// </summary>
        public Amazon_PreventFollowSellListNewBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }

        /// <summary>
        /// Gate for any sort text spliced into ORDER BY. The field may hold only letters, digits,
        /// underscores and dots, and may not be empty, because an empty string fails the "+" in the
        /// pattern. The type, after trimming and lower-casing, must be empty, "asc" or "desc". So
        /// "a.asin" with "DESC " passes, while "asin desc" as a field fails because of the space.
        /// Callers fall back to their default order when this returns false.
        /// </summary>
        private static bool IsSafeSort(string sortField, string sortType)
        {
            // A null field is matched as "", which the one-or-more pattern rejects.
            if (!Regex.IsMatch(sortField ?? "", @"^[A-Za-z0-9_\.]+$"))
            {
                return false;
            }
            // Lower-casing lets "ASC" or "Desc" through, but the caller splices the original
            // request text and not this normalized copy.
            string type = (sortType ?? "").Trim().ToLower();
            return type == "" || type == "asc" || type == "desc";
        }

        /// <summary>
        /// Pairs the company's system users with subscribed WeChat accounts. Users come from the
        /// main database and subscriptions from the WeiXinDB database; the two are joined in memory
        /// on UnionID. The result has the columns WechatLoginOpenId, UserID and UserName. Users
        /// whose UnionID has no subscribed match are left out.
        /// </summary>
        public DataTable GetWeChatUserList(int CompanyID)
        {
            // Only users with a non-empty UnionID are read, since an empty UnionID cannot be
            // matched against the WeChat table.
            string sql = "select a.UserID,a.UserName,a.UnionID from SystemUser a where ISNULL(a.UnionID,'')!='' and a.CompanyID = @CompanyID";
            SqlParameter[] pars = new SqlParameter[] { new SqlParameter("@CompanyID", CompanyID) };
            DataTable localDT = UserDbHelperSQL.Query(MainDBConn.ToDBConneactionDESDecrype(), sql, pars).Tables[0];

            // Every subscribed WeChat row is loaded without a filter and then searched in memory
            // once for each local user.
            string wechatSql = "select openid,UnionID from wx_userinfo where subscribe=1 ";
            DataTable wechatDT = UserDbHelperSQL.Query(WeiXinDB.ToDBConneactionDESDecrype(), wechatSql).Tables[0];

            DataTable mergeDt = new DataTable();
            mergeDt.Columns.Add(new DataColumn("WechatLoginOpenId", System.Type.GetType("System.String")));
            mergeDt.Columns.Add(new DataColumn("UserID", System.Type.GetType("System.String")));
            mergeDt.Columns.Add(new DataColumn("UserName", System.Type.GetType("System.String")));
            for (int i = 0; i < localDT.Rows.Count; i++)
            {
                // The UnionID is trimmed and quoted into a DataTable.Select filter expression.
                // When several WeChat rows share the UnionID, only the first one's openid is used.
                DataRow[] drt = wechatDT.Select(" UnionID='" + localDT.Rows[i]["UnionID"].ToString().Trim() + "'");
                if (drt.Length > 0)
                {
                    DataRow dr = mergeDt.NewRow();
                    dr["WechatLoginOpenId"] = drt[0]["openid"].ToString().Trim();
                    dr["UserID"] = localDT.Rows[i]["UserID"].ToString().Trim();
                    dr["UserName"] = localDT.Rows[i]["UserName"].ToString().Trim();
                    mergeDt.Rows.Add(dr);
                }
            }
            return mergeDt;
        }

        /// <summary>
        /// Returns one page of the company's monitored ASINs plus the total count of rows that
        /// match the filters. Title and image fall back to the shared Amazon_ASIN row when the list
        /// row's own value is empty. The reminder window and interval are shown only for rows that
        /// have WeChat recipients. Exception sellers are collapsed into a comma-joined SellerName
        /// column.
        /// </summary>
        public DataListResponse<Amazon_PreventFollowSellListNewResponse> GetAmazon_PreventFollowSellListNew(Amazon_PreventFollowSellListNewRequest request)
        {
            BaseBLL<DataListResponse<Amazon_PreventFollowSellListNewResponse>> bll = new BaseBLL<DataListResponse<Amazon_PreventFollowSellListNewResponse>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            DataListResponse<Amazon_PreventFollowSellListNewResponse> res = new DataListResponse<Amazon_PreventFollowSellListNewResponse>();
            // The left join on both asin and marketplace keeps list rows that have no Amazon_ASIN
            // match; their fallback Title and ImageUrl then come out as NULL.
            string sourceTable = @" Amazon_PreventFollowSellListNew a left join Amazon_ASIN b on a.asin=b.ASIN and a.MarketPlaceName=b.MarketPlaceName ";
            // The reminder columns default to 06:00, 23:30 and 120 when stored as NULL, and become
            // empty when WechatLoginOpenIdList is empty. SellerName uses FOR XML PATH to build
            // ",s1,s2", and STUFF removes the first character to give "s1,s2".
            string sourceField = @" a.id,a.CompanyID,a.MarketPlaceName,a.sku,a.asin,a.offercount,a.fba,a.SellingVenue,a.Shippingfee,a.Currency,a.Updater,a.lastUpdateTime,
                        case when isnull(a.ImageUrl,'')='' then b.ImageUrl else a.ImageUrl end ImageUrl,case when isnull(a.Title,'')='' then b.Title else a.Title end Title,
                        a.UpdateTitleTime,a.CategoryName,a.WechatLoginOpenIdList,a.Lister,
                        (case when isnull(a.WechatLoginOpenIdList,'')<>'' then ISNULL(a.RemindStartTime,'06:00') else '' end) RemindStartTime, 
                        (case when isnull(a.WechatLoginOpenIdList,'')<>'' then ISNULL(a.RemindEndTime,'23:30') else '' end) RemindEndTime,
                        (case when isnull(a.WechatLoginOpenIdList,'')<>'' then ISNULL(a.RemindInterval,120) else '' end) RemindInterval,
                        stuff((select ',' + e.SellerName  from Amazon_PreventFollowSellExcept e where e.Pid = a.id for xml path('')),1,1,'') SellerName ";

            // Newest update first unless the request gives a sort that IsSafeSort accepts. The
            // request's SortType is then spliced as written, so an empty type gives SQL Server's
            // default ascending order.
            string orderField = " lastUpdateTime desc";
            if (!string.IsNullOrEmpty(request.SortField) && IsSafeSort(request.SortField, request.SortType))
            {
                orderField = string.Format(" {0} {1}", request.SortField, request.SortType);
            }

            var page = request.PageNum;
            var pageSize = request.PageSize;
            // Page numbers below 1 are treated as page 1. The row window is then inclusive:
            // PageNum 3 with PageSize 20 gives page 2, lower 41 and upper 60. PageNum 0 with
            // PageSize 20 gives rows 1 to 20.
            page = page < 1 ? 1 : page;
            page = page - 1;
            int lower = page * pageSize + 1;
            int upper = page * pageSize + pageSize;
            #region 查询条件+sql

            List<SugarParameter> listParm = new List<SugarParameter>();
            listParm.Add(new SugarParameter("@lower", lower));
            listParm.Add(new SugarParameter("@upper", upper));

            StringBuilder sb = new StringBuilder();
            // "1=1" lets every optional filter below start with " and " no matter which filters
            // are present.
            sb.Append(" 1=1 ");
            sb.Append(" and a.CompanyID =@CompanyID ");
            listParm.Add(new SugarParameter("@CompanyID", request.CompanyID));
            if (!string.IsNullOrEmpty(request.MarketPlaceName.NullToString()))
            {
                sb.Append(" and a.MarketPlaceName =@MarketPlaceName ");
                listParm.Add(new SugarParameter("@MarketPlaceName", request.MarketPlaceName));
            }
            if (!string.IsNullOrEmpty(request.UserID.NullToString()))
            {
                sb.Append(" and a.InputUserID =@InputUserID ");
                listParm.Add(new SugarParameter("@InputUserID", request.UserID));
            }
            if (!string.IsNullOrEmpty(request.CategoryName.NullToString()))
            {
                sb.Append(" and a.CategoryName =@CategoryName ");
                listParm.Add(new SugarParameter("@CategoryName", request.CategoryName));
            }
            // Keywords only filter when SearchMode is "Asin1", which does an exact asin match, or
            // "Title", which does a contains match. Any other mode ignores the keywords.
            if (!string.IsNullOrEmpty(request.KeyWords.NullToString()))
            {
                if (request.SearchMode == "Asin1")
                {
                    sb.Append(" and a.asin=@asin ");
                    listParm.Add(new SugarParameter("@asin", request.KeyWords.Trim()));
                }
                else if (request.SearchMode == "Title")
                {
                    sb.Append(" and a.Title like @Title ");
                    listParm.Add(new SugarParameter("@Title", '%' + request.KeyWords.Trim() + '%'));
                }
            }
            if (!string.IsNullOrEmpty(request.Lister.NullToString()))
            {
                // Lister is stored wrapped in commas, such as ",u1,u2,", and the searched value is
                // wrapped the same way. So ",u1," matches that row, while a user "u" does not
                // match inside "u1".
                sb.Append(" and ((select CHARINDEX(@Lister, a.Lister)) > 0)  ");
                listParm.Add(new SugarParameter("@Lister", "," + request.Lister + ","));
            }

            // The filtered select is numbered by the chosen order and cut to the lower to upper
            // window. The count statement that follows reuses the same table text and WHERE
            // builder, so Total counts every matching row and not just this page.
            string safeSql = string.Format(@"select * from (
            select row_number() over( order by {0}) as num,temp1.* from (
{1}
) as temp1) as temp2 where temp2.num between @lower and @upper;
", orderField, string.Format("select {0} from {1} where {2} ", sourceField, sourceTable, sb));

            safeSql += string.Format(@"
 select count(*) from {0} where {1} ", sourceTable, sb);

            #endregion
            try
            {
                // Table 0 is the page and table 1 is the count, in the order the two statements
                // were appended.
                var ds = bll.GetDataSetAll(safeSql, listParm.ToArray());
                res.Total = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                res.List = ds.Tables[0].ToDataList<Amazon_PreventFollowSellListNewResponse>();
                return res;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns one page of alert rows. These are detail lines from Completed check logs in the
        /// last 15 days that are flagged Abnormal and whose offer count exceeds the warning count.
        /// Each row is joined to its list entry, which gives the current offer count, and to
        /// Amazon_ASIN, which gives the fallback title and image.
        /// </summary>
        public DataListResponse<Amazon_PreventFollowSellRemindResponse> GetAmazon_PreventFollowSellRemindList(Amazon_PreventFollowSellRemindRequest request)
        {
            BaseBLL<DataListResponse<Amazon_PreventFollowSellRemindResponse>> bll = new BaseBLL<DataListResponse<Amazon_PreventFollowSellRemindResponse>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            DataListResponse<Amazon_PreventFollowSellRemindResponse> res = new DataListResponse<Amazon_PreventFollowSellRemindResponse>();
            // {0} is the ORDER BY of ROW_NUMBER, filled by string.Format below. a.id desc is
            // always appended after it, so rows with equal sort values keep a stable order across
            // pages.
            string safeSql = @"select  ROW_NUMBER() over( order by {0},a.id desc) as num,b.*,a.UpdateTime,c.offercount as curoffercount,case when isnull(c.ImageUrl,'''')='''' then d.ImageUrl else c.ImageUrl end ImageUrl,case when isnull(c.Title,'''')='''' then d.Title else c.Title end Title 
from  Amazon_PreventFollowSellLogNew a inner join Amazon_PreventFollowSellLogDtlNew b on a.ID=b.LogID and a.CompanyID=b.CompanyID
inner join Amazon_PreventFollowSellListNew c on b.CompanyID=c.CompanyID and b.MarketPlaceName=c.MarketPlaceName and b.asin=c.asin 
left join Amazon_ASIN d on b.asin=d.ASIN and b.MarketPlaceName=d.MarketPlaceName
where a.Status='Completed' and a.UpdateTime>=DATEADD(DAY,-15,GETDATE())  and b.Abnormal=1 and b.OfferCount>b.warningOfferCount 
";
            List<SqlParameter> listParm = new List<SqlParameter>();
            try
            {
                if (StringHelper.IsNotNull(request.SortField) && IsSafeSort(request.SortField, request.SortType))
                {
                    // The sort field is prefixed with b., the detail table, only when it is "asin"
                    // in any case; every other accepted field is prefixed with a., the log table.
                    // The sort must therefore name a column that exists in the table it is
                    // prefixed with.
                    if (request.SortField.ToLower()=="asin")
                    {
                        safeSql = string.Format(safeSql, "b." + request.SortField + " " + request.SortType + " ");
                    }
                    else
                    {
                        safeSql = string.Format(safeSql, "a." + request.SortField + " " + request.SortType + " ");
                    }
                }
                else
                {
                    // Without a valid sort, the newest log comes first.
                    safeSql = string.Format(safeSql, "a.UpdateTime desc");
                }
                #region 查询条件+sql
                // Conditions are appended after the Format call, so they end up inside the
                // numbered inner query and both the page and the count see them.
                safeSql += " and a.CompanyID=@CompanyID ";
                listParm.Add(new SqlParameter("@companyID", request.CompanyID));
                if (!string.IsNullOrEmpty(request.MarketPlaceName.NullToString()))
                {
                    safeSql += " and a.MarketPlaceName=@MarketPlaceName ";
                    listParm.Add(new SqlParameter("@MarketPlaceName", request.MarketPlaceName.NullToString()));
                }
                if (!string.IsNullOrEmpty(request.CategoryName.NullToString()))
                {
                    safeSql += " and c.CategoryName=@CategoryName ";
                    listParm.Add(new SqlParameter("@CategoryName", request.CategoryName.NullToString()));
                }
                if (!string.IsNullOrEmpty(request.KeyWords.NullToString()))
                {
                    if (request.SearchMode.NullToString() == "Asin1")
                    {
                        safeSql += " and b.asin=@ASIN ";
                        listParm.Add(new SqlParameter("@ASIN", request.KeyWords.NullToString()));
                    }
                    else if (request.SearchMode.NullToString() == "Title")
                    {
                        safeSql += " and c.Title like @Title ";
                        listParm.Add(new SqlParameter("@Title", "%" + request.KeyWords.NullToString() + "%"));
                    }
                }

                // A From date that does not parse is ignored rather than rejected. When it does
                // parse, its time part is dropped, so the filter starts at midnight of that day.
                if (!string.IsNullOrEmpty(request.InputDateFrom.NullToString()))
                {
                    DateTime InputDateFrom = DateTime.MinValue;
                    if (DateTime.TryParse(request.InputDateFrom.NullToString(), out InputDateFrom))
                    {
                        safeSql += " and a.UpdateTime>=@UpdateTime ";
                        listParm.Add(new SqlParameter("@UpdateTime", InputDateFrom.Date));
                    }
                }
                if (!string.IsNullOrEmpty(request.InputDateTo.NullToString()))
                {
                    DateTime InputDateTo = DateTime.MinValue;
                    // The To date is turned into midnight of the following day and compared with
                    // "<". A To value of some day at 15:00 therefore still includes every log from
                    // that whole day.
                    if (DateTime.TryParse(request.InputDateTo.NullToString(), out InputDateTo))
                    {
                        safeSql += " and a.UpdateTime<@InputDateTo ";
                        listParm.Add(new SqlParameter("@InputDateTo", InputDateTo.Date.AddDays(1)));
                    }
                }
                // A LogID of zero or below means all logs.
                if (request.LogID>0)
                {
                    safeSql += " and b.LogID=@LogID ";
                    listParm.Add(new SqlParameter("@LogID", request.LogID));
                }
                if (!string.IsNullOrEmpty(request.UserID.NullToString()))
                {
                    safeSql += " and c.InputUserID=@InputUserID ";
                    listParm.Add(new SqlParameter("@InputUserID", request.UserID.NullToString()));
                }
                if (!string.IsNullOrEmpty(request.Lister.NullToString()))
                {
                    safeSql += " and ((select CHARINDEX(@Lister, c.Lister)) > 0)  ";
                    listParm.Add(new SqlParameter("@Lister", "," + request.Lister + ","));
                }
               
                // The paging rule is the same as in the list query: pages below 1 become 1, and
                // the window runs from page*size+1 to page*size+size.
                var page = request.PageNum;
                var pageSize = request.PageSize;
                page = page < 1 ? 1 : page;
                page = page - 1;
                int lower = page * pageSize + 1;
                int upper = page * pageSize + pageSize;
                listParm.Add(new SqlParameter("@lower", lower));
                listParm.Add(new SqlParameter("@upper", upper));
                #endregion
                // The filtered, numbered query is embedded twice: once cut to the window and
                // ordered by num, and once wrapped in a count. Both share one parameter list, so
                // every parameter added above must be used in the inner text.
                safeSql = string.Format(@"select * from ({0}) as temp2 where temp2.num between @lower and @upper  ORDER BY temp2.num
            select count(*) column1 from ({0}) A", safeSql);
                // This goes through SqlHelper with SqlParameter objects rather than the BaseBLL
                // helper the other lists use. The bll created above is not used here.
                DataSet ds = SqlHelper.ExecuteDataset(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), CommandType.Text, safeSql, listParm.ToArray());
                res.Total = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                res.List = ds.Tables[0].ToDataList<Amazon_PreventFollowSellRemindResponse>();
                return res;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns one page of the company's check logs updated in the last 15 days, newest first
        /// with id as the tie-breaker, plus their total. This method has no filters or sort options
        /// besides the company.
        /// </summary>
        public DataListResponse<Amazon_PreventFollowSellLogNewResponse> GetAmazon_PreventFollowSellLogList(Amazon_PreventFollowSellLogNewRequest request)
        {
            BaseBLL<Amazon_PreventFollowSellLogNewResponse> bll = new BaseBLL<Amazon_PreventFollowSellLogNewResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            DataListResponse<Amazon_PreventFollowSellLogNewResponse> res = new DataListResponse<Amazon_PreventFollowSellLogNewResponse>();
            // {0} takes the base select below as a derived table, and the ";" ends the page
            // statement before the count is appended.
            string safeSql = "select temp2.*\r\nfrom(select ROW_NUMBER() over( order by Updatetime desc,id desc) as num,temp1.* from ({0}) temp1) temp2 \r\nwhere  num between @lower and @upper ;";
            string tableSql = @"SELECT  * FROM Amazon_PreventFollowSellLogNew  where CompanyID=@CompanyID and UpdateTime>=DATEADD(DAY,-15,GETDATE()) ";
            
            List<SugarParameter> listParm = new List<SugarParameter>();
            listParm.Add(new SugarParameter("@CompanyID", request.CompanyID));
            #region 分页
            var page = request.PageNum;
            var pageSize = request.PageSize;
            page = page < 1 ? 1 : page;
            page = page - 1;
            int lower = page * pageSize + 1;
            int upper = page * pageSize + pageSize;
            listParm.Add(new SugarParameter("@lower", lower));
            listParm.Add(new SugarParameter("@upper", upper));
            #endregion

            StringBuilder sb = new StringBuilder();
            // The same tableSql text is embedded in both statements, so the page and the count
            // always apply the same 15-day and company filter.
            sb.Append(string.Format(safeSql, tableSql));
            sb.Append(string.Format("select COUNT(*) from ({0}) m", tableSql));

            try
            {
                var ds = bll.GetDataSetAll(sb.ToString(), listParm.ToArray());
                res.Total = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                res.List = ds.Tables[0].ToDataList<Amazon_PreventFollowSellLogNewResponse>();
                return res;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region 导入ASIN
        /// <summary>
        /// Adds or refreshes monitored ASINs in bulk for one company and marketplace. The incoming
        /// rows are loaded into the temp table #AllAsinData. Rows for ASINs that are already listed
        /// get their title, image, offer count, category and reminder settings updated. ASINs not
        /// yet listed are inserted with the caller as InputUserID and Updater, and as the only
        /// Lister. Returns 0 without touching the database when the table is null or empty;
        /// otherwise it returns what ExecuteTransactionScopeInsert reports.
        /// </summary>
        public int BatchImportASINNew(DataTable table, string MarketPlaceName, int companyID,string UserID, string CategoryName,
         List<string> WeChatUserIDList,string RemindStartTime,string RemindEndTime,int? RemindInterval)
        {
            string connectionStr = tokenResponse.DBconnstr.ToDBConneactionDESDecrype();
            if (table != null && table.Rows.Count > 0)
            {
                // Recipients are stored as one comma-joined string. An empty recipient list gives
                // "", which the list query treats as having no reminders.
                string WeChatUserIDString = string.Join(",", WeChatUserIDList.ToArray());

                // Reminder times are cut to their first five characters, so "06:00:00" is stored
                // as "06:00"; a value of five characters or fewer is kept as given. A null
                // RemindInterval is passed as the parameter's value unchanged.
                SqlParameter[] parameters = new SqlParameter[] { 
                    new SqlParameter("@MarketPlaceName",MarketPlaceName),
                    new SqlParameter("@companyID",companyID),
                    new SqlParameter("@UserID",UserID),
                    new SqlParameter("@CategoryName",CategoryName),
                    new SqlParameter("@WechatLoginOpenIdList",WeChatUserIDString),
                    new SqlParameter("@RemindStartTime",(RemindStartTime.Length>5?RemindStartTime.Substring(0,5):RemindStartTime)),
                    new SqlParameter("@RemindEndTime",(RemindEndTime.Length>5?RemindEndTime.Substring(0,5):RemindEndTime)),
                    new SqlParameter("@RemindInterval",RemindInterval)
                };

                // The temp table's columns are the ones the update and insert read by name (ASIN,
                // Title, ImageUrl, offercount), so the rows loaded into it must supply them.
                string createTemTableSql = @" CREATE TABLE #AllAsinData (ASIN varchar(50),Title nvarchar(500),ImageUrl varchar(500),offercount int,MarketPlaceName varchar(50))";

                StringBuilder updateSql = new StringBuilder();
                //批量更新
                updateSql.Append(@" update {0} set Title=a.Title,ImageUrl=a.ImageUrl,UpdateTitleTime=getdate(),lastUpdateTime=getdate(),offercount=a.offercount,CategoryName=@CategoryName,WechatLoginOpenIdList=@WechatLoginOpenIdList
                                            ,RemindStartTime=@RemindStartTime,RemindEndTime=@RemindEndTime,RemindInterval=@RemindInterval ");
                // The update runs before the insert. Because of this, only rows that existed
                // before the import are refreshed, and the insert's "b.ID is null" check sees the
                // table as it was before any new rows were added.
                updateSql.Append(" from #AllAsinData a inner join {0} b on @MarketPlaceName=b.MarketPlaceName and a.Asin=b.Asin and @companyID=b.CompanyID   \n");
                updateSql.Append(" insert into {0}(  \n");
                updateSql.Append(" MarketPlaceName,Asin,CompanyID,offercount,Updater,Title,ImageUrl,UpdateTitleTime,lastUpdateTime,CategoryName,InputUserID,WechatLoginOpenIdList,RemindStartTime,RemindEndTime,RemindInterval,Lister ");
                updateSql.Append("  ) \n");
                // Lister starts as ",UserID,", which is the comma-wrapped form that the Lister
                // CHARINDEX filters search for.
                updateSql.Append(@" select @MarketPlaceName,a.Asin,@companyID,a.offercount,@UserID,a.Title,a.ImageUrl,getdate(),getdate(),@CategoryName,@UserID,@WechatLoginOpenIdList 
                                            ,@RemindStartTime,@RemindEndTime,@RemindInterval,','+@UserID+',' ");
                // The insert's left join with "b.ID is null" adds only the ASINs that have no row
                // for this company and marketplace. Each ASIN is thereby kept to one row per
                // company and marketplace, as long as the temp table itself holds no duplicate
                // ASINs.
                updateSql.Append(" from #AllAsinData a left join {0} b on @MarketPlaceName=b.MarketPlaceName and a.Asin=b.Asin and @companyID=b.CompanyID   \n");
                updateSql.Append(" where b.ID is null  \n");

                //批量导入之前的DataTable不需要处理，
                return UserDbHelperSQL.ExecuteTransactionScopeInsert(table, "#AllAsinData", string.Format(createTemTableSql, "Amazon_PreventFollowSellListNew"), string.Format(updateSql.ToString(), "Amazon_PreventFollowSellListNew"), parameters, connectionStr, 500);
            }
            return 0;
        }
        #endregion
        #region 判断能否添加关键词或ASIN
        /// <summary>
        /// 判断是否能添加关键词或ASIN
        /// </summary>
        /// <param name="CompanyID">公司ID</param>
        /// <param name="inputCount">输入关键词或ASIN的个数</param>
        /// <param name="FunctionName">功能名称</param>
        /// <returns></returns>
        public string CheckIsCanAddReviewOrASIN(int CompanyID, int inputCount, string FunctionName)
        {
            SqlParameter[] parameters = new SqlParameter[] { 
                    new SqlParameter("@CompanyID",CompanyID)
                };

            string sqlCompany = @" select a.CompanyID,a.FunctionalID,a.CustomAccountNumber,a.CusKeywordsCount,a.CusReviewAsinCount,a.ChargeType,b.ReviewAsinCount,b.KeywordsCount,b.UnitQty,b.FunctionalCName from CompanyInfo a left join SystemFunctionalPriceList b on a.FunctionalID=b.FunctionalID ";
            sqlCompany += " where  a.CompanyID=@CompanyID ";

            // The company and plan limits are read from the main database, while the current usage
            // below is counted on tokenResponse's database. If the company row is not found, the
            // method falls through and returns an empty string.
            DataTable dt = UserDbHelperSQL.Query(MainDBConn.ToDBConneactionDESDecrype(), sqlCompany, parameters).Tables[0];

            if (dt != null && dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["ChargeType"].ToString().Trim() == "1")
                {
                    //为新类型的计费套餐
                    return CheckIsCanAddReviewOrASINNew(CompanyID, inputCount, FunctionName);
                }

                string cusASINsOrKeywordsCount = "";
                string ASINsOrKeywordsCount = "";
                string ASINsOrKeywords = "";
                #region 先获取当前公司关键词和ASIN已添加个数 ，和套餐总的关键词和ASIN总共可添加的个数
                // FunctionName selects which limit columns to read and which table to count.
                // PreventFollow shares the ReviewAsin limit columns with ReviewMonitor but counts
                // its own list table. Only the ReviewMonitor and KeywordsMonitor counts are
                // limited to rows with IsValid='1'.
                switch (FunctionName)
                {
                    case "ReviewMonitor":
                        cusASINsOrKeywordsCount = "CusReviewAsinCount";
                        ASINsOrKeywordsCount = "ReviewAsinCount";
                        ASINsOrKeywords = "ASIN";
                        sqlCompany = "select COUNT(*) from Amazon_Review_ASIN where IsValid='1' and CompanyID=@CompanyID ";
                        break;
                    case "KeywordsMonitor":
                        cusASINsOrKeywordsCount = "CusKeywordsCount";
                        ASINsOrKeywordsCount = "KeywordsCount";
                        ASINsOrKeywords = "关键词";
                        sqlCompany = "select COUNT(*) from Amazon_KeywordsMonitoring where IsValid='1' and CompanyID=@CompanyID";
                        break;
                    case "PreventFollow":
                        cusASINsOrKeywordsCount = "CusReviewAsinCount";
                        ASINsOrKeywordsCount = "ReviewAsinCount";
                        ASINsOrKeywords = "ASIN";
                        sqlCompany = "select COUNT(*) from Amazon_PreventFollowSellListNew where CompanyID=@CompanyID";
                        break;
                }
                // The same one-parameter array is reused, so each count query may use only
                // @CompanyID.
                int count = Convert.ToInt32(UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), sqlCompany, parameters).Tables[0].Rows[0][0]);
                #endregion
                #region 获取能添加的关键词和ASIN数量，判断能否添加
                int iCanAddCount = 0;
                //公司自定义字段不为空，以优先
                string CanAddCount = dt.Rows[0][cusASINsOrKeywordsCount].ToString().Trim();
                // A custom limit on the company overrides the plan's limit. For example, with a
                // custom limit of 100, 95 items in use and inputCount 10, 10 > 5, so the message
                // reports a limit of 100 and 5 remaining. If usage is 120, the remaining count is
                // clamped to 0.
                if (!string.IsNullOrEmpty(CanAddCount))
                {
                    int.TryParse(CanAddCount, out iCanAddCount);
                    if (inputCount > (Convert.ToInt32(CanAddCount) - count))
                    {
                        int leftCount = Convert.ToInt32(CanAddCount) - count < 0 ? 0 : Convert.ToInt32(CanAddCount) - count;
                        return "当前套餐最多添加" + CanAddCount + " 个" + @ASINsOrKeywords + "！剩余" + leftCount + " 个，请联系客服升级套餐";
                    }
                }
                else if (!string.IsNullOrEmpty(dt.Rows[0][ASINsOrKeywordsCount].ToString()))
                {
                    // The plan's limit is used only when the custom column is empty. The
                    // comparison is the same: inputCount must not exceed the limit minus current
                    // usage.
                    int.TryParse(dt.Rows[0][ASINsOrKeywordsCount].ToString(), out iCanAddCount);
                    if (inputCount > (Convert.ToInt32(dt.Rows[0][ASINsOrKeywordsCount].ToString()) - count))
                    {
                        int leftCount = Convert.ToInt32(dt.Rows[0][ASINsOrKeywordsCount].ToString()) - count < 0 ? 0 : Convert.ToInt32(dt.Rows[0][ASINsOrKeywordsCount].ToString()) - count;
                        return "当前套餐最多添加" + dt.Rows[0][ASINsOrKeywordsCount].ToString() + " 个" + @ASINsOrKeywords + "！剩余" + leftCount + " 个，请联系客服升级套餐";
                    }
                }
                // Reached when the input fits. A limit that is missing or non-positive still
                // blocks adding and asks for setup. With a limit of 0 and inputCount 0, the
                // earlier check passes and this message is returned.
                if (iCanAddCount <= 0)
                {
                    return "请联系客服设置";
                }
                #endregion
            }
            return string.Empty;
        }

        /// <summary>
        /// Limit check for the newer billing type. GetLeftASINAndKeywordsCount fills the three
        /// remaining counts through ref arguments, and FunctionName picks one of them. An
        /// unrecognized FunctionName leaves the remaining count at 0, so any positive inputCount is
        /// refused.
        /// </summary>
        public string CheckIsCanAddReviewOrASINNew(int CompanyID, int inputCount, string FunctionName)
        {
            int KeywordCount=0;
            int ReviewCount=0;
            int PreventCount = 0;
            new SystemBussiness().GetLeftASINAndKeywordsCount(CompanyID,ref  KeywordCount,ref ReviewCount,ref PreventCount,"");
            int leftCount= 0;
            string ASINsOrKeywords = "";
            switch (FunctionName)
            {
                case "ReviewMonitor":
                    ASINsOrKeywords = "ASIN";
                    leftCount = ReviewCount;
                    break;
                case "KeywordsMonitor":
                    ASINsOrKeywords = "关键词";
                    leftCount = KeywordCount;
                    break;
                case "PreventFollow":
                    ASINsOrKeywords = "ASIN";
                    leftCount = PreventCount;
                    break;
            }
            // For example, with PreventFollow, 3 remaining and inputCount 5, the message reports 3
            // left. A negative remaining count is shown as 0. inputCount equal to the remaining
            // count is allowed.
            if (inputCount > leftCount)
            {
                int leftCount2 = leftCount < 0 ? 0 : leftCount;
                return "当前 " + ASINsOrKeywords + "剩余" + leftCount2 + " 个，请购买加油包或升级套餐！";
            }
            return string.Empty;
        }
        #endregion
        #region 删除数据
        /// <summary>
        /// 删除数据
        /// </summary>
        public bool DeletePreventFollowSellListNew(int id, int CompanyID, string UserID, string IP)
        {
            StringBuilder strSql = new StringBuilder();
            // The log insert reads the row being removed, so it must run before the delete in the
            // same batch. When the id does not belong to the company, nothing is logged and
            // nothing is deleted.
            strSql.Append(@"insert into gatherSystemLog(OperDate,UserID,IP,Description,MouduleID)
            select GETDATE() OperDate,@UserID UserID,@IP IP,'在跟卖监控模块删除了MarketPlaceName:'+a.MarketPlaceName+',ASIN:'+a.Asin  as Description,'8102' MouduleID   from dbo.Amazon_PreventFollowSellListNew a where CompanyID=@CompanyID and ID=@ID;");
            strSql.Append("delete from Amazon_PreventFollowSellListNew ");
            strSql.Append(" where id=@id and CompanyID=@CompanyID");
            SqlParameter[] parameters = {
                    new SqlParameter("@id", SqlDbType.Int,4),
                    new SqlParameter("@CompanyID", CompanyID),
                    new SqlParameter("@UserID",UserID),
                    new SqlParameter("@IP",IP)
            };
            // The id is bound as a 4-byte int and its value is set after the array is built.
            parameters[0].Value = id;

            int res = UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strSql.ToString(), parameters);
            if (res > 0)
            {
                return true;
            }
            return false;
        }
        #endregion          
        /// <summary>
        /// Adds exception sellers to monitored ASINs. One conditional insert is queued for every
        /// pair of id and seller name, and all of them run through ExecuteSqlTrans. Empty seller
        /// names are skipped. An empty or null Pids list gives the "data problem" message without
        /// touching the database.
        /// </summary>
        public AjaxResult AddPreventFollowSellExcept(List<int> Pids, List<string> SellerNameList, int CompanyID)
        {
            AjaxResult res = new AjaxResult();
            // Each statement skips a pid and seller pair that already exists, and inserts only
            // when the pid is a list row of this company. For this reason, re-adding only existing
            // pairs can bring the result to zero and give the failure message.
            string safesql = @"if(select count(*) from Amazon_PreventFollowSellExcept where pid=@pid and SellerName=@SellerName)<=0 
            begin
            insert into Amazon_PreventFollowSellExcept(Pid,SellerName) 
            select id,@SellerName SellerName from Amazon_PreventFollowSellListNew where id=@Pid and CompanyID=@CompanyID 
            end";

            List<ExcuteData> lstexecData = new List<ExcuteData>();
            if (Pids!=null&&Pids.Count>0)
            {
                foreach (var Pid in Pids)
                {
                    foreach (var SellerName in SellerNameList)
                    {
                        // For example, Pids {7, 9} with names {"A", "", "B"} queue four
                        // statements: 7-A, 7-B, 9-A and 9-B.
                        if (!string.IsNullOrEmpty(SellerName))
                        {
                            SqlParameter[] parameters = {
                                         new SqlParameter("@Pid", Pid),
                                         new SqlParameter("@CompanyID", CompanyID),
                                         new SqlParameter("@SellerName", SellerName)
                                    };
                            lstexecData.Add(new ExcuteData(safesql, parameters));
                        }
                    }
                }
            }

            if (lstexecData!=null&&lstexecData.Count>0)
            {
                int result = ExcuteData.ExecuteSqlTrans(lstexecData, tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
                if (result>0)
                {
                    res.Status = true;
                    res.Msg = "保存成功";
                }
                else
                {
                    res.Msg = "保存失败,可能数据库已存在";
                }
            }
            else
            {
                res.Msg = "提交的数据有问题";
            }
            return res;
        }

        /// <summary>
        /// Sets the same WeChat recipients and reminder window on every listed id that belongs to
        /// the company, and reports how many rows were updated. Database errors are caught, and
        /// their message is returned in Msg with Status left false.
        /// </summary>
        public AjaxResult UpdateWeChatNoticeUser(List<int> ids, List<string> WechatLoginOpenIdList, string RemindStartTime, string RemindEndTime, int? RemindInterval,int CompanyID)
        {
            AjaxResult res = new AjaxResult();
            // The ids are integers joined into the IN list, so only the text of the numbers enters
            // the SQL. The CompanyID condition keeps ids from other companies unchanged.
            string safesql = string.Format(@" update Amazon_PreventFollowSellListNew set  WechatLoginOpenIdList=@WechatLoginOpenIdList,RemindStartTime=@RemindStartTime,
                       RemindEndTime=@RemindEndTime,RemindInterval=@RemindInterval where CompanyID=@CompanyID and id in({0})", string.Join(",",ids.ToArray()));

            SqlParameter[] parameters = {
                        new SqlParameter("@CompanyID",CompanyID),
                        new SqlParameter("@WechatLoginOpenIdList",string.Join(",",WechatLoginOpenIdList.ToArray())),
                        new SqlParameter("@RemindStartTime", RemindStartTime.Length>5?RemindStartTime.Substring(0,5): (RemindStartTime == "" ? "06:30" : RemindStartTime)),
                        new SqlParameter("@RemindEndTime",RemindEndTime.Length>5?RemindEndTime.Substring(0,5): (RemindEndTime == "" ? "23:30":RemindEndTime)),
                        new SqlParameter("@RemindInterval",RemindInterval)};
            try
            {
                int result = UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), safesql, parameters);
                res.Status = true;
                res.Msg = string.Format("成功设置{0}条记录！", result);
            }
            catch (Exception ex)
            {
                res.Msg = ex.Message;
            }
            return res;
        }

        /// <summary>
        /// Stores a new offer count, updater and update time for one list row. The CompanyID
        /// condition means a model whose id belongs to another company updates nothing. The
        /// affected-row count is not returned.
        /// </summary>
        public void UpdateOfferCount(Model.ListingMonitor.Amazon_PreventFollowSellListNew model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Amazon_PreventFollowSellListNew set ");
            strSql.Append("offercount=@offercount,");
            strSql.Append("Updater=@Updater,");
            strSql.Append("lastUpdateTime=@lastUpdateTime ");
            strSql.Append(" where id=@id and CompanyID=@CompanyID");
            SqlParameter[] parameters = {
                    new SqlParameter("@offercount", model.offercount),
                    new SqlParameter("@Updater", model.Updater),
                    new SqlParameter("@lastUpdateTime", model.lastUpdateTime),
                    new SqlParameter("@CompanyID", model.CompanyID),
                    new SqlParameter("@id", model.id)};
            UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strSql.ToString(), parameters);

        }

        #region 导出监控列表
        /// <summary>
        /// Returns every matching monitored ASIN for export, with no paging. It uses the same
        /// filters and sort rule as the list query but a shorter column set, plus the num column
        /// from ROW_NUMBER.
        /// </summary>
        public DataTable ExportAmazon_PreventFollowSellList(Amazon_PreventFollowSellListNewRequest request)
        {
            BaseBLL<DataTable> bll = new BaseBLL<DataTable>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);

            string sourceTable = @"Amazon_PreventFollowSellListNew a ";
            string sourceField = "MarketPlaceName,asin,offerCount,lastUpdateTime ";

            string orderField = " lastUpdateTime desc";
            if (!string.IsNullOrEmpty(request.SortField) && IsSafeSort(request.SortField, request.SortType))
            {
                orderField = string.Format(" {0} {1}", request.SortField, request.SortType);
            }
            #region 查询条件+sql

            List<SugarParameter> listParm = new List<SugarParameter>();

            StringBuilder sb = new StringBuilder();
            sb.Append(" 1=1 ");
            sb.Append(" and a.CompanyID =@CompanyID ");
            listParm.Add(new SugarParameter("@CompanyID", request.CompanyID));
            if (!string.IsNullOrEmpty(request.MarketPlaceName.NullToString()))
            {
                sb.Append(" and a.MarketPlaceName =@MarketPlaceName ");
                listParm.Add(new SugarParameter("@MarketPlaceName", request.MarketPlaceName));
            }
            if (!string.IsNullOrEmpty(request.UserID.NullToString()))
            {
                sb.Append(" and a.InputUserID =@InputUserID ");
                listParm.Add(new SugarParameter("@InputUserID", request.UserID));
            }
            if (!string.IsNullOrEmpty(request.CategoryName.NullToString()))
            {
                sb.Append(" and a.CategoryName =@CategoryName ");
                listParm.Add(new SugarParameter("@CategoryName", request.CategoryName));
            }
            if (!string.IsNullOrEmpty(request.KeyWords.NullToString()))
            {
                if (request.SearchMode == "Asin1")
                {
                    // Unlike the list query, the keywords are not trimmed here, so surrounding
                    // spaces are part of the exact asin match and of the title pattern.
                    sb.Append(" and a.asin =@asin ");
                    listParm.Add(new SugarParameter("@asin", request.KeyWords));
                }
                else if (request.SearchMode == "Title")
                {
                    sb.Append(" and a.Title Like @Title ");
                    listParm.Add(new SugarParameter("@Title", "%" + request.KeyWords + "%"));
                }
            }
            if (!string.IsNullOrEmpty(request.Lister.NullToString()))
            {
                sb.Append(" and ((select CHARINDEX(@Lister, a.Lister)) > 0)  ");
                listParm.Add(new SugarParameter("@Lister", "," + request.Lister + ","));
            }
            #endregion

            // The numbering keeps the chosen order visible in num. With no WHERE on num, every row
            // is returned.
            string safeSql = string.Format(@"select * from (
            select row_number() over( order by {0}) as num,temp1.* from (
{1}
) as temp1) as temp2 
", orderField, string.Format("select {0} from {1} where {2} ", sourceField, sourceTable, sb));

            try
            {
                DataSet ds = bll.GetDataSetAll(safeSql, listParm.ToArray());
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 监控日志列表
        /// <summary>
        /// Returns one page of detail lines for the company, optionally limited to one LogID,
        /// newest id first unless a valid sort is given, together with the total count.
        /// </summary>
        public DataListResponse<Amazon_PreventFollowSellLogDtlNewResponse> GetAmazon_PreventFollowSellLogDetailList(Amazon_PreventFollowSellLogDtlNewRequest request)
        {
            BaseBLL<DataListResponse<Amazon_PreventFollowSellLogDtlNewResponse>> bll = new BaseBLL<DataListResponse<Amazon_PreventFollowSellLogDtlNewResponse>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            DataListResponse<Amazon_PreventFollowSellLogDtlNewResponse> res = new DataListResponse<Amazon_PreventFollowSellLogDtlNewResponse>();
            string sourceTable = "Amazon_PreventFollowSellLogDtlNew";
            string sourceField = " * ";

            string orderField = " ID desc ";
            if (!string.IsNullOrEmpty(request.SortField) && IsSafeSort(request.SortField, request.SortType))
            {
                orderField = string.Format(" {0} {1}", request.SortField, request.SortType);
            }
            #region 分页
            var page = request.PageNum;
            var pageSize = request.PageSize;
            page = page < 1 ? 1 : page;
            page = page - 1;
            int lower = page * pageSize + 1;
            int upper = page * pageSize + pageSize;
            #endregion
            #region 查询条件+sql

            List<SugarParameter> listParm = new List<SugarParameter>();
            listParm.Add(new SugarParameter("@lower", lower));
            listParm.Add(new SugarParameter("@upper", upper));

            StringBuilder sb = new StringBuilder();
            sb.Append(" 1=1 ");
            sb.Append(" and CompanyID =@CompanyID ");
            listParm.Add(new SugarParameter("@CompanyID", request.CompanyID));
            // A LogID of 0 means all logs of the company.
            if (request.LogID!=0)
            {
                sb.Append(" and LogID=@LogID ");
                listParm.Add(new SugarParameter("@LogID", request.LogID));
            }
            // The page and count statements share the WHERE builder, so Total matches the filters
            // applied to the page.
            string safeSql = string.Format(@"select * from (
            select row_number() over( order by {0}) as num,temp1.* from (
{1}
) as temp1) as temp2 where temp2.num between @lower and @upper;
", orderField, string.Format("select {0} from {1} where {2} ", sourceField, sourceTable, sb));

            safeSql += string.Format(@"
 select count(*) from {0} where {1} ", sourceTable, sb);

            #endregion

            try
            {
                DataSet ds = bll.GetDataSetAll(safeSql, listParm.ToArray());
                res.Total = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                res.List = ds.Tables[0].ToDataList <Amazon_PreventFollowSellLogDtlNewResponse>();
                return res;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region 导出监控日志
        /// <summary>
        /// Returns all matching detail lines for export, with no paging and with the fixed column
        /// list shown below. It uses the same company and LogID filters and the same sort rule as
        /// the detail list.
        /// </summary>
        public DataTable ExportAmazon_PreventFollowSellLogDetailList(Amazon_PreventFollowSellLogDtlNewRequest request)
        {
            BaseBLL<DataTable> bll = new BaseBLL<DataTable>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);

            string sourceTable = "Amazon_PreventFollowSellLogDtlNew";
            string sourceField = " ID,MarketPlaceName,asin,offercount,warningOfferCount,BuyBoxPrice ";

            string orderField = " ID desc ";
            if (!string.IsNullOrEmpty(request.SortField) && IsSafeSort(request.SortField, request.SortType))
            {
                orderField = string.Format(" {0} {1}", request.SortField, request.SortType);
            }
         
            #region 查询条件+sql

            List<SugarParameter> listParm = new List<SugarParameter>();

            StringBuilder sb = new StringBuilder();
            sb.Append(" 1=1 ");
            sb.Append(" and CompanyID =@CompanyID ");
            listParm.Add(new SugarParameter("@CompanyID", request.CompanyID));
            if (request.LogID != 0)
            {
                sb.Append(" and LogID=@LogID ");
                listParm.Add(new SugarParameter("@LogID", request.LogID));
            }
            string safeSql = string.Format(@"select * from (
            select row_number() over( order by {0}) as num,temp1.* from (
{1}
) as temp1) as temp2 ;
", orderField, string.Format("select {0} from {1} where {2} ", sourceField, sourceTable, sb));

            #endregion
            try
            {
                DataSet ds = bll.GetDataSetAll(safeSql, listParm.ToArray());
              
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region 设置例外
        /// <summary>
        /// Lists the exception sellers of the company, optionally for one monitored ASIN, with a
        /// count. All rows are returned even though they are numbered.
        /// </summary>
        public DataListResponse<Amazon_PreventFollowSellExceptResponse> getExceptSellerName(ExceptSellerNameRequest request)
        {
            BaseBLL<DataListResponse<Amazon_PreventFollowSellExceptResponse>> bll = new BaseBLL<DataListResponse<Amazon_PreventFollowSellExceptResponse>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            DataListResponse<Amazon_PreventFollowSellExceptResponse> res = new DataListResponse<Amazon_PreventFollowSellExceptResponse>();
            // Company ownership is checked through the joined list row. An exception whose Pid has
            // no list row has a NULL b.CompanyID and is dropped by the filter below.
            string sourceTable = @" Amazon_PreventFollowSellExcept a left join dbo.Amazon_PreventFollowSellListNew b on a.Pid=b.id  ";
            string sourceField = " a.* ";
            
            string orderField = " InputDate desc";
            // The sort field is not prefixed, so it must name a column that is unambiguous across
            // both joined tables; the default InputDate is one example.
            if (!string.IsNullOrEmpty(request.SortField) && IsSafeSort(request.SortField, request.SortType))
            {
                orderField = string.Format(" {0} {1}", request.SortField, request.SortType);
            }
           
            #region 查询条件+sql
            List<SugarParameter> listParm = new List<SugarParameter>();
            StringBuilder sb = new StringBuilder();
            sb.Append(" 1=1 ");
            sb.Append(" and b.CompanyID =@CompanyID ");
            listParm.Add(new SugarParameter("@CompanyID", request.CompanyID));
            if (request.Pid!=0)
            {
                sb.Append(" and a.pid=@pid ");
                listParm.Add(new SugarParameter("@pid", request.Pid));
            }
            string safeSql = string.Format(@"select * from (
            select row_number() over( order by {0}) as num,temp1.* from (
{1}
) as temp1) as temp2;
", orderField, string.Format("select {0} from {1} where {2} ", sourceField, sourceTable, sb));

            safeSql += string.Format(@"
 select count(*) from {0} where {1} ", sourceTable, sb);

            #endregion

            try
            {
                DataSet ds = bll.GetDataSetAll(safeSql, listParm.ToArray());
                res.Total = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                res.List = ds.Tables[0].ToDataList<Amazon_PreventFollowSellExceptResponse>();
                return res;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region 删除例外
        /// <summary>
        /// Deletes one exception by its Id, but only when its pid equals the given Pid and that
        /// list row belongs to the company. Returns what ExecuteNonQuery reports, so 0 means
        /// nothing matched.
        /// </summary>
        public int DelPreventFollowSellExcept(DelPreventFollowSellExceptRequest request)
        {
            BaseBLL<DataTable> bll = new BaseBLL<DataTable>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            // The subquery makes the company check part of the delete, so a matching Id under
            // another company's list row is left in place.
            string safesql = @"delete Amazon_PreventFollowSellExcept where 
            pid in(select ID FROM dbo.Amazon_PreventFollowSellListNew WHERE id=@pid and CompanyID=@CompanyID) and Id=@Id";
            SugarParameter[] parameters = {
                                         new SugarParameter("@Id", request.Id),
                                         new SugarParameter("@Pid", request.Pid),
                                         new SugarParameter("@CompanyID", request.CompanyID) 
                                    };
            return bll.ExecuteNonQuery(safesql.ToString(), parameters);
        }
        #endregion

    }
}
