/*
 * Builds and runs one dynamic T-SQL batch that returns a page of advertising operation-log rows
 * together with their total count. QueryAmazonAdLog picks a select over Amazon_AdLog that fits
 * req.AdvertType and wraps it so the joined names become plain columns. It then collects the
 * request filters into @SqlCondition and has exec run a count statement followed by a ROW_NUMBER
 * page statement. The log query text is nested inside a string literal of the batch, so its
 * quotes, like the values passed through EscapeSqlValue, are written doubled twice.
 */
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.AmazonPPC.Request;
using QUASATOR.Model.AmazonPPC.Response;
using QUASATOR.Model.Enum.AmazonPPC;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace QUASATOR.Business.AmazonPPC
{
    public partial class AdvertBussiness:BaseBussiness
    {
        /// <summary>
        /// Returns Total from the first result set of the batch and List from the second.
        /// req.ProfileIdList must not be null, because Select is called on it to build the
        /// ProfileId filter.
        /// </summary>
        public DataListResponse<QueryAdvertLogResponse> QueryAmazonAdLog(QueryAdvertLogReq req)
        {
            // The connection string comes from tokenResponse and passes through
            // ToDBConneactionDESDecrype before it is used.
            BaseBLL<DataListResponse<QueryAdvertLogResponse>> todayDal = new BaseBLL<DataListResponse<QueryAdvertLogResponse>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            var dbSet = new DataListResponse<QueryAdvertLogResponse>();
            // The branch select is wrapped as derived table t, so the later filters can name
            // aliases such as PortfolioName and OperateUser, and the four-part union of the
            // keywords case is filtered as one set.
            var baseSql1 = " select * from (";

            #region
            // Each branch joins the log row to its source table through SourceID and SourceType,
            // and fills the columns that do not apply with empty strings so that every branch
            // yields the same column set. Inner joins drop log rows whose source row is missing,
            // while left joins keep them with null names.
            switch (req.AdvertType)
            {
                case AdvertApiTypeEnum.campaigns:
                    // OperateUser comes from the first rule table whose RulesName is neither null
                    // nor empty, checked in the order effect, time, general. For example, with no
                    // effect rule and a time rule named X, OperateUser is t.InputUserID and
                    // RulesName is X. RulesName itself falls through nulls only, so an empty
                    // effect name still wins there.
                    baseSql1 += @"select f.name as PortfolioName,c.name as CampaginName ,'''' as PredicateName,'''' GroupName ,'''' SKU ,'''' keywordText ,case isnull(e.RulesName,'''') when  '''' then (case isnull(t.RulesName, '''') when '''' then  (r.InputUserID) else t.InputUserID end) else e.InputUserID end as OperateUser,isnull(isnull(e.RulesName,t.RulesName),r.RulesName) as RulesName, l.* from Amazon_AdLog l 
inner join Amazon_AdCampaign c on c.campaignId =l.SourceID and l.SourceType =''campaigns'' 
left join dbo.Amazon_AdEffectAdjustmentRules e on l.RuleID=e.RecordID 
left join dbo.Amazon_AdTimeAdjustmentRules t on l.RuleID=t.RecordID 
left join dbo.Amazon_AdAdjustmentRules r on l.RuleID=r.RecordID 
left join Amazon_AdPortfolio f on f.portfolioId = c.portfolioId  
";
                    break;
                case AdvertApiTypeEnum.placement:
                    // Placement logs are linked through Amazon_AdAdjustments with SourceType
                    // adposition. The predicate values placementTop and placementProductPage map
                    // to their own labels, and any other value maps to a third label.
                    baseSql1 += @"select f.name as PortfolioName, c.name as CampaginName ,(case g.predicate when ''placementTop'' then ''搜索结果顶部(首页) '' when ''placementProductPage'' then ''商品页面'' else ''搜索结果的其余位置'' end) PredicateName,'''' GroupName ,'''' SKU ,'''' keywordText ,case isnull(e.RulesName,'''') when  '''' then (case isnull(t.RulesName, '''') when '''' then  (r.InputUserID) else t.InputUserID end) else e.InputUserID end as OperateUser,isnull(isnull(e.RulesName,t.RulesName),r.RulesName) as RulesName, l.* from Amazon_AdLog l 
left join dbo.Amazon_AdEffectAdjustmentRules e on l.RuleID=e.RecordID 
left join dbo.Amazon_AdTimeAdjustmentRules t on l.RuleID=t.RecordID 
left join dbo.Amazon_AdAdjustmentRules r on l.RuleID=r.RecordID 
inner join Amazon_AdAdjustments g on g.ID =l.SourceID and l.SourceType =''adposition'' 
left join Amazon_AdCampaign c on c.campaignId =g.campaignId  
left join Amazon_AdPortfolio f on f.portfolioId = c.portfolioId  
";
                    break;
                case AdvertApiTypeEnum.adGroups:
                    baseSql1 += @"select f.name as PortfolioName,c.name as CampaginName,'''' as PredicateName,g.name as GroupName ,'''' SKU ,'''' keywordText ,case isnull(e.RulesName,'''') when  '''' then (case isnull(t.RulesName, '''') when '''' then  (r.InputUserID) else t.InputUserID end) else e.InputUserID end as OperateUser,isnull(isnull(e.RulesName,t.RulesName),r.RulesName) as RulesName , l.* from Amazon_AdLog l 
inner join Amazon_AdGroup g on g.adGroupId =l.SourceID and l.SourceType =''adGroups'' 
inner join Amazon_AdCampaign c on c.campaignId =g.campaignId 
left join dbo.Amazon_AdEffectAdjustmentRules e on l.RuleID=e.RecordID 
left join dbo.Amazon_AdTimeAdjustmentRules t on l.RuleID=t.RecordID 
left join dbo.Amazon_AdAdjustmentRules r on l.RuleID=r.RecordID 
left join Amazon_AdPortfolio f on f.portfolioId = c.portfolioId  
";
                    break;
                case AdvertApiTypeEnum.productAds:
                    baseSql1 += @"select f.name as PortfolioName,c.name as CampaginName,'''' as PredicateName,g.name as GroupName, p.sku,''''as  keywordText ,case isnull(e.RulesName,'''') when  '''' then (case isnull(t.RulesName, '''') when '''' then  (r.InputUserID) else t.InputUserID end) else e.InputUserID end as OperateUser,isnull(isnull(e.RulesName,t.RulesName),r.RulesName) as RulesName , l.* from Amazon_AdLog l 
inner join Amazon_AdProduct p on p.adId = l.SourceID and l.SourceType =''productAds'' 
inner join Amazon_AdGroup g on g.adGroupId =p.adGroupId and g.campaignId =p.campaignId 
inner join Amazon_AdCampaign c on c.campaignId =p.campaignId  
left join dbo.Amazon_AdEffectAdjustmentRules e on l.RuleID=e.RecordID 
left join dbo.Amazon_AdTimeAdjustmentRules t on l.RuleID=t.RecordID 
left join dbo.Amazon_AdAdjustmentRules r on l.RuleID=r.RecordID 
left join Amazon_AdPortfolio f on f.portfolioId = c.portfolioId  
";
                    break;
                case AdvertApiTypeEnum.keywords:
                    // This branch is a union all of four selects, for keywords, negativeKeywords,
                    // campaignNegativeKeywords and negativeTargets. Each select repeats the
                    // ProfileId and date clauses itself, and only the first joins the rule tables.
                    // The line breaks matter, because the --- markers become line comments in the
                    // executed statement.
                    baseSql1 += $@"---关键词--- 
select f.name as PortfolioName,c.name as CampaginName,'''' as PredicateName,g.name as GroupName,'''' as SKU, k.keywordText ,case isnull(e.RulesName,'''') when  '''' then (case isnull(t.RulesName, '''') when '''' then  (r.InputUserID) else t.InputUserID end) else e.InputUserID end as OperateUser,isnull(isnull(e.RulesName,t.RulesName),r.RulesName) as RulesName , l.* from Amazon_AdLog l 
inner join Amazon_AdKeywords k on k.keywordId = l.SourceID and l.SourceType =''keywords'' 
inner join Amazon_AdGroup g on g.adGroupId =k.adGroupId and g.campaignId =k.campaignId  
inner join Amazon_AdCampaign c on c.campaignId =k.campaignId 
left join dbo.Amazon_AdEffectAdjustmentRules e on l.RuleID=e.RecordID 
left join dbo.Amazon_AdTimeAdjustmentRules t on l.RuleID=t.RecordID 
left join dbo.Amazon_AdAdjustmentRules r on l.RuleID=r.RecordID 
left join Amazon_AdPortfolio f on f.portfolioId = c.portfolioId  
where l.ProfileId  in ( ''{string.Join("'',''", req.ProfileIdList.Select(EscapeSqlValue))}'')
{(StringHelper.IsNotNull(req.OperateDateFrom)? $"and l.InputDate  >= ''{EscapeSqlValue(req.OperateDateFrom)} 00:00''\n" : "")}{(StringHelper.IsNotNull(req.OperateDateTo)? $" and l.InputDate  <= ''{EscapeSqlValue(req.OperateDateTo)} 23:59''\n" : "")}union all 
---广告组否定关键词--- 
select f.name as PortfolioName,c.name as CampaginName,'''' as PredicateName,'''' as GroupName,'''' as SKU, '''' keywordText,''''as OperateUser ,'''' as RulesName, l.* from Amazon_AdLog l 
inner join Amazon_AdCampaign c on c.campaignId =l.SourceID  and l.SourceType =''negativeKeywords'' 
left join Amazon_AdPortfolio f on f.portfolioId = c.portfolioId  
where l.ProfileId  in ( ''{string.Join("'',''", req.ProfileIdList.Select(EscapeSqlValue))}'')
{(StringHelper.IsNotNull(req.OperateDateFrom)? $"and l.InputDate  >= ''{EscapeSqlValue(req.OperateDateFrom)} 00:00''\n" : "")}{(StringHelper.IsNotNull(req.OperateDateTo)? $" and l.InputDate  <= ''{EscapeSqlValue(req.OperateDateTo)} 23:59''\n" : "")}union all 
---广告活动否定关键词 
select f.name as PortfolioName,c.name as CampaginName,'''' as PredicateName,'''' as GroupName,'''' as SKU, '''' keywordText,''''as OperateUser ,'''' as RulesName, l.* from Amazon_AdLog l 
inner join Amazon_AdCampaign c on c.campaignId =l.SourceID and l.SourceType =''campaignNegativeKeywords'' 
left join Amazon_AdPortfolio f on f.portfolioId = c.portfolioId  
where l.ProfileId  in ( ''{string.Join("'',''", req.ProfileIdList.Select(EscapeSqlValue))}'')
{(StringHelper.IsNotNull(req.OperateDateFrom)? $"and l.InputDate  >= ''{EscapeSqlValue(req.OperateDateFrom)} 00:00''\n" : "")}{(StringHelper.IsNotNull(req.OperateDateTo)? $" and l.InputDate  <= ''{EscapeSqlValue(req.OperateDateTo)} 23:59''\n" : "")}union all 
---商品投放 
select f.name as PortfolioName,c.name as CampaginName,'''' as PredicateName,g.name as GroupName,'''' as SKU, k.keywordText as keywordText ,''''as OperateUser,'''' as RulesName, l.* from Amazon_AdLog l  
inner join Amazon_AdKeywords k on k.keywordId = l.SourceID and l.SourceType =''negativeTargets''  
inner join Amazon_AdGroup g on g.adGroupId =k.adGroupId and g.campaignId =k.campaignId   
inner join Amazon_AdCampaign c on c.campaignId =k.campaignId  
left join Amazon_AdPortfolio f on f.portfolioId = c.portfolioId  
where l.ProfileId  in ( ''{string.Join("'',''", req.ProfileIdList.Select(EscapeSqlValue))}'')
{(StringHelper.IsNotNull(req.OperateDateFrom)? $"and l.InputDate  >= ''{EscapeSqlValue(req.OperateDateFrom)} 00:00''\n" : "")}{(StringHelper.IsNotNull(req.OperateDateTo)? $" and l.InputDate  <= ''{EscapeSqlValue(req.OperateDateTo)} 23:59''\n" : "")}";
                    break;
                case AdvertApiTypeEnum.portfolios:
                    // Portfolio logs are matched on SourceID alone, with no SourceType condition.
                    baseSql1 += @" select f.name as PortfolioName,'''' as CampaginName,'''' as PredicateName,'''' as GroupName, '''' as sku,''''as  keywordText ,case isnull(e.RulesName,'''') when  '''' then (case isnull(t.RulesName, '''') when '''' then  (r.InputUserID) else t.InputUserID end) else e.InputUserID end as OperateUser,isnull(isnull(e.RulesName,t.RulesName),r.RulesName) as RulesName , l.* from Amazon_AdLog l 
inner join Amazon_AdPortfolio f on f.portfolioId = l.SourceID  
left join dbo.Amazon_AdEffectAdjustmentRules e on l.RuleID=e.RecordID 
left join dbo.Amazon_AdTimeAdjustmentRules t on l.RuleID=t.RecordID 
left join dbo.Amazon_AdAdjustmentRules r on l.RuleID=r.RecordID 
";
                    break;
            }
            #endregion
            baseSql1 += ") as t";


            // The where 1=1 lets every appended condition start with and, whichever filters are
            // present; {0} is later filled with either count(1) or the row-number column list.
            var param1 = "select {0} from ( \n" + baseSql1 + ")as tmp where 1=1 \n ";
            string fields = " * ";
            StringBuilder baseSql = new StringBuilder();
            // Stops the set statements from sending row-count messages back with the results.
            baseSql.Append("set nocount on\n");
            baseSql.Append("declare @ExecSql varchar(max)\n");
            baseSql.Append("declare @SqlCondition varchar(max)\n");
            // Both variables start as empty strings because concatenating onto a NULL varchar
            // gives NULL under the default settings.
            baseSql.Append("set @ExecSql = ''  --初始化\n");
            baseSql.Append("set @SqlCondition = ''  --初始化\n");

            //排序
            if (StringHelper.IsNotNull(req.SortField))
            {
                _ = " order by " + req.SortField + " " + StringHelper.NullToString(req.SortType) + " \n";
            }
            // The ProfileId filter is always added. The quotes are doubled once for the literal in
            // the batch, so @SqlCondition ends up holding and ProfileId in ('a','b').
            baseSql.Append("set @SqlCondition = @SqlCondition + ' and ProfileId  in ( ''" + string.Join("'',''", req.ProfileIdList.Select(EscapeSqlValue)) + "'')'\n");

            if (StringHelper.IsNotNull(req.PortfolioName))
            {
                // Text filters use like with % on both sides, so % or _ typed by the user also act
                // as wildcards.
                baseSql.Append("set @SqlCondition = @SqlCondition + ' and PortfolioName  like ''%" + EscapeSqlValue(req.PortfolioName) + "%'''\n");
            }

            if (StringHelper.IsNotNull(req.CampaginName))
            {
                baseSql.Append("set @SqlCondition = @SqlCondition + ' and CampaginName  like ''%" + EscapeSqlValue(req.CampaginName) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.PredicateName))
            {
                baseSql.Append("set @SqlCondition = @SqlCondition + ' and PredicateName  like ''%" + EscapeSqlValue(req.PredicateName) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.GroupName))
            {
                baseSql.Append("set @SqlCondition = @SqlCondition + ' and GroupName  like ''%" + EscapeSqlValue(req.GroupName) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.SKU))
            {
                baseSql.Append("set @SqlCondition = @SqlCondition + ' and SKU  like ''%" + EscapeSqlValue(req.SKU) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.KeywordText))
            {
                baseSql.Append("set @SqlCondition = @SqlCondition + ' and keywordText  like ''%" + EscapeSqlValue(req.KeywordText) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.RulesName))
            {
                baseSql.Append("set @SqlCondition = @SqlCondition + ' and RulesName  like ''%" + EscapeSqlValue(req.RulesName) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.InputUserID))
            {
                // The user filter matches either the log's own InputUserID or the OperateUser
                // taken from the rule tables.
                baseSql.Append("set @SqlCondition = @SqlCondition + ' and (InputUserID  like ''%" + EscapeSqlValue(req.InputUserID) + "%'' or  OperateUser  like ''%" + EscapeSqlValue(req.InputUserID) + "%'')'\n");
            }
            if (StringHelper.IsNotNull(req.OperateDateFrom))
            {
                // The range runs from 00:00 on the From day to 23:59 on the To day, which assumes
                // the request holds date-only strings.
                baseSql.Append("set @SqlCondition = @SqlCondition + ' and InputDate  >= ''" + EscapeSqlValue(req.OperateDateFrom) + " 00:00'''\n");
            }
            if (StringHelper.IsNotNull(req.OperateDateTo))
            {
                baseSql.Append("set @SqlCondition = @SqlCondition + ' and InputDate  <= ''" + EscapeSqlValue(req.OperateDateTo) + " 23:59'''\n");
            }
            if (req.advertModuleType != AdvertModuleTypeEnum.None)
            {
                // A Rule module filters on the log's RuleId, and any other module filters on
                // SourceID; None adds no filter.
                string condition = req.advertModuleType == AdvertModuleTypeEnum.Rule ? "RuleId" : "SourceID";
                baseSql.Append("set @SqlCondition = @SqlCondition + ' and " + condition + "   = ''" + EscapeSqlValue(Convert.ToString(req.AdvertModuleTypeID)) + "'''\n");
            }
            //总记录数
            baseSql.Append("set @ExecSql = @ExecSql +  '" + string.Format(param1, "count(1)") + "' + @SqlCondition\n");
            // 分页
            baseSql.Append("set @ExecSql = @ExecSql +  'select * from ( " + string.Format(param1, " ROW_NUMBER() over( order by InputDate desc ) rownumber," + fields) + "' + @SqlCondition + ') as pg where 1=1 '\n");
            // Page bounds follow (PageNum-1)*PageSize+1 to PageNum*PageSize. For example, page 3
            // of size 20 gives rows 41 to 60, while a PageNum of 0 or less gives a range with no
            // rows.
            if (req.PageNum == 1)
            {
                // Setting @SqlCondition anew, rather than appending to it, is fine because its
                // filter text has already been copied into both statements in @ExecSql.
                baseSql.Append(string.Format("set @SqlCondition = ' and rownumber between 1 and  {0}  '\n", req.PageSize));

            }
            else
            {
                baseSql.Append(string.Format("set @SqlCondition = ' and rownumber between {0} and  {1}  '\n", (req.PageNum - 1) * req.PageSize + 1, req.PageNum * req.PageSize));
            }
            baseSql.Append("set @ExecSql = @ExecSql + @SqlCondition \n");
            // Running both statements through exec makes the batch return two result sets, the
            // count first and the page second.
            baseSql.Append("exec(@ExecSql)\n");

            try
            {
                DataSet ds = todayDal.GetDataSetAll(baseSql.ToString());

                // The count column has no alias and is read here by the name column1; count(1)
                // comes back as int, which is what the cast expects.
                dbSet.Total = (int)ds.Tables[0].Rows[0]["column1"];
                dbSet.List = ds.Tables[1].ToDataList<QueryAdvertLogResponse>();

                return dbSet;

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        // Values end up inside a literal of the batch and again inside the executed statement,
        // so every quote is doubled twice.
        private static string EscapeSqlValue(string value)
        {
            // A null value stays null. For example, O'Neil becomes O''''Neil, reads as O''Neil
            // inside @ExecSql, and is executed as the literal O'Neil.
            return value?.Replace("'", "''''");
        }
    }
}
