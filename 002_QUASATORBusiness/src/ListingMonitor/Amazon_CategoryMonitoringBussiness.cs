/*
 * Lists, charts and edits Amazon category monitoring records and the ASIN rows gathered under
 * them, running hand-built SQL through BaseBLL on the token's connection string. The parameterless
 * constructor sets that string to HTMLCrawlingConn. The two search methods add a clause and a
 * matching SugarParameter for each filled request field. They then send a page query and a COUNT
 * over the same SQL in one batch, reading the page from table 0 and the total from table 1. The
 * write methods put errors into an AjaxResult message instead of throwing, and ASIN removal and
 * record deletion also add a gatherSystemLog row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using QUASATOR.Model.ListingMonitor;
using QUASATOR.Model.ListingMonitor.Request;
using QUASATOR.Model.ListingMonitor.Response;
using SqlSugar;
using static QUASATOR.Common.ExtendMethod;
using System.Data.SqlClient;

namespace QUASATOR.Business.ListingMonitor
{
    /// <summary>
    /// 亚马逊产品listing监控
    /// </summary>
    public class Amazon_CategoryMonitoringBussiness : BaseBussiness
    {
        public Amazon_CategoryMonitoringBussiness()
        {
            tokenResponse.DBconnstr = HTMLCrawlingConn;
        }

        /// <summary>
        /// Uses the caller's token as is, so queries run on the connection string it carries rather
        /// than HTMLCrawlingConn.
        /// </summary>
        public Amazon_CategoryMonitoringBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DataListResponse<SearchCategoryMonitoringASINListResponse> SearchCategoryMonitoringASINList(SearchCategoryMonitoringASINListRequest request)
        {
            var bll = new BaseBLL<DataListResponse<SearchCategoryMonitoringASINListResponse>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            var response = new DataListResponse<SearchCategoryMonitoringASINListResponse>();
            // The num column filtered here comes from the ROW_NUMBER inside the list query, so {0}
            // must receive the whole list SQL.
            var strPagin = "select temp2.* from({0}) temp2 \r\nwhere  num between @lower and @upper ;";
            List<SugarParameter> pList = new List<SugarParameter>();

            // For each ASIN and record, temp1 keeps the highest ID among the valid rows that pass
            // the date and ASIN clauses at {0} and whose record belongs to the company and passes
            // the record clauses at {1}. That row is joined back for its details and its record's
            // category fields. Ranking2 is the Ranking of the newest other row by InputDate for
            // the same ASIN and record, with no date or validity filter. Rows are numbered by PID,
            // Ranking, then ID descending.
            var strListSql = @"select abc.* from(
select ROW_NUMBER() over(order by t2.PID, t2.Ranking, t2.id desc) as num,
t2.ID,t2.PRecordID,t2.PID,t2.ASIN,t2.Title,t2.ImageUrl,t2.URL,t2.Ratings,t2.ShowStar,t2.Ranking,t2.Price,t2.InputDate,t2.InputDateTime,t2.IsValid,t2.UpdateUserID,t2.UpdateTime,
--t2.*,
t1.CategoryName,t1.InputUserID,t1.ErrorMessage,t1.ErrorDateTime,t1.MarketPlaceName,t1.CompanyID,t1.URL GatherUrl,
(select top 1 Ranking from Amazon_CategoryASINList t3 where t3.ASIN = t2.ASIN and t3.PRecordID = t2.PRecordID and t3.ID <> t2.ID order by t3.InputDate desc) as Ranking2
from(
select max(id) id, PRecordID from Amazon_CategoryASINList acal with(nolock)
where IsValid=1 and exists(select 1 from Amazon_CategoryMonitoring acm where acm.CompanyID=@CompanyID and acm.RecordID=acal.PRecordID {1})
{0}
group by asin, PRecordID
) temp1
left join Amazon_CategoryASINList t2 with(nolock) on t2.ID = temp1.id
left join dbo.Amazon_CategoryMonitoring t1 on temp1.PRecordID = t1.RecordID
) abc where 1=1 ";
            var searchScope = string.Empty;
            var searchSql = string.Empty;
            // CompanyID is always bound because the EXISTS clause names it even when no other
            // filter is set.
            pList.Add(new SugarParameter("@CompanyID", request.CompanyID));
            if (!string.IsNullOrEmpty(request.UserID.NullToString()))
            {
                searchSql += " and acm.InputUserID=@InputUserID ";
                pList.Add(new SugarParameter("@InputUserID", request.UserID.NullToString()));
            }

            if (!string.IsNullOrEmpty(request.CategoryName.NullToString()))
            {
                // The request's CategoryName is compared with acm.RecordID, so it must hold a
                // record ID, not a category name.
                searchSql += " and acm.RecordID=@RecordID ";
                pList.Add(new SugarParameter("@RecordID", request.CategoryName.NullToString()));
            }

            if (!string.IsNullOrEmpty(request.MarketPlaceName.NullToString()))
            {
                searchSql += " and acm.MarketPlaceName=@MarketPlaceName ";
                pList.Add(new SugarParameter("@MarketPlaceName", request.MarketPlaceName.NullToString()));
            }

            // The start date is parsed from text and cut to midnight, so the whole first day is
            // included; text that DateTime.Parse cannot read raises FormatException.
            if (!string.IsNullOrEmpty(request.InputDateFrom.NullToString()))
            {
                var dateInputFrom = DateTime.Parse(request.InputDateFrom.NullToString());
                var searchInputDateFrom = dateInputFrom.Date;
                searchScope += " and acal.InputDate>=@InputDateFrom ";
                pList.Add(new SugarParameter("@InputDateFrom", searchInputDateFrom));
            }
            else
            {//默认显示1个月
                // With no start date, the list covers the time from midnight one calendar month
                // before today, so older rows appear only when a start date is given.
                searchScope += " and acal.InputDate>=@InputDateFrom ";
                pList.Add(new SugarParameter("@InputDateFrom", DateTime.Now.AddMonths(-1).Date));
            }

            if (!string.IsNullOrEmpty(request.InputDateTo.NullToString()))
            {
                // The end date is bound as the raw string without truncation, and SQL Server
                // converts it when comparing it with InputDate.
                searchScope += " and acal.InputDate<=@InputDateTo ";
                pList.Add(new SugarParameter("@InputDateTo", request.InputDateTo.NullToString()));
            }

            if (!string.IsNullOrEmpty(request.ASIN.NullToString()))
            {
                searchScope += " and acal.ASIN=@ASIN ";
                pList.Add(new SugarParameter("@ASIN", request.ASIN.NullToString()));
            }

            // Pages are 1-based, and a PageNum below 1 counts as page 1. For PageNum 3 and
            // PageSize 20, skip becomes 2, so lower is 41 and upper is 60, the inclusive num
            // range. A PageSize of 0 gives lower 1 and upper 0, which returns no rows.
            int skip = request.PageNum;
            var limit = request.PageSize;
            if (skip < 1)
            { skip = 1; }
            skip--;
            int lower = skip * limit + 1;
            int upper = skip * limit + limit;

            pList.Add(new SugarParameter("@lower", lower));
            pList.Add(new SugarParameter("@upper", upper));

            // The ASIN-row clauses go to {0} and the record clauses into the EXISTS subquery at
            // {1}. The result holds no other braces, so both later Format calls insert it
            // unchanged.
            strListSql = string.Format(strListSql, searchScope, searchSql);

            StringBuilder strSql = new StringBuilder();
            strSql.Append(string.Format(strPagin, strListSql));
            // The count wraps the unpaged list SQL, so Total counts every matching ASIN rather
            // than just the page; @lower and @upper go unused there.
            strSql.Append(string.Format("select COUNT(*) from ({0}) m;", strListSql));

            try
            {
                // Both statements run in one batch and give two result tables in order: the page
                // rows, then the single count value.
                var ds = bll.GetDataSetAll(strSql.ToString(), pList.ToArray());
                response.Total = ds.Tables[1].Rows[0][0].ToInt();
                response.List = ds.Tables[0].ToDataList<SearchCategoryMonitoringASINListResponse>();
                return response;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 折线图查询
        /// </summary>
        /// <param name="PRecordID"></param>
        /// <param name="ASIN"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public DataListResponse<RatingsAndRankingStarChartResponse> getHightChart(string PRecordID, string ASIN, DateTime StartDate, DateTime EndDate)
        {
            var bll = new BaseBLL<DataListResponse<RatingsAndRankingStarChartResponse>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            var response = new DataListResponse<RatingsAndRankingStarChartResponse>();
            // Returns every row of one ASIN under one record with InputDate between the two dates,
            // oldest InputDateTime first, without paging or a CompanyID check, and names the table
            // through the gather database.
            var strListSql = @"SELECT [PRecordID],[ASIN],Ranking,Ratings,[InputDate],[InputDateTime] FROM 
[gather].[dbo].[Amazon_CategoryASINList] 
where PRecordID=@RecordID  and ASIN=@ASIN and InputDate>=@StartDate and  InputDate<=@EndDate
order by InputDateTime";
            var param = new SugarParameter[] {
                 new SugarParameter("@RecordID", PRecordID),
                 new SugarParameter("@ASIN", ASIN),
                 new SugarParameter("@StartDate", StartDate),
                 new SugarParameter("@EndDate", EndDate),
            };
            try
            {
                var ds = bll.GetDataSetAll(strListSql, param.ToArray());
                // No count query runs, so Total stays 0 and the List size gives the number of
                // points.
                response.Total = 0;
                response.List = ds.Tables[0].ToDataList<RatingsAndRankingStarChartResponse>();
                return response;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 排除该ASIN
        /// </summary>
        /// <param name="PRecordID"></param>
        /// <param name="ASIN"></param>
        /// <param name="CompanyID"></param>
        /// <param name="UpdateUserID"></param>
        /// <param name="IP"></param>
        /// <returns></returns>
        public AjaxResult remove_asin(string PRecordID, string ASIN, int CompanyID, string UpdateUserID, string IP)
        {
            var bll = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            var response = new AjaxResult();
            // Marks every row of the ASIN under the record invalid, but only when that record
            // belongs to the company, then logs one row built from the same record. For another
            // company's record the update touches nothing and the log SELECT returns no rows.
            // Invalid rows drop out of SearchCategoryMonitoringASINList, which reads only
            // IsValid=1.
            var strSql = @"update Amazon_CategoryASINList set isvalid=0,UpdateUserID=@UpdateUserID,UpdateTime=GETDATE() where ASIN=@ASIN and  PRecordID in(select RecordID from dbo.Amazon_CategoryMonitoring where RecordID=@RecordID and CompanyID=@CompanyID)
            insert into gatherSystemLog(OperDate,UserID,CompanyID,IP,Description,MouduleID)
  select GETDATE() OperDate,@UpdateUserID UserID,@CompanyID,@IP IP,'在亚马逊畅销排行榜把MarketPlaceName:'+a.MarketPlaceName+'ASIN:'+@ASIN+',产品类别:'+a.CategoryName collate Chinese_PRC_CS_AS as Description,'8107' MouduleID   
from dbo.Amazon_CategoryMonitoring a where RecordID=@RecordID and CompanyID=@CompanyID
            ";

            SugarParameter[] plist = {
                new SugarParameter("@UpdateUserID",UpdateUserID),
                new SugarParameter("@ASIN",ASIN),
                new SugarParameter("@RecordID",PRecordID),
                new SugarParameter("@CompanyID",CompanyID),
                 new SugarParameter("@IP", IP)
            };
            try
            {
                // Status is set whenever the batch runs without error, even when no row was
                // updated.
                bll.ExecuteNonQuery(strSql, plist);
                response.Status = true;
                response.Msg = "排除成功";
            }
            catch (Exception ex)
            {
                response.Msg = "排除失败：" + ex.Message;
            }
            return response;
        }

        #region 类目监控sql01
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DataListResponse<SearchCategoryMonitoringResponse> SearchCategoryMonitoring(SearchCategoryMonitoringRequest request)
        {
            var bll = new BaseBLL<DataListResponse<SearchCategoryMonitoringResponse>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            var response = new DataListResponse<SearchCategoryMonitoringResponse>();
            // Unlike the ASIN list, the row numbering is added here, newest InputDateTime first,
            // around the filtered record query.
            var strPagin = "select temp2.*\r\nfrom(select ROW_NUMBER() over( order by InputDateTime desc) as num,temp1.* from ({0}) temp1) temp2 \r\nwhere  num between @lower and @upper ;";
            List<SugarParameter> pList = new List<SugarParameter>();
            pList.Add(new SugarParameter("@CompanyID", request.CompanyID));
            var strListSql = @"SELECT  [ID],[RecordID],[CompanyID],[MarketPlaceName],[URL],[CategoryName],[IsValid],[InputUserID],[InputDateTime],[Status],[UpdateUserID],[UpdateTime],[LastTime],[ErrorMessage],[ErrorDateTime],[ErrorCount]
FROM [Amazon_CategoryMonitoring] a where a.CompanyID=@CompanyID ";

            if (!string.IsNullOrEmpty(request.UserID.NullToString()))
            {
                strListSql += " and a.InputUserID=@InputUserID ";
                pList.Add(new SugarParameter("@InputUserID", request.UserID.NullToString()));
            }

            if (!string.IsNullOrEmpty(request.MarketPlaceName.NullToString()))
            {
                strListSql += " and a.MarketPlaceName=@MarketPlaceName ";
                pList.Add(new SugarParameter("@MarketPlaceName", request.MarketPlaceName.NullToString()));
            }

            // Same page arithmetic as the ASIN list: PageNum 2 with PageSize 10 gives skip 1,
            // lower 11 and upper 20.
            int skip = request.PageNum;
            var limit = request.PageSize;
            if (skip < 1)
            { skip = 1; }
            skip--;
            int lower = skip * limit + 1;
            int upper = skip * limit + limit;

            pList.Add(new SugarParameter("@lower", lower));
            pList.Add(new SugarParameter("@upper", upper));

            StringBuilder strSql = new StringBuilder();
            strSql.Append(string.Format(strPagin, strListSql));
            strSql.Append(string.Format("select COUNT(*) from ({0}) m", strListSql));

            try
            {
                var ds = bll.GetDataSetAll(strSql.ToString(), pList.ToArray());
                response.Total = ds.Tables[1].Rows[0][0].ToInt();
                response.List = ds.Tables[0].ToDataList<SearchCategoryMonitoringResponse>();
                return response;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 新增/编辑
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public AjaxResult SaveCategoryMonitoring(Amazon_CategoryMonitoring model)
        {
            var bll = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            var response = new AjaxResult();
            // The insert runs only when the company has no valid record with the same marketplace
            // and category name, so a duplicate yields no affected rows instead of an error.
            var strSql = @"if( select COUNT(*) from dbo.Amazon_CategoryMonitoring where MarketPlaceName=@MarketPlaceName and CategoryName=@CategoryName and CompanyID=@CompanyID and IsValid=1)<=0 ";
            strSql += " begin ";
            strSql += " insert into Amazon_CategoryMonitoring(MarketPlaceName,CategoryName,URL,CompanyID,InputUserID) values(@MarketPlaceName,@CategoryName,@URL,@CompanyID,@InputUserID) ";
            strSql += " end ";

            // update
            if (!string.IsNullOrEmpty(model.RecordID))
            {
                strSql = @"update Amazon_CategoryMonitoring set MarketPlaceName=@MarketPlaceName,CategoryName=@CategoryName,URL=@URL,UpdateUserID=@UpdateUserID,UpdateTime=getdate() where CompanyID=@CompanyID and RecordID=@RecordID ";
            }

            // One parameter list serves both statements; each one reads only the names it
            // contains.
            SugarParameter[] plist = {
                new SugarParameter("@MarketPlaceName",model.MarketPlaceName),
                new SugarParameter("@CategoryName",model.CategoryName),
                new SugarParameter("@URL",model.URL),
                new SugarParameter("@CompanyID",model.CompanyID),
                new SugarParameter("@InputUserID",model.InputUserID),
                new SugarParameter("@UpdateUserID",model.UpdateUserID),
                new SugarParameter("@RecordID",model.RecordID),
            };
            try
            {
                var row = bll.ExecuteNonQuery(strSql, plist);
                // A row count above zero is the only success signal: otherwise the insert was
                // skipped as a duplicate, or the update found no record with that RecordID for the
                // company.
                if (row > 0)
                {
                    response.Status = true;
                    response.Msg = string.IsNullOrEmpty(model.RecordID) ? "添加成功" : "编辑成功";
                }
                else
                {
                    response.Msg = string.IsNullOrEmpty(model.RecordID) ? "数据库中可能已经存在分类名：" + model.CategoryName + "" : "记录可能不存在";
                }
            }
            catch (Exception ex)
            {
                response.Msg = "保存失败" + ex.Message;
            }
            return response;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <param name="InputUserID"></param>
        /// <param name="RecordID"></param>
        /// <param name="IP"></param>
        /// <returns></returns>
        public AjaxResult DelCategoryMonitoring(int CompanyID, string InputUserID, string RecordID, string IP)
        {
            var bll = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            var response = new AjaxResult();
            // The matching record is copied into #tempdelete first, so the log entry and both
            // deletes act on the same snapshot. The gathered ASIN rows are deleted outright before
            // the monitoring record itself. When nothing matches, the whole block is skipped.
            var strSql = @"
select * into #tempdelete from Amazon_CategoryMonitoring where CompanyID=@CompanyID and RecordID=@RecordID
if(select count(*) from #tempdelete)>0
begin
insert into gatherSystemLog(OperDate,UserID,CompanyID,IP,Description,MouduleID)
select GETDATE() OperDate,@InputUserID UserID,@CompanyID,@IP IP,'在亚马逊畅销排行榜把MarketPlaceName:'+a.MarketPlaceName+',产品类别:'+a.CategoryName+'删除' collate Chinese_PRC_CS_AS as Description,'8107' MouduleID
from #tempdelete a

delete Amazon_CategoryASINList where PRecordID in(select RecordID from #tempdelete)

delete Amazon_CategoryMonitoring where CompanyID=@CompanyID and RecordID=@RecordID
end
";

            SugarParameter[] plist = {
                new SugarParameter("@InputUserID",InputUserID),
                new SugarParameter("@RecordID",RecordID),
                new SugarParameter("@CompanyID",CompanyID),
                new SugarParameter("@IP",IP),
            };
            try
            {
                bll.ExecuteNonQuery(strSql, plist);
                // Success is reported whenever the batch runs without error, including when no
                // record matched.
                response.Status = true;
                response.Msg = "删除成功";
            }
            catch (Exception ex)
            {
                response.Msg = "删除失败：" + ex.Message;
            }
            return response;
        }


        /// <summary>
        /// 获取类目实体
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <param name="RecordID"></param>
        /// <returns></returns>
        public Amazon_CategoryMonitoring getCategoryModel(int CompanyID, string RecordID)
        {
            var bll = new BaseBLL<Amazon_CategoryMonitoring>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            StringBuilder strSql = new StringBuilder();
            // Matching on both RecordID and CompanyID keeps another company's record from being
            // returned, and top 1 limits the result to one row.
            strSql.Append("select  top 1 ID,RecordID,CompanyID,MarketPlaceName,URL,CategoryName,IsValid,InputUserID,InputDateTime,Status,UpdateUserID,UpdateTime,LastTime,ErrorMessage,ErrorDateTime,ErrorCount from Amazon_CategoryMonitoring ");
            strSql.Append(" where RecordID=@RecordID and CompanyID=@CompanyID ");
            var param = new SugarParameter[] { new SugarParameter("@RecordID", RecordID), new SugarParameter("@CompanyID", CompanyID) };
            // Null when no row matches the RecordID and company.
            return bll.GetDataSetAll(strSql.ToString(), param).Tables[0].ToDataList<Amazon_CategoryMonitoring>().FirstOrDefault();
        }


        #endregion

    }
}
