/*
 * Runs SQL Server queries and updates against the review table for a paged search, a
 * spreadsheet-style export, soft deletion, focus flagging, remark and status edits, and matching
 * reviews to buyer orders. Each public method builds its own BaseBLL from tokenResponse.DBconnstr,
 * decrypted on every call, so the token set by a constructor is the only state the methods share.
 * The search sends one parameterized batch that returns a page and a total count. The export
 * instead assembles a T-SQL script that collects filter text in variables and runs it with exec,
 * embedding user values as literals escaped by EscapeNestedLiteral. Order matching for one review
 * tries loose name patterns first and falls back to patterns built from the name's words.
 */
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.CRM.Request;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using SqlSugar;
using System.Data;
using System.Text;
using QUASATOR.Model.CRM.Response;
using QUASATOR.Model.CRM;
using System.Text.RegularExpressions;
namespace QUASATOR.Business.CRM
{
    /// <summary>
    /// Amazon_ReviewDAL
    /// </summary>
    public class Amazon_ReviewDAL : BaseBussiness
    {

        /// <summary>
        /// Writes MainDBConn into the inherited tokenResponse, so that object must already exist
        /// when this constructor runs; the stored string is decrypted later, per call.
        /// </summary>
        public Amazon_ReviewDAL()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }
        /// <summary>
        /// Replaces the whole token, so every later query uses the connection string carried by the
        /// caller's token.
        /// </summary>
        public Amazon_ReviewDAL(TokenResponse token)
        {
            tokenResponse = token;
        }        

        #region 获取分页列表
        /// <summary>
        /// 获取分页列表
        /// </summary>
        /// <param name="request">查询实体</param>
        /// <returns></returns>
        public DataListResponse< SearchAmazonReviewResponse> SearchAmazon_Review(SearchAmazonReviewRequest request)
        {
            BaseBLL<DataListResponse<Amazon_Review>> baseBLL = new BaseBLL<DataListResponse<Amazon_Review>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            DataListResponse<SearchAmazonReviewResponse> result = new DataListResponse<SearchAmazonReviewResponse>();

            StringBuilder sbsql = new StringBuilder();
            // The {0} placeholder receives the ORDER BY of row_number, and num is the row position
            // that the outer query slices into pages. The L subquery collapses listings that are
            // not 'Deleted' to one row per seller and ASIN, taking the smallest SKU, and
            // concatenates matching product codes, each followed by a comma, through for xml path.
            // The case-sensitive collation makes SKU matching respect letter case. "where 1=1"
            // lets every filter below be appended uniformly as " and ...".
            string sql = @"
select   L.SellerSKU , R.*,row_number() over( order by {0}) as num,a.MarketplaceName,L.SmallImageUrl,L.ProductCode,L.FlagName,L.bgColor,
(select top 1 TotalStar from Amazon_ReviewSummary p where p.SellerID = R.SellerID and p.ASIN = R.ASIN) TotalStar,
(select top 1 Ratings from Amazon_ReviewSummary p where p.SellerID = R.SellerID and p.ASIN = R.ASIN) Ratings
from Amazon_Review  R inner join Amazon_Account a on a .SellerID =R.SellerID  
Left join (select SellerID,Asin1,MIN(SellerSKU) as SellerSKU,min(SmallImageUrl) SmallImageUrl,max(F.FlagName) FlagName,max(F.bgColor) bgColor,(select productcode+',' from ListingSkuRelational lsr where al.sellerid=lsr.sellerid and lsr.Site='amazon' and lsr.SKU collate Chinese_PRC_CS_AS=MIN(al.SellerSKU) for xml path('')) ProductCode from Amazon_Listing al left join Flag F on F.FlagCode = al.Flagged where al.Status!='Deleted' group by al.SellerID,al.Asin1) as L on L.Asin1 =R.ASIN and L.SellerID =R.SellerID
where 1=1
";
            List<SugarParameter> dbParameterList = new List<SugarParameter>();

            // Converts the one-based page number into an inclusive num range. Example: PageNum 3
            // and PageSize 20 give PageNum 2, so lower is 41 and upper is 60. PageNum 0 or
            // negative is treated as page 1. PageSize 0 gives lower 1 and upper 0, which returns
            // no rows while the total is still counted.
            int PageNum = request.PageNum;
            PageNum = PageNum < 1 ? 1 : PageNum;
            PageNum--;
            int PageSize = request.PageSize;
            int lowerBoundary = PageNum * PageSize + 1;
            int upBoundary = PageNum * PageSize + PageSize;
            dbParameterList.Add(new SugarParameter("@lower", lowerBoundary));
            dbParameterList.Add(new SugarParameter("@upper", upBoundary));
            // Each date filter is applied only when the text is non-empty and parses; unparseable
            // text silently drops that filter rather than failing.
            if (StringHelper.IsNotNull(request.txtAddDateFrom) && DateTime.TryParse(request.txtAddDateFrom, out DateTime inputDateFrom))
            {
                sql += " and R.AddDate>=@InputDateFrom";
                // The add-date lower bound keeps any time of day that was entered, unlike the
                // review-date lower bound below, which is truncated to midnight.
                dbParameterList.Add(new SugarParameter("InputDateFrom", inputDateFrom));
            }

            if (StringHelper.IsNotNull(request.txtAddDateTo) && DateTime.TryParse(request.txtAddDateTo, out DateTime inputDateTo))
            {
                sql += " and R.AddDate<=@InputDateTo";
                // Moves the upper bound to the last minute of the entered day: any time on day D
                // becomes D 23:59:00. Rows stamped later within that final minute fall outside the
                // range.
                dbParameterList.Add(new SugarParameter("InputDateTo", inputDateTo.Date.AddDays(1).AddMinutes(-1)));
            }

            if (StringHelper.IsNotNull(request.txtReviewDateFrom) && DateTime.TryParse(request.txtReviewDateFrom, out DateTime reviewDateFrom))
            {
                sql += " and R.Date>=@ReviewDateFrom";
                dbParameterList.Add(new SugarParameter("ReviewDateFrom", reviewDateFrom.Date));
            }

            if (StringHelper.IsNotNull(request.txtReviewDateTo) && DateTime.TryParse(request.txtReviewDateTo, out DateTime reviewDateTo))
            {
                sql += " and R.Date<=@ReviewDateTo";
                dbParameterList.Add(new SugarParameter("ReviewDateTo",  reviewDateTo.Date.AddDays(1).AddMinutes(-1)));
            }
            // A null value means the verified-purchase flag is not filtered at all.
            if (request.AmazonVerifiedPurchase!=null)
            {
                sql += " and R.AmazonVerifiedPurchase=@AmazonVerifiedPurchase";
                dbParameterList.Add(new SugarParameter("AmazonVerifiedPurchase", request.AmazonVerifiedPurchase));
            }
            if (!string.IsNullOrEmpty(request.ASINList))
            {
                List<string> listAsin = new List<string>();
                // A list with one entry uses plain equality. A longer list gets one parameter per
                // value (@ASIN0, @ASIN1, and so on) inside IN. An empty list adds no condition.
                listAsin = UIHelper.strToListStr(request.ASINList);
                if (listAsin.Count == 1)
                {
                    sql = sql + " and R.Asin=@Asin";
                    dbParameterList.Add(new SugarParameter("Asin", listAsin[0]));
                }
                else if (listAsin.Count > 1)
                {
                    List<string> ParmStrs = new List<string>();
                    for (int i = 0; i < listAsin.Count; i++)
                    {
                        ParmStrs.Add("@ASIN" + i);
                        dbParameterList.Add(new SugarParameter("@ASIN" + i, listAsin[i]));
                    }
                    sql = sql + string.Format(" and R.Asin in({0})", string.Join(",", ParmStrs.ToArray()));
                }
            }
            if (!string.IsNullOrEmpty(request.ProductCode))
            {
                // ProductCode in L is a comma-joined list of codes, so the value is wrapped in %
                // to match it anywhere in that list.
                sql += " and L.ProductCode like @ProductCode";
                dbParameterList.Add(new SugarParameter("@ProductCode", "%" + request.ProductCode.Trim() + "%"));
            }
            if (StringHelper.IsNotNull(request.SKU))
            {
                sql += " and L.SellerSKU like @SellerSKU";
                dbParameterList.Add(new SugarParameter("@SellerSKU", "%" + request.SKU.Trim() + "%"));
            }

            // One star value is passed as a parameter. Several values are joined directly into the
            // IN list as their text form. Any exception raised in this block is rethrown as a
            // plain Exception whose message lists the star values.
            if (request.StarList != null && request.StarList.Count > 0)
            {
                try
                {
                    if (request.StarList.Count == 1)
                    {
                        sql = sql + " and R.Star=@Star";
                        dbParameterList.Add(new SugarParameter("@Star", request.StarList[0]));
                    }
                    else
                    {
                        sql = sql + " and R.Star in(" + string.Join(",", request.StarList) + ")";
                    }
                }
                catch (Exception)
                {
                    throw new Exception("评分格式不正确："+ string.Join(",", request.StarList));
                }
            }

            // Seller filtering follows the same pattern: equality for one ID, and a numbered
            // parameter per ID for several.
            if (request.SellerIDList != null && request.SellerIDList.Count > 0)
            {
                if (request.SellerIDList.Count == 1)
                {
                    sql = sql + " and R.SellerID=@SellerID";
                    dbParameterList.Add(new SugarParameter("@SellerID", request.SellerIDList[0]));
                }
                else
                {
                    List<string> ParmStrs = new List<string>();
                    for (int i = 0; i < request.SellerIDList.Count; i++)
                    {
                        ParmStrs.Add("@SellerID" + i);
                        dbParameterList.Add(new SugarParameter("@SellerID" + i, request.SellerIDList[i]));
                    }
                    sql = sql + string.Format(" and R.SellerID in({0})", string.Join(",", ParmStrs.ToArray()));
                }
            }
            // A status filter is always applied. When SignStatus contains 2 the search returns
            // rows with Status '0', the state that DelAmazonReviews sets; otherwise it returns
            // Status '1' rows. A single search therefore never mixes the two sets.
            if (request.SignStatus != null && request.SignStatus.Contains(2))
            {
                sql = sql + " and R.Status='0'";
                dbParameterList.Add(new SugarParameter("@Status", "0"));
            }
            else
            {
                sql = sql + " and R.Status='1'";
                dbParameterList.Add(new SugarParameter("@Status", "1"));
            }
            // SignStatus 1 narrows to rows that flagAmazonReviewsRequest marked with CurFocusOn=1.
            // It can combine with 2 to list focused rows among the deleted ones.
            if (request.SignStatus != null && request.SignStatus.Contains(1))
            {
                sql = sql + " and CurFocusOn=1";
            }
            // "update" keeps reviews whose star differs from a recorded positive OldChangedStar,
            // and "delete" keeps rows with IsDelete=1. When both are present the two conditions
            // are ANDed together.
            if (request.ReviewsStatusList != null && request.ReviewsStatusList.Count > 0)
            {
                if (request.ReviewsStatusList.Contains("update"))
                {
                    sql = sql + " and R.OldChangedStar<>R.Star and R.OldChangedStar>0";
                }
                if (request.ReviewsStatusList.Contains("delete"))
                {
                    sql = sql + " and R.IsDelete=1";
                }
            }
            if (StringHelper.IsNotNull(request.ReviewID))
            {
                sql = sql + " and R.ReviewID=@ReviewID";
                dbParameterList.Add(new SugarParameter("@ReviewID", request.ReviewID));
            }
            // DealStatus is used without a null check, so callers must supply at least an empty
            // collection. If any value contains NOSTATUS as a substring, rows whose DealStatus is
            // null or empty are also accepted alongside the listed statuses.
            if (request.DealStatus.Any())
            {
                List<string> dealStatusList = request.DealStatus.ToList();
                List<string> DealStatusParms = new List<string>();
                for (int i = 0; i < dealStatusList.Count; i++)
                {
                    DealStatusParms.Add("@DealStatus" + i);
                    dbParameterList.Add(new SugarParameter("@DealStatus" + i, dealStatusList[i]));
                }
                var DealStatus = string.Join(",", DealStatusParms);
                if (string.Join("','", dealStatusList).IndexOf("NOSTATUS") > -1)
                {
                    sql = sql + string.Format("  and (R.DealStatus in  ({0}) or isnull(R.DealStatus,'') ='')  \n", DealStatus);
                }
                else
                {
                    sql = sql + string.Format(" and R.DealStatus in  ({0}) \n", DealStatus);
                }

            }
            if (StringHelper.IsNotNull(request.OrderID))
            {
                // Keeps a review only when the given order belongs to the same seller and buyer
                // and contains an item for the review's ASIN.
                sql = sql + " and exists(Select 1 from Amazon_Orders O inner join Amazon_OrderItems D on D.OrderID=O.OrderId where O.OrderId=@OrderId and O.SellerID=R.SellerID and D.ASIN=R.ASIN and O.BuyerID =R.BuyerID )";
                dbParameterList.Add(new SugarParameter("OrderId", request.OrderID));
            }
            //排序
            string sortField = (request.SortField ?? string.Empty).Trim();
            // The sort field must be a bare identifier or one dotted identifier, and the direction
            // must be empty, ASC or DESC. Any other input falls back to the default order of
            // review date, then add date, both descending.
            string sortType = (Convert.ToString(request.SortType) ?? string.Empty).Trim();
            if (!string.IsNullOrEmpty(sortField)
                && Regex.IsMatch(sortField, @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$")
                && (sortType.Length == 0
                    || sortType.Equals("ASC", StringComparison.OrdinalIgnoreCase)
                    || sortType.Equals("DESC", StringComparison.OrdinalIgnoreCase)))
            {
                // Every occurrence of ASIN is replaced with R.ASIN to qualify the column, and
                // R.AddDate DESC is appended as a tie-breaker. Example: "Star" with "ASC" becomes
                // "Star ASC,R.AddDate DESC".
                sql = string.Format(sql, sortField.Replace("ASIN","R.ASIN") + " " + sortType  + ",R.AddDate DESC" );
            }
            else
            {
                sql = string.Format(sql, " R.Date  DESC,R.AddDate DESC");
            }

            // The same filtered query runs twice in one batch: first sliced by num and ordered by
            // it, then counted. This is why Tables[0] holds the page and Tables[1] holds the
            // single count row.
            sbsql.Append(string.Format( "select * from ({0}) as temp2 where temp2.num between @lower and @upper  ORDER BY temp2.num\r\n            select count(*) column1 from ({0}) A", sql));
            DataSet dataSet = baseBLL.GetDataSetAll(sbsql.ToString(), dbParameterList);
            // The count is read from the alias column1 given in the second statement.
            result.Total = (int)dataSet.Tables[1].Rows[0]["column1"];
            result.List = dataSet.Tables[0].ToDataList<SearchAmazonReviewResponse>();

            return result;
        }
        #endregion

        #region 导出
        public DataSet GetAmazonReviewExport(SearchAmazonReviewRequest request)
        {
            BaseBLL<object> baseBLL = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            //拼接查询语句
            string sql3 = "select {0} {1} into #ReviewData from Amazon_Review R Inner join Amazon_Account A on A.SellerID =R.SellerID  Left join  (select SellerID,Asin1,MIN(SellerSKU) as SellerSKU,max(F.FlagName) FlagName,(select productcode+'','' from ListingSkuRelational lsr where al.sellerid=lsr.sellerid and lsr.Site=''amazon'' and lsr.SKU collate Chinese_PRC_CS_AS=MIN(al.SellerSKU) for xml path('''')) ProductCode from Amazon_Listing al left join Flag F on F.FlagCode = al.Flagged  where al.Status!=''Deleted'' group by al.SellerID,al.Asin1) as L on L.Asin1 =R.ASIN and L.SellerID =R.SellerID  where R.Status=''1'' ";

            // ASINLink points at the product's review list filtered by star when ReviewID is
            // empty, and otherwise at the review itself, both built from MarketplaceName. The last
            // column labels a review as deleted, as changed from OldChangedStar to Star, or leaves
            // it blank.
            string filed = @"R.ID,R.SellerID,R.Date as ReviewDate,R.ASIN,L.SellerSKU as [Merchant SKU],L.ProductCode ''产品编号'', L.FlagName Mark,R.BuyerID,R.Name,case R.AmazonVerifiedPurchase when 1 then ''Yes'' else ''No'' end as VerifiedPurchase,R.Title,R.Star,R.AddDate,R.DealStatus as Status,R.Remark,Case Isnull(ReviewID,'''') when '''' then ''http://www.''+MarketplaceName+''/product-reviews/''+ASIN+''/ref=dp_top_cm_cr_acr_txt?showViewpoints=0&&filterByStar=''+Convert(varchar,Star ) else ''http://www.''+MarketplaceName+''/product-reviews/''+ReviewID end as ASINLink,r.ContentText,(select top 1 TotalStar from Amazon_ReviewSummary p where p.SellerID = R.SellerID and p.ASIN = R.ASIN) TotalStar,(select top 1 Ratings from Amazon_ReviewSummary p where p.SellerID = R.SellerID and p.ASIN = R.ASIN) Ratings,
                case when IsDelete = 1 then ''已删除'' else (case when OldChangedStar> 0 then ''已变更,从: '' + CONVERT(varchar, OldChangedStar) + '',改成: '' + CONVERT(varchar, Star) else '''' end) end ''评论状态''  ";
            string Order = " Order by R.Date  DESC,R.AddDate desc";

            StringBuilder sb = new StringBuilder();
            // nocount suppresses row-count messages. @ExecSpecialSql accumulates the filter
            // clauses, and @ExecSql holds the whole statement that exec finally runs.
            sb.Append("set nocount on\n");
            sb.Append("declare @ExecSql varchar(max)\n");
            sb.Append("declare @ExecSpecialSql varchar(max)\n");

            sb.Append("set @ExecSql = ''  --初始化\n");
            sb.Append("set @ExecSpecialSql = ''  --初始化\n");

            // Dates are written as yyyy-MM-dd literals covering 0:00:00 to 23:59:59. The time part
            // of a from-date is therefore discarded here, whereas the search keeps it.
            if (StringHelper.IsNotNull(request.txtAddDateFrom) && DateTime.TryParse(request.txtAddDateFrom, out DateTime inputDateFrom))
            {
                sb.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.AddDate >= ''{0} 0:00:00'''\n", inputDateFrom.ToString("yyyy-MM-dd")));
            }

            if (StringHelper.IsNotNull(request.txtAddDateTo) && DateTime.TryParse(request.txtAddDateTo, out DateTime inputDateTo))
            {
                sb.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.AddDate <= ''{0} 23:59:59'''\n", inputDateTo.ToString("yyyy-MM-dd")));
            }
            if (StringHelper.IsNotNull(request.txtReviewDateFrom) && DateTime.TryParse(request.txtReviewDateFrom, out DateTime reviewDateFrom))
            {
                sb.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.Date >= ''{0} 0:00:00'''\n", reviewDateFrom.ToString("yyyy-MM-dd")));
            }

            if (StringHelper.IsNotNull(request.txtReviewDateTo) && DateTime.TryParse(request.txtReviewDateTo, out DateTime reviewDateTo))
            {
                sb.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.Date <= ''{0} 23:59:59'''\n", reviewDateTo.ToString("yyyy-MM-dd")));
            }

            if (!string.IsNullOrEmpty(request.ASINList))
            {
                // The ASIN list is split on plain commas only. Full-width commas inside an entry
                // become plain commas, and each entry is escaped for the two quoting levels.
                List<string> Asins = request.ASINList.Trim().Split(',').ToList();                
                // Joining with '','' yields 'a','b' once the outer literal is parsed, giving a
                // proper IN list in the executed text.
                sb.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.Asin  in(''{0}'') '\n", string.Join("'',''", Asins.Select(s => EscapeNestedLiteral(s.Replace("，", ","))).ToArray())));
            }

            if (StringHelper.IsNotNull(request.ProductCode))
            {
                sb.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and L.ProductCode like ''%{0}%'''\n", EscapeNestedLiteral(request.ProductCode.Trim())));
            }

            if (request.StarList != null && request.StarList.Count > 0)
            {
                // Star values are joined as their text form straight into the clause.
                string star = string.Join(",", request.StarList);               
                sb.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.Star in({0})'\n", star));
            }
            if (request.AmazonVerifiedPurchase != null)
            {
                sb.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.AmazonVerifiedPurchase=({0})'\n", request.AmazonVerifiedPurchase));
            }
            if (request.SellerIDList != null && request.SellerIDList.Count > 0)
            {
                if (request.SellerIDList.Count == 1)
                {
                    sb.Append("set @ExecSpecialSql = @ExecSpecialSql + ' and R.SellerID=''" + EscapeNestedLiteral(request.SellerIDList[0]) + "'' '");
                }
                else
                {
                    sb.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.SellerID in (''{0}'')'\n", string.Join("'',''", request.SellerIDList.Select(s=>EscapeNestedLiteral(s.Replace("，",","))).ToArray())));
                }
            }

            // Statuses are escaped before the NOSTATUS check, so the check runs on the escaped
            // text.
            if (request.DealStatus.Any())
            {
                var DealStatus = string.Join("'',''", request.DealStatus.Select(s => EscapeNestedLiteral(s)));
                if (DealStatus.IndexOf("NOSTATUS") > -1)
                {
                    sb.AppendFormat("set @ExecSpecialSql = @ExecSpecialSql + ' and (R.DealStatus in  (''{0}'') or isnull(R.DealStatus,'''') ='''') ' \n", DealStatus);
                }
                else
                {
                    sb.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.DealStatus in (''{0}'') '\n", DealStatus));
                }

            }

            if (StringHelper.IsNotNull(request.OrderID))
            {
                sb.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and exists(Select * from Amazon_Orders O inner join Amazon_OrderItems D on D.OrderID=O.OrderId where O.OrderId=''{0}'' and O.SellerID=R.SellerID and D.ASIN=R.ASIN and O.BuyerID =R.BuyerID ) '\n", EscapeNestedLiteral(request.OrderID)));
            }

            if (request.ReviewsStatusList != null && request.ReviewsStatusList.Count > 0)
            {
                if (request.ReviewsStatusList.Contains("update"))
                {
                    sb.Append("set @ExecSpecialSql = @ExecSpecialSql + ' and R.OldChangedStar<>R.Star and R.OldChangedStar>0 '\n");
                }
                if (request.ReviewsStatusList.Contains("delete"))
                {
                    sb.Append("set @ExecSpecialSql = @ExecSpecialSql + ' and R.IsDelete=1 '\n");
                }
            }


            // The field list and table text form the SELECT INTO, the collected filters follow it,
            // and the default order is appended last.
            sb.Append("set @ExecSql = '" + string.Format(sql3, "", filed) + "'\n");
            sb.Append("set @ExecSql = @ExecSql + @ExecSpecialSql + '" + Order + "'\n");
            // #table1 gathers orders by the same seller, for the same ASIN, placed on or before
            // the review date, whose BuyerName equals the review's Name. The next select returns
            // each exported review with up to five of those order IDs, each followed by ';',
            // matched on ASIN and buyer name. This is the first result set.
            sb.Append("set @ExecSql = @ExecSql +'   select  b.ASIN,b.OrderID,a.BuyerName into #table1   from Amazon_Orders a inner join Amazon_OrderItems b on a.OrderId=b.OrderID where exists (select  1 from #ReviewData  r where r.SellerID=a.SellerID  and r.name=a.BuyerName and a.PurchaseDate<=r.ReviewDate and r.asin=b.ASIN ) select r.*,a.OrderID from #ReviewData r left join ( select distinct asin,(select top 5 OrderID+'';'' from #table1 b where b.ASIN=a.ASIN  and a.BuyerName=b.BuyerName for xml path('''')) as OrderID,BuyerName from #table1 a) as a on a.ASIN=r.asin and a.BuyerName=r.Name     Order by ReviewDate  DESC,AddDate desc'   \n");
            // The second result set lists contact and purchase details for orders matched to each
            // review by seller, ASIN and BuyerID, keyed by the review ID.
            sb.Append("set @ExecSql = @ExecSql +'  select c.ID,a.BuyerEmail,a.ShippingPhone,a.OrderID,a.PurchaseDate from Amazon_Orders as a inner join Amazon_OrderItems as b on a.OrderId=b.OrderID  inner join #ReviewData c on a.SellerID=c.SellerID and b.ASIN=c.ASIN and a.BuyerID=c.BuyerID '   \n");

            // The temp tables are created inside exec, so they exist only while that dynamic batch
            // runs.
            sb.Append("exec(@ExecSql)\n");

            DataSet dataSet = baseBLL.GetDataSetAll(sb.ToString());
            return dataSet;
        }

        /// <summary>
        /// 转义嵌套在两层字符串常量中的值
        /// </summary>
        private static string EscapeNestedLiteral(string value)
        {
            // A value passes through two literal levels, so each quote becomes four. Example:
            // O'Neil becomes O''''Neil in the script, O''Neil inside the variable, and O'Neil when
            // exec runs it. A null value is returned unchanged.
            return value == null ? value : value.Replace("'", "''''");
        }
        #endregion

        #region 删除评论
        /// <summary>
        /// 删除评论
        /// </summary>
        /// <param name="listID">id集合</param>
        public void DelAmazonReviews(List<int> listID)
        {
            // This is a soft delete: rows move to Status '0' and then appear only in searches
            // whose SignStatus contains 2, never in the export. Callers must pass at least one ID,
            // because an empty list produces "in()", which SQL Server rejects.
            string sql = string.Format("update Amazon_Review set status='0' where ID in({0})", string.Join(",", listID));
            BaseBLL<object> baseBLL = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            baseBLL.ExcuteSQL(sql);
        }
        #endregion

        #region 标记重点关注
        /// <summary>
        /// 标记重点关注
        /// </summary>
        /// <param name="request">对象实体</param>
        public void flagAmazonReviewsRequest(flagAmazonReviewsRequest request)
        {

            // A flag of 1 sets CurFocusOn to 1, and any other value clears it to null. Cleared
            // rows drop out of the CurFocusOn=1 filter in the search.
            string sql = string.Format("update Amazon_Review set CurFocusOn={0} where ID in({1})", request.flag==1 ? "1":"null", string.Join(",", request.listID));
            BaseBLL<object> baseBLL = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            baseBLL.ExcuteSQL(sql);
        }
        #endregion

        #region 获取评论备注和处理状态
        /// <summary>
        /// 获取评论备注和处理状态
        /// </summary>
        /// <param name="ID">评论ID</param>
        /// <returns></returns>
        public saveReviewremarksRequest getReviewremark(int ID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append($"select Remark,DealStatus,ID from Amazon_Review where ID =@ID");

            SugarParameter[] pars = new SugarParameter[] { new SugarParameter("@ID", ID) };

            BaseBLL<saveReviewremarksRequest> baseBLL = new BaseBLL<saveReviewremarksRequest>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            // Returns null when no review has this ID.
            return baseBLL.GetDataSetAll(strSql.ToString(), pars).Tables[0].ToDataList<saveReviewremarksRequest>().FirstOrDefault();
        }
        #endregion
        #region 根据评论备注和更改状态
        /// <summary>
        /// 根据评论备注和更改状态
        /// </summary>
        /// <param name="request">对象实体</param>
        /// <returns></returns>
        public void saveReviewremarks(saveReviewremarksRequest request)
        {
            BaseBLL<object> baseBLL = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            // A positive ID updates that one review. Otherwise listID is updated in bulk. Both
            // paths call Trim on Remark and DealStatus, so neither may be null.
            if (request.ID > 0)
            {//单个评论更改处理状态
                string sql = "update Amazon_Review set Remark=@Remark,DealStatus=@DealStatus where ID =@ID" + Environment.NewLine;
                var paremSql = new SugarParameter[] { new SugarParameter("@Remark", request.Remark.Trim()),
                                            new SugarParameter("@DealStatus", request.DealStatus.Trim()),
                                            new SugarParameter("@ID", request.ID)};
                baseBLL.ExecuteNonQuery(sql, paremSql);
            }
            else
            {
                if (request.listID != null && request.listID.Count > 0)
                {
                    //批量更改处理状态
                    string sql = "update Amazon_Review set Remark=@Remark,DealStatus=@DealStatus where ID in(" + string.Join(",", request.listID) + ")";
                    var paremSql = new SugarParameter[] { new SugarParameter("@Remark", request.Remark.Trim()),
                                        new SugarParameter("@DealStatus", request.DealStatus.Trim())
                                        };
                    baseBLL.ExecuteNonQuery(sql, paremSql);
                }
                else
                {
                    // Thrown when the request names neither a single ID nor any list IDs.
                    throw new Exception("请选择要设置的Reviews");
                }
                
            }
        }
        #endregion

        #region 根据买家名称和Asin匹配OrderId
        /// <summary>
        /// 根据买家名称和Asin匹配OrderId
        /// </summary>
        /// <param name="IDList">评论ID集合</param>
        /// <returns></returns>
        public List<MatchOrderIDReviewID> GetOrderIDByBuyerIDAndAsin(List<int> IDList)
        {
            BaseBLL<object> baseBLL = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            // Matches orders whose BuyerName equals the review's Name exactly and whose purchase
            // is strictly earlier than the review date. Filtering on c.ID discards order rows with
            // no matching review, so only matched pairs come back. One review can yield several
            // orders, newest first.
            string strSql = string.Format(@"select distinct a.OrderId,a.PurchaseDate,c.ID,c.Name,a.BuyerName,c.ASIN,c.SellerID from Amazon_Orders as a inner join Amazon_OrderItems as b on a.OrderId=b.OrderID
left join Amazon_Review c on a.SellerID=c.SellerID and b.ASIN=c.ASIN and c.Name=a.BuyerName
where c.ID in({0}) and PurchaseDate<c.Date
order by a.PurchaseDate desc
", string.Join(",", IDList));
            return baseBLL.QueryDataTable(strSql).ToDataList<MatchOrderIDReviewID>();
        }
        #endregion

        #region 根据评论用户名匹配后时间前的订单OrderID和买家物流
        /// <summary>
        /// Finds up to 20 candidate orders for one review, each with its feedback rating. Buyer and
        /// shipping names are compared against ReviewName, first as a prefix or suffix match and
        /// then, if needed, through word-based patterns.
        /// </summary>
        public List<MatchOrderIDResponse> MatchOrderIDForReview(int ID, string ReviewName)
        {
            BaseBLL<object> baseBLL = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            SugarParameter[] pars = new SugarParameter[]
            {
                new SugarParameter("@ID", ID),
                new SugarParameter("@BuyerName", ReviewName)
            };
            pars[0].Value = ID;
            pars[1].Value = ReviewName;
            // The review's seller, ASIN and date are read first. Orders for that ASIN placed on or
            // before the review date are then kept when either name starts or ends with the review
            // name, and the newest 20 are returned.
            string strSql = @"
                            declare @SellerID varchar(30)
                            declare @ASIN varchar(20)
                            --declare @BuyerName nvarchar(80)
                            declare @BuyerName1 nvarchar(80)
                            declare @BuyerName2 nvarchar(80)
                            declare @ReviewDate datetime
                            select @SellerID=SellerID,@ASIN=ASIN,@BuyerName1=@BuyerName+'%',@BuyerName2='%'+@BuyerName,@ReviewDate=Date from Amazon_Review where ID=@ID
        
                            select distinct a.OrderId,a.PurchaseDate,a.ShippingName,a.BuyerName,a.ShipmentDate,a.EstimatedArrivalDate,a.OrderStatus,a.SellerID into #MatchBuyerData from Amazon_Orders as a inner join Amazon_OrderItems as b on a.OrderId=b.OrderID
                            where a.SellerID=@SellerID and b.ASIN=@Asin and PurchaseDate<=@ReviewDate 
                            and ( a.BuyerName like @BuyerName1 or  a.BuyerName like @BuyerName2 or a.ShippingName like @BuyerName1 or a.ShippingName like @BuyerName2)
                            select TOP 20 a.*,b.Rating from  #MatchBuyerData a left join Amazon_FeedBack b on b.sellerid=@SellerID and a.orderid=b.orderid
                            order by a.PurchaseDate desc
                       
                      ";
            DataTable dt = baseBLL.QueryDataTable(strSql, pars);
            // The fallback runs only when the first pass found nothing.
            if (dt == null || dt.Rows.Count == 0)
            {
                // {0} receives the OR list of LIKE conditions built below. @ID is the only value
                // this batch shares with the first one.
                strSql = @"
                            declare @SellerID varchar(30)
                            declare @ASIN varchar(20)
                            declare @ReviewDate datetime
                            select @SellerID=SellerID,@ASIN=ASIN,@ReviewDate=Date from Amazon_Review where ID=@ID
        
                            select distinct a.OrderId,a.PurchaseDate,a.ShippingName,a.BuyerName,a.ShipmentDate,a.EstimatedArrivalDate,a.OrderStatus,a.SellerID into #MatchBuyerData from Amazon_Orders as a inner join Amazon_OrderItems as b on a.OrderId=b.OrderID
                            where a.SellerID=@SellerID and b.ASIN=@Asin and PurchaseDate<=@ReviewDate 
                            and ( {0})
                            select TOP 20 a.*,b.Rating from  #MatchBuyerData a left join Amazon_FeedBack b on b.sellerid=@SellerID and a.orderid=b.orderid
                            order by a.PurchaseDate desc";
                Match m = null;
                List<string> buyerNameList = new List<string>();
                // The pattern accepts names of two or three whitespace-separated words, with group
                // 2 holding an optional middle word. A one-word name fails to match, leaving no
                // patterns, so the empty first result is returned.
                m = Regex.Match(ReviewName, @"^([\S]+)(\s+[\S]+)?(\s+[\S]+)$");
                if (m.Success)
                {
                    string strDoBuyerName = "";
                    for (int i = 1; i < m.Groups.Count; i++)
                    {
                        if (string.IsNullOrEmpty(m.Groups[i].Value))
                            continue;
                        // A word of three characters or fewer after trimming, or one ending in
                        // ".", has its dots stripped and "%" appended; longer words are kept with
                        // their leading space. Example: "John A. Smith" gives "John", " A%" and "
                        // Smith", producing "John A% Smith".
                        strDoBuyerName += (!(m.Groups[i].Value.Trim().Length > 3 && !m.Groups[i].Value.EndsWith(".")) ? m.Groups[i].Value.Trim('.') + "%" : m.Groups[i].Value);
                    }
                    // A pattern identical to the name, or one that only adds "%" at an end, was
                    // already covered by the first pass, so its empty result is returned.
                    if (strDoBuyerName == ReviewName || strDoBuyerName == ReviewName + "%" || strDoBuyerName == "%" + ReviewName)
                    {
                        return dt.ToDataList<MatchOrderIDResponse>();
                    }
                    else
                    {
                        buyerNameList.Add(strDoBuyerName);
                        // For a three-word name, the middle word is dropped from the pattern:
                        // "John A% Smith" also yields "John Smith". Both patterns are then tried.
                        if (m.Groups.Count == 4 && !string.IsNullOrEmpty(m.Groups[2].Value))
                        {
                            Match m1 = Regex.Match(strDoBuyerName, @"^([\S]+)(\s+[\S]+)?(\s+[\S]+)$");
                            string str = m1.Groups[1].Value + m1.Groups[3].Value;
                            buyerNameList.Add(str);
                        }
                    }
                }
                if (buyerNameList.Count > 0)
                {
                    List<SugarParameter> parlist = new List<SugarParameter>();
                    parlist.Add(pars[0]);
                    string strsql = string.Empty;
                    for (int i = 0; i < buyerNameList.Count; i++)
                    {
                        // Each pattern is checked against both BuyerName and ShippingName.
                        // Removing the last three characters strips the trailing "or ", and
                        // pars[0] keeps the @ID value.
                        strsql += "a.BuyerName like @BuyerName" + i + " or a.ShippingName like @BuyerName" + i + " or ";
                        parlist.Add(new SugarParameter("@BuyerName" + i, buyerNameList[i]));
                    }
                    strsql = strsql.Substring(0, strsql.Length - 3);
                    dt = baseBLL.QueryDataTable(string.Format(strSql, strsql), parlist);
                }
            }
            // Returns rows from whichever query ran last, and an empty list when neither pass
            // matched.
            return dt.ToDataList<MatchOrderIDResponse>();
            
        }
        #endregion
    }
}
