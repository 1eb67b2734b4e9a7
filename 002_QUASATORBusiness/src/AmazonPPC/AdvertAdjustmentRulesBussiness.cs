/*
 * Builds and runs SQL Server queries that list scheduled ad adjustment rules, with their schedule
 * detail and adjusted objects, and updates status and validity flags on rules and objects. The
 * query methods first collect filters as text in a T-SQL variable. They then splice that text into
 * a dynamic batch that fills a temp table and returns paged rows plus a total count, which the
 * code reads from the DataSet tables by position. Every method takes its connection string from
 * tokenResponse, so one of the two constructors must have set it. Request values are quoted by two
 * escape helpers, which differ by how many string-literal layers the value passes through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model.AmazonPPC;

namespace QUASATOR.Business.AmazonPPC
{
    public class AdvertAdjustmentRulesBussiness : BaseBussiness
    {
        /// <summary>
        /// Sets the inherited tokenResponse's connection string to the base's MainDBConn and keeps
        /// its other members as they are.
        /// </summary>
        public AdvertAdjustmentRulesBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }
        /// <summary>
        /// Replaces the whole tokenResponse with the caller's token, so its DBconnstr and UserID
        /// drive every later query and the LastUserID written on rule updates.
        /// </summary>
        public AdvertAdjustmentRulesBussiness(Model.Response.TokenResponse token)
        {
            tokenResponse = token;
        }
        /// <summary>
        /// 查询定时调整规则
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Model.Response.BaseDataListResponse<Model.AmazonPPC.Response.QueryTimeAdjustmentRulesResponse> QueryTimeAdjustmentRulesList(Model.AmazonPPC.Request.QueryTimeAdjustmentRulesListReq req)
        {
            // The connection string is passed through ToDBConneactionDESDecrype before BaseBLL
            // gets it; every query method in this class does the same.
            BaseBLL<Model.AmazonPPC.Response.QueryTimeAdjustmentRulesResponse> bll = new BaseBLL<Model.AmazonPPC.Response.QueryTimeAdjustmentRulesResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            Model.Response.BaseDataListResponse<Model.AmazonPPC.Response.QueryTimeAdjustmentRulesResponse> rsp = new Model.Response.BaseDataListResponse<Model.AmazonPPC.Response.QueryTimeAdjustmentRulesResponse>();
            StringBuilder sb = new StringBuilder();
            // The batch builds @SqlCondition as text, then embeds it in @ExecSql and runs it with
            // exec, so filters appended in any order all end up inside the one WHERE clause.
            sb.Append("set nocount on\n");
            sb.Append("declare @ExecSql varchar(max)\n");
            sb.Append("declare @SqlCondition varchar(max)\n");
            sb.Append("set @ExecSql = ''  --初始化\n");
            sb.Append("set @SqlCondition = ''  --初始化\n");

            try
            {

                //tempdb..sysobject用于查询临时目录中所有对象的信息
                string sql = @"'if exists(select * from tempdb..sysobjects where id=object_id(''tempdb..#Amazon_AdTimeAdjustmentRules'')) drop table  #Amazon_AdTimeAdjustmentRules
                                    select * into #Amazon_AdTimeAdjustmentRules from ( 
                                    select Distinct a.* from Amazon_AdTimeAdjustmentRules a ";
                // The opening quote of sql starts the literal assigned to @ExecSql, so every quote
                // inside it is doubled. The join to the rule detail table lets the search filters
                // reach adjusted objects, and the Distinct above collapses the repeated rule rows
                // this join yields when a rule has several objects.
                sql += "left join Amazon_AdAdjustmentRulesDetail b on a.RecordID=b.PRecordId \n";

                // RulesType 0 means no type filter. Otherwise the enum is appended by its name, so
                // campaigns becomes and a.RulesType = 'campaigns' once the set literal is parsed.
                if (req.RulesType != 0)
                {
                    sb.Append("set @SqlCondition = @SqlCondition + ' and a.RulesType = ''" + req.RulesType + "'''\n");
                    if (StringHelper.IsNotNull(req.RulesTypeSearchText))
                    {
                        // Each case adds the join on alias c together with the filter that uses c,
                        // since the condition cannot run without its join. A type not listed here
                        // adds neither, leaving only the type filter.
                        switch (req.RulesType)
                        {
                            case QUASATOR.Model.Enum.AmazonPPC.AdverRulesTypeEnum.portfolios:
                                sql += "left join Amazon_AdPortfolio c on c.RecordID=b.AdRecordID \n";
                                // Search text O'Neil becomes O''''Neil here. The set literal
                                // reduces it to O''Neil inside @SqlCondition, and exec then reads
                                // that back as O'Neil.
                                sb.Append("set @SqlCondition = @SqlCondition + ' and c.name LIKE ''%" + EscapeNestedSqlValue(req.RulesTypeSearchText) + "%'''\n");
                                break;

                            case QUASATOR.Model.Enum.AmazonPPC.AdverRulesTypeEnum.campaigns:
                                sql += "left join Amazon_AdCampaign c on c.RecordID=b.AdRecordID \n";
                                sb.Append("set @SqlCondition = @SqlCondition + ' and c.name LIKE ''%" + EscapeNestedSqlValue(req.RulesTypeSearchText) + "%'''\n");
                                break;

                            case QUASATOR.Model.Enum.AmazonPPC.AdverRulesTypeEnum.adGroups:
                                sql += "left join Amazon_AdGroup c on c.RecordID=b.AdRecordID \n";
                                sb.Append("set @SqlCondition = @SqlCondition + ' and c.name LIKE ''%" + EscapeNestedSqlValue(req.RulesTypeSearchText) + "%'''\n");
                                break;

                            case QUASATOR.Model.Enum.AmazonPPC.AdverRulesTypeEnum.keywords:
                                sql += "left join Amazon_AdKeywords c on c.RecordID=b.AdRecordID \n";
                                sb.Append("set @SqlCondition = @SqlCondition + ' and c.keywordText LIKE ''%" + EscapeNestedSqlValue(req.RulesTypeSearchText) + "%'''\n");

                                break;

                            case QUASATOR.Model.Enum.AmazonPPC.AdverRulesTypeEnum.productAds:
                                sql += "left join Amazon_AdProduct c on c.RecordID=b.AdRecordID \n";
                                sb.Append("set @SqlCondition = @SqlCondition + ' and c.sku LIKE ''%" + EscapeNestedSqlValue(req.RulesTypeSearchText) + "%'''\n");

                                break;

                            default: break;
                        }
                    }
                }
                // {0} is later replaced with '+@SqlCondition+', which closes the @ExecSql literal,
                // concatenates the collected filters and reopens the literal. where 1=1 lets every
                // filter begin with and.
                sql += " where 1=1 and a.isvalid=1 {0} ) as aa  ";


                // Matches one rule exactly by its RecordID, on top of any other filters.
                if (StringHelper.IsNotNull(req.RuleID))
                {
                    sb.Append("set @SqlCondition = @SqlCondition + ' and a.RecordID=''" + EscapeNestedSqlValue(req.RuleID) + "''' \n");
                }

                if (req.ProfileIdList.Count() > 0)
                {
                    // The separator '','' becomes ',' once the set literal is parsed, so profile
                    // ids p1 and p2 end up as a.ProfileId in ('p1','p2') in the executed SQL.
                    sb.Append("set @SqlCondition = @SqlCondition + ' and a.ProfileId in (''" + string.Join("'',''", req.ProfileIdList.Select(EscapeNestedSqlValue)) + "'')'\n");
                }
                if (StringHelper.IsNotNull(req.RulesName))
                {
                    sb.Append("set @SqlCondition = @SqlCondition + ' and a.RulesName LIKE ''%" + EscapeNestedSqlValue(req.RulesName) + "%'''\n");
                }
                if (req.Status != 0)
                {
                    // The enabled status filters rules with Status 1, and paused filters Status 0.
                    if (req.Status == QUASATOR.Model.Enum.AmazonPPC.StatusEnum.enabled)
                    {
                        sb.Append("set @SqlCondition = @SqlCondition + ' and a.Status=1' \n");
                    }
                    else if (req.Status == QUASATOR.Model.Enum.AmazonPPC.StatusEnum.paused)
                    {
                        sb.Append("set @SqlCondition = @SqlCondition + ' and a.Status=0'\n");
                    }
                }

                if (StringHelper.IsNotNull(req.ActionType))
                {
                    sb.Append("set @SqlCondition = @SqlCondition + ' and a.Action=''" + EscapeNestedSqlValue(req.ActionType) + "''' \n");
                }
                if (StringHelper.IsNotNull(req.InputUserID))
                {
                    sb.Append("set @SqlCondition = @SqlCondition + ' and a.InputUserID=''" + EscapeNestedSqlValue(req.InputUserID) + "''' \n");
                }

                // PageNum below 1 returns every filtered rule. Both branches number rows newest
                // InputDate first with RecordID as tie-breaker, so the rule rows and detail rows
                // follow the same order.
                if (req.PageNum < 1)
                {
                    // First result set: rules with SellerID and MarketplaceId, found by matching
                    // the rule's ProfileId in Amazon_AdAccount and then that account's merchant
                    // and marketplace in Amazon_Account.
                    sql += " select a.*,c.SellerID,c.MarketplaceId from (select *,ROW_NUMBER() over(order by InputDate desc,RecordID) rownumber from #Amazon_AdTimeAdjustmentRules)  a   left join Amazon_AdAccount b on a.ProfileId=b.ProfileId \nleft join Amazon_Account c on b.MerchantId=c.MerchantId and b.MarketplaceId=c.MarketplaceId \n";

                    // Second result set: the schedule detail rows of the rules, matched on
                    // PRecordID.
                    sql += @"   select b.*  from (select *,ROW_NUMBER() over(order by InputDate desc,RecordID) rownumber from #Amazon_AdTimeAdjustmentRules)  a  
                                      left join  Amazon_AdTimeAdjustmentRulesDetail b on a.RecordID=b.PRecordID ";
                }
                else
                {
                    // PageNum 3 with PageSize 20 keeps rownumber 41 through 60. The detail query
                    // below uses the same bounds, so its rows belong to the rules on this page.
                    sql += " select  a.*,c.SellerID,c.MarketplaceId from (select *,ROW_NUMBER() over(order by InputDate desc,RecordID) rownumber from #Amazon_AdTimeAdjustmentRules)  a \nleft join Amazon_AdAccount b on a.ProfileId=b.ProfileId \nleft join Amazon_Account c on b.MerchantId=c.MerchantId and b.MarketplaceId=c.MarketplaceId \n" +
$"where  a.rownumber between {((req.PageNum - 1) * req.PageSize + 1)} and {req.PageSize * req.PageNum} ";

                    sql += " select b.* from (select *,ROW_NUMBER() over(order by InputDate desc,RecordID) rownumber from #Amazon_AdTimeAdjustmentRules)  a \nleft join  Amazon_AdTimeAdjustmentRulesDetail b on a.RecordID=b.PRecordID \n " +
$"where  a.rownumber between {((req.PageNum - 1) * req.PageSize + 1)} and {req.PageSize * req.PageNum} ";
                }
                // Third result set counts all filtered rules, not just the page. The closing quote
                // ends the @ExecSql literal that the first character of sql opened.
                sql += " select count(0)as TotalCount from  #Amazon_AdTimeAdjustmentRules '";
                // string.Format fills the {0} placeholder, and the whole text becomes the
                // right-hand side of set @ExecSql.
                sb.Append("set @ExecSql = " + string.Format(sql, " '+@SqlCondition+'") + " \n");
                sb.Append("exec(@ExecSql)\n");

                // Tables are read by position, so the three selects must keep their order; the
                // drop and select into statements return no result set.
                var ds = bll.GetDataSetAll(sb.ToString());
                rsp.Total = Convert.ToInt32(ds.Tables[2].Rows[0]["TotalCount"]);
                rsp.List = ds.Tables[0].ToDataList<Model.AmazonPPC.Response.QueryTimeAdjustmentRulesResponse>();
                var timerunlesDetailList = ds.Tables[1].ToDataList<Model.AmazonPPC.Amazon_AdTimeAdjustmentRulesDetail>();
                // The adjusted-object lookup runs only when some rule matched, and it is limited
                // to the RecordIDs of the rules on the current page.
                if (rsp.Total > 0)
                {
                    BaseBLL<Model.AmazonPPC.Amazon_AdAdjustmentRulesDetail> BLL = new BaseBLL<Model.AmazonPPC.Amazon_AdAdjustmentRulesDetail>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
                    // The CASE takes the display name from the lookup table that fits the rule's
                    // type, and each join also tests RulesType, so at most one of them supplies a
                    // name. These ids use EscapeSqlValue because this SQL is sent once, with no
                    // exec layer.
                    List<Model.AmazonPPC.Amazon_AdAdjustmentRulesDetail> detailobjlist = BLL.GetSqlJoin(@"  select   case   
                                            when b.RulesType = 'portfolios' then c.name  
                                            when b.RulesType = 'campaigns' then d.name 
                                            when b.RulesType = 'adGroups' then e.name 
                                            when b.RulesType = 'productAds' then f.sku
                                            when b.RulesType = 'keywords' then g.keywordText
                                            else '' end as name ,a.* from Amazon_AdAdjustmentRulesDetail a
                                            left join Amazon_AdTimeAdjustmentRules b on a.PRecordId = b.RecordID
                                            left join Amazon_AdPortfolio c on a.AdRecordID = c.RecordID and b.RulesType = 'portfolios'
                                            left join Amazon_AdCampaign d on a.AdRecordID = d.RecordID and b.RulesType = 'campaigns'
                                            left join Amazon_AdGroup e on a.AdRecordID = e.RecordID and b.RulesType = 'adGroups'
                                            left join Amazon_AdProduct f on a.AdRecordID = f.RecordID and b.RulesType = 'productAds'
                                            left join Amazon_AdKeywords g on a.AdRecordID = g.RecordID and b.RulesType = 'keywords' where a.isvalid=1 and b.RecordID in ('" + string.Join("','", rsp.List.Select(u => EscapeSqlValue(u.RecordID)).ToList()) + "')");
                    rsp.List.ForEach(f =>
                    {
                        // First needs a detail row whose PRecordID equals the rule's RecordID and
                        // throws if the second result set has none. When several rows match, only
                        // the first is kept.
                        f.TimeRulesDetail = timerunlesDetailList.Where(w => w.PRecordID == f.RecordID).First();
                        f.AdjustmentObjectList = detailobjlist.Where(w => w.PRecordId == f.RecordID).ToList();
                    });

                }
                return rsp;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 查询定时调整规则-调整对象
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Model.Response.BaseDataListResponse<Model.AmazonPPC.Response.QueryTimeAdAdjustmentRulesDetailListResponse> QueryTimeAdAdjustmentRulesDetailList(Model.AmazonPPC.Request.QueryTimeAdAdjustmentRulesDetailListReq req)
        {
            BaseBLL<Model.AmazonPPC.Response.QueryTimeAdAdjustmentRulesDetailListResponse> bll = new BaseBLL<Model.AmazonPPC.Response.QueryTimeAdAdjustmentRulesDetailListResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            Model.Response.BaseDataListResponse<Model.AmazonPPC.Response.QueryTimeAdAdjustmentRulesDetailListResponse> rsp = new Model.Response.BaseDataListResponse<Model.AmazonPPC.Response.QueryTimeAdAdjustmentRulesDetailListResponse>();
            StringBuilder sb = new StringBuilder();
            sb.Append("set nocount on\n");
            sb.Append("declare @ExecSql varchar(max)\n");
            sb.Append("declare @SqlCondition varchar(max)\n");
            sb.Append("set @ExecSql = ''  --初始化\n");
            sb.Append("set @SqlCondition = ''  --初始化\n");

            try
            {
                //tempdb..sysobject用于查询临时目录中所有对象的信息
                string sql = @"'if exists(select * from tempdb..sysobjects where id=object_id(''tempdb..#Amazon_AdAdjustmentRulesDetail'')) drop table  #Amazon_AdAdjustmentRulesDetail
                                    select * into #Amazon_AdAdjustmentRulesDetail from ( 
                                    	select b.RulesType as RuleType,b.RulesName as RuleName,pf.name as PortfolioName, c.name as CampaignName,g.name as GroupName,p.sku,k.keywordText,
                                            a.* from Amazon_AdAdjustmentRulesDetail a
                                            left join Amazon_AdTimeAdjustmentRules b on a.PRecordId = b.RecordID  
                                            left join Amazon_AdProduct p on p.adId=a.AdSourceID and b.RulesType=''productAds''
											left join Amazon_AdKeywords k on (RulesType=''keywords'' and k.keywordId=a.AdSourceID) 
											left join Amazon_AdGroup g on (p.adGroupId=g.adGroupId) or (k.adGroupId=g.adGroupId) or( RulesType=''adGroups'' and g.adGroupId=a.AdSourceID)
											left join Amazon_AdCampaign c on c.campaignId=g.campaignId or ( RulesType=''campaigns'' and c.campaignId=a.AdSourceID)
											left join Amazon_AdPortfolio pf on pf.portfolioId=c.portfolioId or ( RulesType=''portfolios'' and pf.portfolioId=a.AdSourceID)  ";
                // Object names are resolved through the Amazon ids held in AdSourceID. Products
                // and keywords lead to their ad group, the group to its campaign and the campaign
                // to its portfolio. Rules that target a group, campaign or portfolio match that
                // level directly by type.
                sql += " where 1=1 and a.isvalid=1 {0} ) as aa  ";
                // The rule filter is always added, so only the objects of the requested rule are
                // listed, and any profile filter narrows them further.
                sb.Append("set @SqlCondition = @SqlCondition + ' and a.PRecordID = ''" + EscapeNestedSqlValue(req.RuleID) + "'''\n");
                if (req.ProfileIdList.Count() > 0)
                {
                    sb.Append("set @SqlCondition = @SqlCondition + ' and a.ProfileId in (''" + string.Join("'',''", req.ProfileIdList.Select(EscapeNestedSqlValue)) + "'')'\n");
                }

                // Paging works as in QueryTimeAdjustmentRulesList: below 1 returns all rows, while
                // PageNum 2 with PageSize 10 keeps rownumber 11 to 20.
                if (req.PageNum < 1)
                {
                    sql += " select a.* from (select *,ROW_NUMBER() over(order by InputDate desc,RecordID) rownumber from #Amazon_AdAdjustmentRulesDetail)  a   ";
                }
                else
                {
                    sql += " select  a.* from (select *,ROW_NUMBER() over(order by InputDate desc,RecordID) rownumber from #Amazon_AdAdjustmentRulesDetail)  a \n" +
$"where  a.rownumber between {((req.PageNum - 1) * req.PageSize + 1)} and {req.PageSize * req.PageNum} ";

                }
                sql += " select count(0)as TotalCount from  #Amazon_AdAdjustmentRulesDetail '";
                sb.Append("set @ExecSql = " + string.Format(sql, " '+@SqlCondition+'") + " \n");
                sb.Append("exec(@ExecSql)\n");

                // Here the page rows are Tables[0] and the total count is Tables[1]. Any exception
                // is caught, and the response is returned with whatever values were set before it.
                var ds = bll.GetDataSetAll(sb.ToString());
                rsp.Total = Convert.ToInt32(ds.Tables[1].Rows[0]["TotalCount"]);
                rsp.List = ds.Tables[0].ToDataList<Model.AmazonPPC.Response.QueryTimeAdAdjustmentRulesDetailListResponse>();
            }
            catch (Exception)
            {
            }

            return rsp;

        }

        /// <summary>
        /// 操作定时调价规则属性
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public bool OperateTimeAdjustmentRulesAttribute(Model.AmazonPPC.Request.OperateTimeAdjustmentRulesAttributeReq req)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            StringBuilder strSql = new StringBuilder();
            string operatecolumnStr = string.Empty;
            // The chosen setting goes into the SET clause. Delete only marks the rule isvalid '0',
            // which the list queries exclude through a.isvalid=1.
            switch (req.operateRulesAttribute)
            {
                case Model.Enum.AmazonPPC.TimeRules.OperateRulesAttributeEnum.Enabled:
                    operatecolumnStr = "Status=1";
                    break;
                case Model.Enum.AmazonPPC.TimeRules.OperateRulesAttributeEnum.Paused:
                    operatecolumnStr = "Status=0";
                    break;
                case Model.Enum.AmazonPPC.TimeRules.OperateRulesAttributeEnum.Delete:
                    operatecolumnStr = "isvalid='0'";
                    break;
                default:
                    break;
            }
            // Rule ids go straight into the IN list with single quotes doubled, while the user id
            // is bound as the parameter @UserID. LastTime comes from the database server's clock.
            strSql.Append(" update Amazon_AdTimeAdjustmentRules set " + operatecolumnStr + ",LastTime=getdate(),LastUserID=@UserID  where RecordID in ('" + string.Join("','", req.RuleIDList.Select(EscapeSqlValue)) + "') ");
            System.Data.SqlClient.SqlParameter[] sqlparam ={
                                                        new System.Data.SqlClient.SqlParameter("@UserID",tokenResponse.UserID),
                                                           };//sql查询参数化
            // Returns true when at least one rule row was updated, so ids that match nothing give
            // false.
            return UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr, strSql.ToString(), sqlparam) > 0;

        }

        /// <summary>
        /// 操作定时调整规则-调整对象属性
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public bool OperateAdAdjustmentRulesDetailAttribute(Model.AmazonPPC.Request.OperateAdAdjustmentRulesDetailAttributeReq req)
        {
            BaseBLL<object> BLL = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            StringBuilder strSql = new StringBuilder();
            string operatecolumnStr = string.Empty;
            // Only Del sets a column. The object row stays in the table and is hidden from the
            // detail query by its isvalid filter.
            if (req.OperateType == QUASATOR.Model.Enum.BaseOperateTypeEnum.Del)
            {
                operatecolumnStr = "isvalid='0'";
            }
            // Object ids are escaped with EscapeSqlValue, since this statement goes to the
            // database in one layer.
            strSql.Append(" update Amazon_AdAdjustmentRulesDetail set " + operatecolumnStr + "  where RecordID in ('" + string.Join("','", req.RuleDetailIDList.Select(EscapeSqlValue)) + "') ");
            System.Data.SqlClient.SqlParameter[] sqlparam ={ };//sql查询参数化
            // Returns true when at least one object row was updated. The parameter array is empty
            // because nothing is bound.
            return UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr, strSql.ToString(), sqlparam) > 0;

        }

        /// <summary>
        /// 转义直接拼接到SQL字符串中的值
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote for a literal that is parsed once, so it's becomes it''s;
            // null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 转义拼接到动态SQL(exec)条件中的值
        /// </summary>
        private static string EscapeNestedSqlValue(string value)
        {
            // Quadruples each quote because the value sits inside the literal of a set statement
            // and is then parsed again by exec, and each layer halves the quotes. Null stays null.
            return value == null ? null : value.Replace("'", "''''");
        }
    }
}
