/*
 * Builds T-SQL batches for Amazon advertising log, change-history and report queries and runs them
 * against the connection string held in tokenResponse. The two log queries put their filters into
 * the batch variable @SqlCondition, append them to a SELECT held in @ExecSql and run the result
 * with exec(). Every request string therefore passes through two levels of quoting and goes
 * through EscapeDynamicSql first. ExcelQueryAmazonAdLog returns one DataTable for export,
 * QueryAdvertHistoryLog returns one page plus a total count, and GetReportStatistic binds real
 * SqlParameters and returns daily campaign figures.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.AmazonPPC;
using QUASATOR.Model.AmazonPPC.Request;
using QUASATOR.Model.AmazonPPC.Response;
using QUASATOR.Model.Enum.AmazonPPC;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace QUASATOR.Business.AmazonPPC
{
    public partial class AdvertBussiness:BaseBussiness
    {
        /// <summary>
        /// 查询广告日志记录 导出excel
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public DataTable ExcelQueryAmazonAdLog(QueryAdvertLogReq req)
        {
            // Picks an inner SELECT by req.AdvertType, wraps it as derived table tmp, then filters
            // tmp with conditions built from the request; the result is the first table returned
            // by GetDataSetAll. Each inner SELECT exposes PortfolioName, CampaginName,
            // PredicateName, GroupName, SKU (sku in some branches), keywordText, OperateUser and
            // RulesName ahead of l.*, so the outer filters can name those columns for any type.
            BaseBLL<DataListResponse<QueryAdvertLogResponse>> bll = new BaseBLL<DataListResponse<QueryAdvertLogResponse>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            // Each branch's text is later placed inside a single-quoted T-SQL literal, so its
            // quotes are doubled: ''campaigns'' runs as 'campaigns' and '''' runs as the empty
            // string ''. Each branch joins Amazon_AdLog to the entity its SourceID points at,
            // narrowed by SourceType.
            string strJoin = "";
            switch (req.AdvertType)
            {
                case AdvertApiTypeEnum.campaigns:
                    // If e.RulesName is non-empty the user is e.InputUserID, else if t.RulesName
                    // is non-empty it is t.InputUserID, otherwise r.InputUserID. RulesName instead
                    // takes the first non-null name in the order e, t, r, so an empty e.RulesName
                    // is still shown while the user comes from t or r. The rule tables are left
                    // joins, so a log row with no rule is kept with null rule columns.
                    strJoin = "select f.name as PortfolioName,c.name as CampaginName ,'''' as PredicateName,'''' GroupName ,'''' SKU ,'''' keywordText ,case isnull(e.RulesName,'''') when  '''' then (case isnull(t.RulesName, '''') when '''' then  (r.InputUserID) else t.InputUserID end) else e.InputUserID end as OperateUser,isnull(isnull(e.RulesName,t.RulesName),r.RulesName) as RulesName, l.* from Amazon_AdLog l \ninner join Amazon_AdCampaign c on c.campaignId =l.SourceID and l.SourceType =''campaigns'' \nleft join dbo.Amazon_AdEffectAdjustmentRules e on l.RuleID=e.RecordID \nleft join dbo.Amazon_AdTimeAdjustmentRules t on l.RuleID=t.RecordID \nleft join dbo.Amazon_AdAdjustmentRules r on l.RuleID=r.RecordID \nleft join Amazon_AdPortfolio f on f.portfolioId = c.portfolioId  \n";
                    break;
                case AdvertApiTypeEnum.placement:
                    // Placement rows link through Amazon_AdAdjustments with SourceType
                    // 'adposition'. Campaign and portfolio are left joins, so a placement whose
                    // campaign is missing still appears with null names. PredicateName maps
                    // placementTop and placementProductPage to their display labels; any other
                    // predicate value, null included, gets the label for the remaining positions.
                    strJoin = "select f.name as PortfolioName, c.name as CampaginName ,(case g.predicate when ''placementTop'' then ''搜索结果顶部(首页) '' when ''placementProductPage'' then ''商品页面'' else ''搜索结果的其余位置'' end) PredicateName,'''' GroupName ,'''' SKU ,'''' keywordText ,case isnull(e.RulesName,'''') when  '''' then (case isnull(t.RulesName, '''') when '''' then  (r.InputUserID) else t.InputUserID end) else e.InputUserID end as OperateUser,isnull(isnull(e.RulesName,t.RulesName),r.RulesName) as RulesName, l.* from Amazon_AdLog l \nleft join dbo.Amazon_AdEffectAdjustmentRules e on l.RuleID=e.RecordID \nleft join dbo.Amazon_AdTimeAdjustmentRules t on l.RuleID=t.RecordID \nleft join dbo.Amazon_AdAdjustmentRules r on l.RuleID=r.RecordID \ninner join Amazon_AdAdjustments g on g.ID =l.SourceID and l.SourceType =''adposition'' \nleft join Amazon_AdCampaign c on c.campaignId =g.campaignId  \nleft join Amazon_AdPortfolio f on f.portfolioId = c.portfolioId  \n";
                    break;
                case AdvertApiTypeEnum.adGroups:
                    // Ad groups need both the group and its campaign to exist (inner joins); only
                    // the portfolio is optional.
                    strJoin = "select f.name as PortfolioName,c.name as CampaginName,'''' as PredicateName,g.name as GroupName ,'''' SKU ,'''' keywordText ,case isnull(e.RulesName,'''') when  '''' then (case isnull(t.RulesName, '''') when '''' then  (r.InputUserID) else t.InputUserID end) else e.InputUserID end as OperateUser,isnull(isnull(e.RulesName,t.RulesName),r.RulesName) as RulesName , l.* from Amazon_AdLog l \ninner join Amazon_AdGroup g on g.adGroupId =l.SourceID and l.SourceType =''adGroups'' \ninner join Amazon_AdCampaign c on c.campaignId =g.campaignId \nleft join dbo.Amazon_AdEffectAdjustmentRules e on l.RuleID=e.RecordID \nleft join dbo.Amazon_AdTimeAdjustmentRules t on l.RuleID=t.RecordID \nleft join dbo.Amazon_AdAdjustmentRules r on l.RuleID=r.RecordID \nleft join Amazon_AdPortfolio f on f.portfolioId = c.portfolioId  \n";
                    break;
                case AdvertApiTypeEnum.productAds:
                    // Product ads reach their group by matching both adGroupId and campaignId of
                    // the product row, and SKU comes from Amazon_AdProduct.
                    strJoin = "select f.name as PortfolioName,c.name as CampaginName,'''' as PredicateName,g.name as GroupName, p.sku,''''as  keywordText ,case isnull(e.RulesName,'''') when  '''' then (case isnull(t.RulesName, '''') when '''' then  (r.InputUserID) else t.InputUserID end) else e.InputUserID end as OperateUser,isnull(isnull(e.RulesName,t.RulesName),r.RulesName) as RulesName , l.* from Amazon_AdLog l \ninner join Amazon_AdProduct p on p.adId = l.SourceID and l.SourceType =''productAds'' \ninner join Amazon_AdGroup g on g.adGroupId =p.adGroupId and g.campaignId =p.campaignId \ninner join Amazon_AdCampaign c on c.campaignId =p.campaignId  \nleft join dbo.Amazon_AdEffectAdjustmentRules e on l.RuleID=e.RecordID \nleft join dbo.Amazon_AdTimeAdjustmentRules t on l.RuleID=t.RecordID \nleft join dbo.Amazon_AdAdjustmentRules r on l.RuleID=r.RecordID \nleft join Amazon_AdPortfolio f on f.portfolioId = c.portfolioId  \n";
                    break;
                // This branch unions four SELECTs: keywords, ad-group negative keywords, campaign
                // negative keywords, and negativeTargets rows looked up in Amazon_AdKeywords. It
                // applies the profile and date filters inside each part as well as in the outer
                // condition. The three negative parts set OperateUser and RulesName to empty
                // strings and do not join the rule tables. Each piece ends with \n so the ---
                // comment lines end before the next SELECT. A null ProfileIdList makes Select
                // throw ArgumentNullException; an empty one yields in (''), which matches only an
                // empty ProfileId.
                case AdvertApiTypeEnum.keywords:
                    //关键词
                    strJoin += "---关键词--- \n" +
                        "select f.name as PortfolioName,c.name as CampaginName,'''' as PredicateName,g.name as GroupName,'''' as SKU, k.keywordText ,case isnull(e.RulesName,'''') when  '''' then (case isnull(t.RulesName, '''') when '''' then  (r.InputUserID) else t.InputUserID end) else e.InputUserID end as OperateUser,isnull(isnull(e.RulesName,t.RulesName),r.RulesName) as RulesName , l.* from Amazon_AdLog l \n" +
                        "inner join Amazon_AdKeywords k on k.keywordId = l.SourceID and l.SourceType =''keywords'' \n" +
                        "inner join Amazon_AdGroup g on g.adGroupId =k.adGroupId and g.campaignId =k.campaignId  \n" +
                        "inner join Amazon_AdCampaign c on c.campaignId =k.campaignId \n" +
                        "left join dbo.Amazon_AdEffectAdjustmentRules e on l.RuleID=e.RecordID \n" +
                        "left join dbo.Amazon_AdTimeAdjustmentRules t on l.RuleID=t.RecordID \n" +
                        "left join dbo.Amazon_AdAdjustmentRules r on l.RuleID=r.RecordID \n" +
                        "left join Amazon_AdPortfolio f on f.portfolioId = c.portfolioId  \n" +
                        "where l.ProfileId  in ( ''" + string.Join("'',''", req.ProfileIdList.Select(id => EscapeDynamicSql(id))) + "'')\n" +
                        (StringHelper.IsNotNull(req.OperateDateFrom) ? "and l.InputDate  >= ''" + EscapeDynamicSql(req.OperateDateFrom) + " 00:00''\n" : "") +
                        (StringHelper.IsNotNull(req.OperateDateTo) ? " and l.InputDate  <= ''" + EscapeDynamicSql(req.OperateDateTo) + " 23:59''\n" : "") +
                        "union all \n" +
                        "---广告组否定关键词--- \n" +
                        "select f.name as PortfolioName,c.name as CampaginName,'''' as PredicateName,'''' as GroupName,'''' as SKU, '''' keywordText,''''as OperateUser ,'''' as RulesName, l.* from Amazon_AdLog l \n" +
                        "inner join Amazon_AdCampaign c on c.campaignId =l.SourceID  and l.SourceType =''negativeKeywords'' \n" +
                        "left join Amazon_AdPortfolio f on f.portfolioId = c.portfolioId  \n" +
                        "where l.ProfileId  in ( ''" + string.Join("'',''", req.ProfileIdList.Select(id => EscapeDynamicSql(id))) + "'')\n" +
                        (StringHelper.IsNotNull(req.OperateDateFrom) ? "and l.InputDate  >= ''" + EscapeDynamicSql(req.OperateDateFrom) + " 00:00''\n" : "") +
                        (StringHelper.IsNotNull(req.OperateDateTo) ? " and l.InputDate  <= ''" + EscapeDynamicSql(req.OperateDateTo) + " 23:59''\n" : "") +
                        "union all \n" +
                        "---广告活动否定关键词 \n" +
                        "select f.name as PortfolioName,c.name as CampaginName,'''' as PredicateName,'''' as GroupName,'''' as SKU, '''' keywordText,''''as OperateUser ,'''' as RulesName, l.* from Amazon_AdLog l \n" +
                        "inner join Amazon_AdCampaign c on c.campaignId =l.SourceID and l.SourceType =''campaignNegativeKeywords'' \n" +
                        "left join Amazon_AdPortfolio f on f.portfolioId = c.portfolioId  \n" +
                        "where l.ProfileId  in ( ''" + string.Join("'',''", req.ProfileIdList.Select(id => EscapeDynamicSql(id))) + "'')\n" +
                        (StringHelper.IsNotNull(req.OperateDateFrom) ? "and l.InputDate  >= ''" + EscapeDynamicSql(req.OperateDateFrom) + " 00:00''\n" : "") +
                        (StringHelper.IsNotNull(req.OperateDateTo) ? " and l.InputDate  <= ''" + EscapeDynamicSql(req.OperateDateTo) + " 23:59''\n" : "") +
                        "union all \n" +
                        "---商品投放 \n" +
                        "select f.name as PortfolioName,c.name as CampaginName,'''' as PredicateName,g.name as GroupName,'''' as SKU, k.keywordText as keywordText ,''''as OperateUser,'''' as RulesName, l.* from Amazon_AdLog l  \n" +
                        "inner join Amazon_AdKeywords k on k.keywordId = l.SourceID and l.SourceType =''negativeTargets''  \n" +
                        "inner join Amazon_AdGroup g on g.adGroupId =k.adGroupId and g.campaignId =k.campaignId   \n" +
                        "inner join Amazon_AdCampaign c on c.campaignId =k.campaignId  \n" +
                        "left join Amazon_AdPortfolio f on f.portfolioId = c.portfolioId  \n" +
                        "where l.ProfileId  in ( ''" + string.Join("'',''", req.ProfileIdList.Select(id => EscapeDynamicSql(id))) + "'')\n" +
                        (StringHelper.IsNotNull(req.OperateDateFrom) ? "and l.InputDate  >= ''" + EscapeDynamicSql(req.OperateDateFrom) + " 00:00''\n" : "") +
                        (StringHelper.IsNotNull(req.OperateDateTo) ? " and l.InputDate  <= ''" + EscapeDynamicSql(req.OperateDateTo) + " 23:59''\n" : "");
                    break;
                case AdvertApiTypeEnum.portfolios:
                    // Portfolio rows join on l.SourceID without a SourceType test, and every name
                    // column other than PortfolioName is an empty string.
                    strJoin += " select f.name as PortfolioName,'''' as CampaginName,'''' as PredicateName,'''' as GroupName, '''' as sku,''''as  keywordText ,case isnull(e.RulesName,'''') when  '''' then (case isnull(t.RulesName, '''') when '''' then  (r.InputUserID) else t.InputUserID end) else e.InputUserID end as OperateUser,isnull(isnull(e.RulesName,t.RulesName),r.RulesName) as RulesName , l.* from Amazon_AdLog l \ninner join Amazon_AdPortfolio f on f.portfolioId = l.SourceID  \nleft join dbo.Amazon_AdEffectAdjustmentRules e on l.RuleID=e.RecordID \nleft join dbo.Amazon_AdTimeAdjustmentRules t on l.RuleID=t.RecordID \nleft join dbo.Amazon_AdAdjustmentRules r on l.RuleID=r.RecordID \n";
                    break;
                default: break;
            }
            // {0} receives the column list held in strSqlField (*); where 1=1 lets every condition
            // appended later start with ' and'.
            string strSqlTemplate = "select {0} from ( \n" + strJoin + ")as tmp where 1=1 \n ";
            string strSqlField = @" * ";
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("set nocount on\n");
            sbSql.Append("declare @ExecSql varchar(max)\n");//可执行语句
            sbSql.Append("declare @SqlCondition varchar(max)\n");//条件语句
            // Both variables start as empty strings because, under default settings, concatenating
            // a NULL varchar in T-SQL gives NULL, which would null out every later + step.
            sbSql.Append("set @ExecSql = '' " + " --初始化\n");
            sbSql.Append("set @SqlCondition = ''" + " --初始化\n");
            //结果集合集合
            sbSql.Append("set @SqlCondition = @SqlCondition + ' and ProfileId  in ( ''" + string.Join("'',''", req.ProfileIdList.Select(id => EscapeDynamicSql(id))) + "'')'\n");
            if (StringHelper.IsNotNull(req.PortfolioName))
            {
                // Text filters are optional and match substrings with like '%value%'. A value a'b
                // is escaped to a''''b, stored in @SqlCondition as a''b, and compared as a'b when
                // exec runs.
                sbSql.Append("set @SqlCondition = @SqlCondition + ' and PortfolioName  like ''%" + EscapeDynamicSql(req.PortfolioName) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.CampaginName))
            {
                sbSql.Append("set @SqlCondition = @SqlCondition + ' and CampaginName  like ''%" + EscapeDynamicSql(req.CampaginName) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.PredicateName))
            {
                sbSql.Append("set @SqlCondition = @SqlCondition + ' and PredicateName  like ''%" + EscapeDynamicSql(req.PredicateName) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.GroupName))
            {
                sbSql.Append("set @SqlCondition = @SqlCondition + ' and GroupName  like ''%" + EscapeDynamicSql(req.GroupName) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.SKU))
            {
                sbSql.Append("set @SqlCondition = @SqlCondition + ' and SKU  like ''%" + EscapeDynamicSql(req.SKU) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.KeywordText))
            {
                sbSql.Append("set @SqlCondition = @SqlCondition + ' and keywordText  like ''%" + EscapeDynamicSql(req.KeywordText) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.RulesName))
            {
                sbSql.Append("set @SqlCondition = @SqlCondition + ' and RulesName  like ''%" + EscapeDynamicSql(req.RulesName) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.InputUserID))
            {
                // One search term matches either the log's own InputUserID or the OperateUser
                // derived from the rule tables.
                sbSql.Append("set @SqlCondition = @SqlCondition + ' and (InputUserID  like ''%" + EscapeDynamicSql(req.InputUserID) + "%'' or  OperateUser  like ''%" + EscapeDynamicSql(req.InputUserID) + "%'')'\n");
            }
            if (StringHelper.IsNotNull(req.OperateDateFrom))
            {
                // Dates are appended exactly as given, with 00:00 and 23:59 added, so a date-only
                // string selects from the start of the first day to 23:59 of the last day.
                sbSql.Append("set @SqlCondition = @SqlCondition + ' and InputDate  >= ''" + EscapeDynamicSql(req.OperateDateFrom) + " 00:00'''\n");
            }
            if (StringHelper.IsNotNull(req.OperateDateTo))
            {
                sbSql.Append("set @SqlCondition = @SqlCondition + ' and InputDate  <= ''" + EscapeDynamicSql(req.OperateDateTo) + " 23:59'''\n");
            }
            //根据入口类型查询
            if (req.advertModuleType != AdvertModuleTypeEnum.None)
            {
                // With the Rule entry point the id is matched against RuleId; with any other
                // known entry point it is matched against SourceID.
                sbSql.Append("set @SqlCondition = @SqlCondition + ' and " + (req.advertModuleType == AdvertModuleTypeEnum.Rule ? "RuleId" : "SourceID") + "   = ''" + EscapeDynamicSql(req.AdvertModuleTypeID) + "'''\n");
            }
            // The whole SELECT text goes into @ExecSql inside single quotes; this step turns the
            // doubled quotes of strJoin back into single ones. @SqlCondition is appended after it,
            // so the filters follow where 1=1.
            sbSql.Append("set @ExecSql = @ExecSql +  '" + string.Format(strSqlTemplate, strSqlField) + "'\n");
            sbSql.Append("set @SqlCondition = @SqlCondition " + "\n");
            sbSql.Append("set @ExecSql = @ExecSql + @SqlCondition " + "\n");
            // exec runs the assembled text as its own batch; its SELECT is the only result set the
            // whole batch returns, which is why Tables[0] below holds the export rows.
            sbSql.Append("exec(@ExecSql)\n");
            try
            {
                return bll.GetDataSetAll(sbSql.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 查询广告历史日志记录
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public DataListResponse<QueryAdvertHistoryLogResponse> QueryAdvertHistoryLog(QueryAdvertHistoryLogReq req)
        {
            // Copies matching Amazon_AdHistory rows, with campaign, group, keyword and listing
            // names joined in, into temp table #Amazon_AdHistory. It then selects one page ordered
            // by timestamp descending and counts all copied rows. List comes from the first result
            // set and Total from the second.
            BaseBLL<DataListResponse<QueryAdvertHistoryLogResponse>> bll = new BaseBLL<DataListResponse<QueryAdvertHistoryLogResponse>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            DataListResponse<QueryAdvertHistoryLogResponse> dataList = new DataListResponse<QueryAdvertHistoryLogResponse>();
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("set nocount on\n");
            sbSql.Append("declare @ExecSql varchar(4000)\n");//可执行语句
            sbSql.Append("declare @SqlCondition varchar(1000)\n");//条件语句
            sbSql.Append("set @ExecSql = '' " + " --初始化\n");
            sbSql.Append("set @SqlCondition = ''" + " --初始化\n");
            try
            {
                //如果账户连接为空的话，则不显示
                if (StringHelper.IsNull(req.ProfileId))
                {
                    return dataList;
                }
                //广告活动
                if (StringHelper.IsNotNull(req.CampaginName))
                {
                    // A non-empty CampaginName also adds an id test on req.campaignId: a row
                    // matches when it is the campaign entity itself or carries that campaignId.
                    // The name LIKE filter is added further down.
                    sbSql.Append("set @SqlCondition = @SqlCondition + ' and ((entityId=''" + EscapeDynamicSql(req.campaignId) + "'' and entityType=''CAMPAIGN'') or  campaignId = ''" + EscapeDynamicSql(req.campaignId) + "'') '\n");
                }
                //广告组
                if (StringHelper.IsNotNull(req.GroupName))
                {
                    // Likewise, a non-empty GroupName adds a test on req.adGroupId: the row is the
                    // AD_GROUP entity itself or carries that adGroupId.
                    sbSql.Append("set @SqlCondition = @SqlCondition + ' and ((entityId=''" + EscapeDynamicSql(req.adGroupId) + "'' and entityType=''AD_GROUP'') or adGroupId = ''" + EscapeDynamicSql(req.adGroupId) + "'') '\n");
                }
                //bID类型
                if (StringHelper.IsNotNull(req.EntityType))
                {
                    sbSql.Append("set @SqlCondition = @SqlCondition + ' and entityType = ''" + EscapeDynamicSql(req.EntityType) + "'''\n");
                }
                //更改类型
                if (StringHelper.IsNotNull(req.ChangeType))
                {
                    sbSql.Append("set @SqlCondition = @SqlCondition + ' and changeType = ''" + EscapeDynamicSql(req.ChangeType) + "'''\n");
                }
                //修改时间
                if (StringHelper.IsNotNull(req.DateFrom))
                {
                    // DateFrom and DateTo are widened to 0:00:00 and 23:59:59 of their days.
                    sbSql.Append("set @SqlCondition = @SqlCondition + ' and timestamp >= ''" + EscapeDynamicSql(req.DateFrom) + " 0:00:00'''\n");
                }
                if (StringHelper.IsNotNull(req.DateTo))
                {
                    sbSql.Append("set @SqlCondition = @SqlCondition + ' and timestamp <= ''" + EscapeDynamicSql(req.DateTo) + " 23:59:59'''\n");
                }
                if (StringHelper.IsNotNull(req.CampaginName))
                {
                    sbSql.Append("set @SqlCondition = @SqlCondition + ' and CampaignName LIKE ''%" + EscapeDynamicSql(req.CampaginName) + "%'''\n");
                }
                if (StringHelper.IsNotNull(req.GroupName))
                {
                    sbSql.Append("set @SqlCondition = @SqlCondition + ' and AdGroupName LIKE ''%" + EscapeDynamicSql(req.GroupName) + "%'''\n");
                }
                string strOrderSql = string.Empty;
                string strPageSql = string.Empty;
                #region 分页
                // This text is the start of a quoted T-SQL literal: it opens with a quote, drops
                // any #Amazon_AdHistory left in the session, and fills it from derived table aa.
                // CampaignName uses the campaign joined by h.campaignId and falls back to the
                // campaign whose id is the entity when the entity is a CAMPAIGN. AdName comes from
                // Amazon_Listing, matched through the account's SellerID and a case-sensitive
                // comparison of SellerSKU with the product sku. {0} takes the profile filter and
                // {1} the request filters.
                string strGetCountSql = @" 'if exists(select * from tempdb..sysobjects where id=object_id(''tempdb..#Amazon_AdHistory'')) drop table  #Amazon_AdHistory
                                   select * into #Amazon_AdHistory from ( select isnull(c.name,cc.name) as CampaignName,g.name as GroupName,AL.ItemName AS AdName,k.keywordText,h.*  from Amazon_AdHistory h
                                    left join Amazon_AdCampaign c on c.campaignId=h.campaignId and c.ProfileId=h.ProfileId
                                    left join Amazon_AdCampaign cc on  cc.campaignId=h.entityId and h.entityType=''CAMPAIGN'' and cc.ProfileId=h.ProfileId
                                    left join Amazon_AdGroup g on g.adGroupId=h.adGroupId and g.ProfileId=h.ProfileId
                                    left join Amazon_AdGroup gg on gg.adGroupId=h.entityId and h.entityType=''AD_GROUP'' and gg.ProfileId=h.ProfileId
                                    left join Amazon_AdKeywords k on  k.keywordId=h.entityId and k.ProfileId=h.ProfileId and   h.entityType in(''PRODUCT_TARGETING'',''KEYWORD'',''NEGATIVE_KEYWORD'')
                                    left join Amazon_AdProduct p on p.adId=h.entityId and h.entityType=''AD'' and p.ProfileId=h.ProfileId
                                    left join (select a.SellerID,b.ProfileId from Amazon_Account a inner join Amazon_AdAccount b on a.MerchantId=b.MerchantId and a.MarketplaceId=b.MarketplaceId) AC on h.ProfileId=ac.ProfileId
                                    left join Amazon_Listing AL on AL.SellerID = AC.SellerID AND AL.SellerSKU COLLATE Chinese_PRC_CS_AS = p.sku  ) as aa
                                    where  {0} {1}";
                string strGetDataListSql = string.Empty;
                //如果当前页号小于1 则查询所有数据
                if (req.PageNum < 1)
                {
                    strGetDataListSql = " select * from (select *,ROW_NUMBER() over(order by timestamp desc) rownumber from #Amazon_AdHistory)  a " + strOrderSql + "  ";
                }
                else//否则查询分页数据
                {
                    strGetDataListSql = string.Format(" select * from (select *,ROW_NUMBER() over(order by timestamp desc) rownumber from #Amazon_AdHistory)  a where  a.rownumber between {0} and {1} ", ((req.PageNum - 1) * req.PageSize + 1), req.PageSize * req.PageNum) + strOrderSql;
                }
                // Joins the temp-table fill, the page select and select count(0), and closes the
                // literal; the page comes out as the first result table and the count as the
                // second.
                strPageSql = strGetCountSql + strGetDataListSql + " select count(0) from  #Amazon_AdHistory '";

                #endregion
                // {0} is the profile filter. A comma-separated ProfileId a,b becomes ProfileId in
                // (''a'',''b''), which runs as in ('a','b'); a single id becomes ProfileId =
                // ''a''. {1} is ' '+@SqlCondition+' ', which closes the literal, concatenates the
                // filter variable and reopens the literal, so the conditions follow the profile
                // filter.
                sbSql.Append("set @ExecSql = " + string.Format(strPageSql, (req.ProfileId.Contains(",") ? " ProfileId in (''" + EscapeDynamicSql(req.ProfileId).Replace(",", "'',''") + "'')" : "ProfileId = ''" + EscapeDynamicSql(req.ProfileId) + "''"), " '+@SqlCondition+'") + " \n");
                sbSql.Append("exec(@ExecSql)\n");
                DataSet ds = bll.GetDataSetAll(sbSql.ToString());
                // The count column has no name, so the DataTable names it Column1; DataRow lookup
                // by name ignores case, so column1 finds it.
                dataList.Total = (int)ds.Tables[1].Rows[0]["column1"];
                dataList.List = ds.Tables[0].ToDataList<QueryAdvertHistoryLogResponse>();
                return dataList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ASIN图表数据统计
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <param name="advertApiTypeEnum"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public List<AdvertReportResponse> GetReportStatistic(string KeyValue, AdvertApiTypeEnum advertApiTypeEnum, DateTime StartTime, DateTime EndTime)
        {
            // Returns daily figures for one campaign. KeyValue is bound to @RecordID and looked up
            // in Amazon_AdCampaign to get the campaign id, profile and costType. Only the
            // campaigns type adds SELECT statements; for any other type the batch holds only the
            // declare lines.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" declare @KeyID bigint ");
            sbSql.Append(" declare @ProfileId varchar(30) ");
            sbSql.Append(" declare @CostType varchar(30) ");
            if (advertApiTypeEnum == AdvertApiTypeEnum.campaigns)
            {
                sbSql.Append(" select @KeyID=campaignId,@ProfileId=ProfileId,@CostType=costType from Amazon_AdCampaign where campaignId=@RecordID  \n");
                // The first part sums, per ReportDate, the productAds report rows of every product
                // ad in the campaign. CPC is cost divided by clicks, or 0 when clicks sum to 0;
                // e.g. cost 3.00 over 6 clicks gives 0.50.
                sbSql.Append(" select ReportDate,sum(clicks) clicks,sum(impressions) impressions,sum(cost) cost, \n");
                sbSql.Append(" sum(Sales) sales,sum(Orders) orders,case when sum(clicks)=0 then 0 else sum(cost)/sum(clicks) end CPC  \n");
                sbSql.Append("from (select g.ProfileId, g.campaignId,b.ReportDate, b.Impressions Impressions, b.clicks Clicks, b.cost Cost,\n");
                // For costType vcpm, orders and sales use the 14-day view-attributed figures, with
                // null counted as 0. Otherwise the 7-day figure is used, or the 14-day one when
                // the 7-day figure is null.
                sbSql.Append("case when @CostType = 'vcpm' then isnull(b.viewAttributedConversions14d, 0) else isnull(b.attributedConversions7d, b.attributedConversions14d) end as Orders,\n");
                sbSql.Append("case when @CostType = 'vcpm' then isnull(b.viewAttributedSales14d,0)else isnull(b.attributedSales7d, b.attributedSales14d) end as Sales \n");
                sbSql.Append(" from Amazon_AdReport b inner join Amazon_AdProduct g on g.adId =b.KeyID and b.KeyType ='productAds' \n");
                // If no campaign matches @RecordID, @KeyID and @ProfileId stay null, so the
                // equality tests are never true and neither part returns rows.
                sbSql.Append(" where g.campaignId=@KeyID and g.ProfileId=@ProfileId and b.ReportDate between @StartTime and @EndTime \n");
                sbSql.Append(" )as g group by   g.campaignId,g.ProfileId,g.ReportDate ");
                // The second part adds the campaign's own report rows with adtype 'sb',
                // unaggregated, whose KeyType equals the enum name. union all keeps both parts'
                // rows, so one date can appear twice, and the final order by sorts the whole union
                // by ReportDate ascending.
                sbSql.Append(" union all \n");//sb广告
                sbSql.Append(" select b.ReportDate,b.clicks,b.impressions,b.cost,isnull(b.attributedSales7d,b.attributedSales14d) sales,isnull(b.attributedConversions7d,b.attributedConversions14d) orders,case when b.clicks=0 then 0 else b.cost/b.clicks end CPC  \n");
                sbSql.Append(" from Amazon_AdReport b  \n");
                sbSql.Append(" where b.KeyID=@KeyID and b.KeyType=@RecordType and b.adtype='sb' and b.ProfileId=@ProfileId and b.ReportDate between @StartTime and @EndTime order by ReportDate asc\n");
            }
            // These values are bound as parameters rather than spliced into the text, so they need
            // no EscapeDynamicSql.
            SqlParameter[] oleDbParameters = new SqlParameter[]{
                      new SqlParameter("@RecordID", SqlDbType.Char,32),
                      new SqlParameter("@RecordType", SqlDbType.VarChar,20),
                       new SqlParameter("@StartTime", SqlDbType.DateTime),
                         new SqlParameter("@EndTime", SqlDbType.DateTime)
             };
            oleDbParameters[0].Value = KeyValue;
            // @RecordType receives the enum member name, campaigns here, which the sb part matches
            // against KeyType.
            oleDbParameters[1].Value = advertApiTypeEnum.ToString();
            oleDbParameters[2].Value = StartTime;
            oleDbParameters[3].Value = EndTime;
            DataSet ds = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), sbSql.ToString(), oleDbParameters);
            return ds.Tables[0].ToDataList<AdvertReportResponse>();
        }

        /// <summary>
        /// 转义嵌套动态SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeDynamicSql(object value)
        {
            // Each single quote becomes four because the value is read as a string literal twice:
            // once in the outer batch and once when exec runs the built text. Example: a'b becomes
            // a''''b, is stored as a''b, and runs as a'b. Convert.ToString turns null into an
            // empty string.
            return Convert.ToString(value).Replace("'", "''''");
        }
    }
}
