/*
 * Builds and runs the ad-group listing query and pushes ad-group edits to the advertising API,
 * then mirrors accepted edits into local tables. QueryGroup writes one T-SQL batch as text. Filter
 * clauses collect in the @SqlCondition variable and in C# lists. Summary statements fill temp
 * tables with report totals per ad group and with product and keyword counts. A single exec then
 * returns the page rows, the total count and the latest report update time. OperateGroup handles
 * only updates: it serialises the supplied fields, sends them for the campaign's ad type and, on
 * success, records each field through UpdateAmazon_AdGroup; ToSqlText doubles quotes for values
 * nested two literal levels deep in that batch.
 */
using Newtonsoft.Json;
using RestSharp;
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.AmazonPPC;
using QUASATOR.Model.AmazonPPC.APIEntity.Request;
using QUASATOR.Model.AmazonPPC.APIEntity.Response;
using QUASATOR.Model.AmazonPPC.Request;
using QUASATOR.Model.AmazonPPC.Response;
using QUASATOR.Model.Enum.AmazonPPC;
using QUASATOR.Model.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace QUASATOR.Business.AmazonPPC
{
    public partial class AdvertBussiness : BaseBussiness
    {
        /// <summary>
        /// 查询广告活动详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public DataListResponse<QueryGroupResponse> QueryGroup(QueryGroupReq req)
        {
            // A request without ProfileId gets an empty list and no query runs, since every filter
            // below is scoped to a profile.
            if (req.ProfileId.IsNull())
            {
                return new DataListResponse<QueryGroupResponse>();
            }
            // All SQL here runs through this instance, connected with the connection string on
            // tokenResponse after ToDBConneactionDESDecrype.
            var dataBll = new BaseBLL<DataListResponse<QueryGroupResponse>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            var queryStruct = new DataListResponse<QueryGroupResponse>();

            //授权用户人员权限
            var ownerID = string.Empty;

            /*搜索条件集合*/
            List<string> conditions = new List<string>();
            // With conditions just above, these lists filter the temp tables: conditions feeds the
            // #Summary where clause, reqKeyWordConditions feeds #AdProductCount and
            // CountKeyWordConditions feeds #AdKeywordsCount, each joined with " and ".
            List<string> reqKeyWordConditions = new List<string>();
            List<string> CountKeyWordConditions = new List<string>();
            // Template used three times: for the page rows, for the paging subquery of IDs to
            // skip, and for the count. {0} takes an optional top clause and {1} the select list.
            // The temp tables are left joined, so groups with no reports, products or keywords
            // still appear with nulls, and "where 1=1" lets each appended condition start with "
            // and ".
            string strConn = "select {0} {1} from Amazon_AdGroup c inner join Amazon_AdCampaign cp on cp.campaignId =c.campaignId and cp.ProfileId =c.ProfileId " +
                " left join #Summary s on s.ProfileId =c.ProfileId and s.campaignId=c.campaignId and s.adGroupId =c.adGroupId" +
                " left join #AdKeywordsCount k on k.ProfileId =c.ProfileId and k.campaignId=c.campaignId and k.adGroupId=c.adGroupId" +
                "  left join #AdProductCount p on p.ProfileId=c.ProfileId and p.campaignId=c.campaignId and p.adGroupId=c.adGroupId" +
                "  where 1=1";

            // s.* brings every #Summary column, including the computed rates, into each listed
            // row.
            string strSelect = " c.RecordID ,c.campaignId ,c.adGroupId,c.ProfileId,c.name,c.defaultBid,c.state,k.AdKeywordsCount,p.AdProductCount,s.*,cp.name as CampaginName,cp.targetingType,cp.campaignType \n";

            // Stays empty unless the sort checks below pass, in which case the page query is
            // emitted without ordering.
            string orderByStr = "";//排序条件


            // sqlini holds the outer batch; text meant for the dynamic @ExecSql is written inside
            // its string literals, so quotes there are doubled once more than in the SQL that
            // finally runs.
            StringBuilder sqlini = new StringBuilder();

            // Suppresses the row-count messages from the temp-table inserts and the update inside
            // the batch.
            sqlini.Append("set nocount on\n");
            sqlini.Append("declare @ExecSql varchar(max)\n");
            sqlini.Append("declare @SqlCondition varchar(max)\n");
            sqlini.Append("set @ExecSql = ''  --初始化\n");
            sqlini.Append("set @SqlCondition = ''  --初始化\n");
            // SortField may hold only word characters and dots, and SortType only word characters
            // or nothing, because both are spliced unquoted into the order by clause. For example,
            // "s.Clicks" with "desc" passes, while a field containing a space is ignored.
            if (req.SortField.IsNotNull() && Regex.IsMatch(req.SortField, @"^[\w\.]+$") && Regex.IsMatch(Convert.ToString(req.SortType) ?? "", @"^\w*$"))
            {
                orderByStr = " order by " + req.SortField + " " + req.SortType + " ";
            }
            // The profile filter is always added. A comma list such as "1,2" becomes in
            // (''1'',''2''), which @ExecSql runs as in ('1','2'); a single ID becomes an equality
            // test.
            sqlini.Append(" set @SqlCondition = @SqlCondition +  ' and c.ProfileId " + (req.ProfileId.Contains(",") ? "in (''" + ToSqlText(req.ProfileId).Replace(",", "'',''") + "'')" : "=''" + ToSqlText(req.ProfileId) + "''") + "'\n ");


            // A campaign filter narrows all four places: the page rows, the summary totals and
            // both count tables.
            if (req.CampaignId.IsNotNull())
            {
                sqlini.Append("set @SqlCondition = @SqlCondition + ' and c.campaignId  =''" + ToSqlText(req.CampaignId) + "'''\n");
                conditions.Add("g.campaignId  =''" + ToSqlText(req.CampaignId) + "''");
                reqKeyWordConditions.Add("campaignId  =''" + ToSqlText(req.CampaignId) + "''");
                CountKeyWordConditions.Add("campaignId  =''" + ToSqlText(req.CampaignId) + "''");
            }
            if (req.Compare != CompareEnum.None && req.CompareField != CompareFieldEnum.None && req.CompareValue.IsNotNull())
            {
                // Compares a #Summary column named by the CompareField enum, with null treated as
                // 0, using the operator text from the Compare enum's description; all three
                // request parts must be set.
                sqlini.Append($"set @SqlCondition = @SqlCondition + ' and  Isnull(s.{ req.CompareField },0) { req.Compare.GetDescription() } ''{ ToSqlText(req.CompareValue.NullToString()) }'''\n");
            }
            if (req.Status != StatusEnum.None)
            {
                if (req.Status == StatusEnum.enabled)
                {
                    // enabled means the group itself is enabled and its servingStatus reports
                    // neither a paused nor an archived campaign.
                    sqlini.Append($"set @SqlCondition = @SqlCondition + ' and c.state  = ''{req.Status}'''\n");
                    sqlini.Append(@"set @SqlCondition = @SqlCondition + ' and isnull(c.servingStatus,'''')  not in ( ''CAMPAIGN_PAUSED'',''CAMPAIGN_ARCHIVED'')'" + "\n");//项目状态不为暂停和已归档
                }
                else if (req.Status == StatusEnum.paused)
                {
                    // paused also takes in enabled groups whose campaign is paused.
                    sqlini.Append($"set @SqlCondition = @SqlCondition + ' and ( c.state  = ''{req.Status}'' or (c.state =''enabled'' and c.servingStatus  in ( ''CAMPAIGN_PAUSED'')))'\n");
                }
                else if (req.Status == StatusEnum.archived)
                {
                    // archived also takes in any group whose servingStatus reports its ad group or
                    // campaign archived.
                    sqlini.Append($"set @SqlCondition = @SqlCondition + '  and (c.state  = ''{req.Status}'' or c.servingStatus  in ( ''AD_GROUP_ARCHIVED'',''CAMPAIGN_ARCHIVED''))'\n");
                }
            }
            //广告组名称
            if (req.GroupName.IsNotNull())
            {
                // Matches the text anywhere within the group name.
                sqlini.Append("set @SqlCondition = @SqlCondition + ' and c.name  like ''%" + ToSqlText(req.GroupName) + "%'' '" + "\n");
            }
            // strSummary2 holds statements that run inside @ExecSql, which is why literals in it
            // such as ''vcpm'' carry doubled quotes.
            StringBuilder strSummary2 = new StringBuilder();

            // Drops a #Summary left from earlier in the same session before select ... into
            // rebuilds it.
            strSummary2.Append("if exists(select * from tempdb..sysobjects where id=object_id(''tempdb..#Summary'')) drop table  #Summary \n");
            // Sums each ad group's report rows; the rate columns start as zero placeholders and
            // are filled by the update further down.
            strSummary2.Append("select g.ProfileId,g.campaignId,g.adGroupId,SUM(Impressions) Impressions,SUM(clicks) Clicks,SUM(cost) Cost \n");
            strSummary2.Append(",SUM(Orders) Orders,SUM(Sales) Sales,MAX(ReportDate) ReportDate \n");
            strSummary2.Append(",cast(0.00 as decimal(18,2)) CPC,cast(0.00 as decimal(18,2)) CvRate,cast(0.00 as decimal(18,2)) CTR,cast(0.00 as decimal(18,2)) ACoS  \n");

            // Without IsShowCoAs the business-report joins are skipped and Ordered_Product_Sales
            // is a constant 0, so ACoAS comes out as 0.00.
            strSummary2.Append(req.IsShowCoAs
                ? ",SUM(Ordered_Product_Sales) Ordered_Product_Sales,cast(0.00 as decimal(18,2)) ACoAS \n"
                : ",0 as  Ordered_Product_Sales,cast(0.00 as decimal(18,2)) ACoAS \n");

            // The inner query yields one row per product-ad report row, tagged with its ad group,
            // before grouping.
            strSummary2.Append(" into #Summary from (select g.ProfileId, g.campaignId,g.adGroupId, b.Impressions Impressions, b.clicks Clicks, b.cost Cost,\n");
            // Campaigns with costType vcpm count 14-day view-attributed conversions and sales; all
            // others use 7-day attributed figures.
            strSummary2.Append("case when c.costType = ''vcpm'' then isnull(b.viewAttributedConversions14d, 0) else isnull(b.attributedConversions7d,0) end as Orders,\n");
            strSummary2.Append("case when c.costType = ''vcpm'' then isnull(b.viewAttributedSales14d,0)else isnull(b.attributedSales7d, 0) end as Sales,\n");
            strSummary2.Append("b.ReportDate ReportDate, cast(0.00 as decimal(18, 2)) CPC,cast(0.00 as decimal(18, 2)) CvRate,cast(0.00 as decimal(18, 2)) CTR,cast(0.00 as decimal(18, 2)) ACoS\n");

            strSummary2.Append(req.IsShowCoAs
                ? ",isnull(abr.Ordered_Product_Sales,0) Ordered_Product_Sales,cast(0.00 as decimal(18,2)) ACoAS \n"
                : ",0 as  Ordered_Product_Sales,cast(0.00 as decimal(18,2)) ACoAS \n");

            strSummary2.Append(" from Amazon_AdReport b \n");
            // Only report rows of KeyType productAds are taken, matched to Amazon_AdProduct by
            // adId, which supplies the ad group and ASIN.
            strSummary2.Append("inner join Amazon_AdProduct g on g.adId =b.KeyID and b.KeyType =''productAds'' and  g.ProfileId =b.ProfileId \n");
            strSummary2.Append("inner join Amazon_AdCampaign c on c.campaignId =g.campaignId  and   c.ProfileId =b.ProfileId \n");

            // Business-report sales are matched by seller, ASIN and report date; the left join
            // keeps report rows lacking a business-report figure, counted as 0.
            if (req.IsShowCoAs)
            {
                //关联亚马逊广告账户
                strSummary2.Append(" inner join Amazon_AdAccount ada on b.ProfileId=ada.ProfileId  \n");
                //关联亚马逊账户
                strSummary2.Append(" inner join Amazon_Account ac on ada.MarketplaceId = ac.MarketplaceId and ada.MerchantId = ac.MerchantId \n");
                //关联亚马逊报告数据
                strSummary2.Append(" left join  Amazon_BusinessReport abr on abr.SellerID = ac.SellerID and abr.ASIN = g.ASIN and abr.ReportDate=b.ReportDate ");
            }

            // Every date filter applies to b.ReportDate, so it narrows the summary totals, not
            // which ad groups are listed.
            if (req.StatisticsTimeType != StatisticsTimeTypeEnum.None)
            {

                string nowMarketplaceId = string.Empty;//亚马逊广告账户


                Amazon_AdAccount nowAmazon_AdAccount = null;
                if (req.ProfileId.IsNotNull())
                {
                    // The profile's marketplace sets the site's local date; if no account is
                    // found, nowMarketplaceId stays empty and is passed on unchanged.
                    nowAmazon_AdAccount = GetModelByProfileId(req.ProfileId);
                    if (nowAmazon_AdAccount != null)
                    {
                        nowMarketplaceId = nowAmazon_AdAccount.MarketplaceId;
                    }
                }
                // Every preset range below is measured from this site-local time.
                DateTime nowDate = Convert.ToDateTime(GetSiteDateTimeByMarketPlaceId(nowMarketplaceId, DateTime.Now)); //获取当前站点时间 转换美国时间
                // Start of the current week as GetWeekFirstDayMon computes it; used by LastWeek
                // and Weekuntil.
                DateTime nowFirstDate = GetWeekFirstDayMon(nowDate);

                switch (req.StatisticsTimeType)
                {
                    //自定义
                    case StatisticsTimeTypeEnum.Custom:
                        if (req.StartStatisticsTime.IsNotNull())
                        {
                            // Style 120 renders the date as "yyyy-mm-dd hh:mi:ss", so these are
                            // string comparisons against the day at 00:00:00; an end bound matches
                            // report dates on the end day only when they are stored at midnight.
                            conditions.Add("Convert(varchar,b.ReportDate,120) >=''" + ToSqlText(req.StartStatisticsTime) + " 00:00:00'' ");
                        }
                        if (req.EndStatisticsTime.IsNotNull())
                        {
                            conditions.Add("Convert(varchar,b.ReportDate,120) <=''" + ToSqlText(req.EndStatisticsTime) + " 00:00:00'' ");
                        }
                        break;
                    //当天
                    case StatisticsTimeTypeEnum.ToDay:
                        conditions.Add("Convert(varchar,b.ReportDate,120) =''" + nowDate.Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;

                    //近2天
                    case StatisticsTimeTypeEnum.YesterDay:
                        // Covers a single day, the one before nowDate.
                        conditions.Add("Convert(varchar,b.ReportDate,120) =''" + nowDate.AddDays(-1).Date.ToString("yyyy-MM-dd") + " 00:00:00''");

                        break;
                    //近3天
                    case StatisticsTimeTypeEnum.Last3Days:
                        // AddDays(-2) gives three days counting today: on the 10th the range
                        // starts on the 8th. The 7, 14 and 30 day cases follow the same rule with
                        // -6, -13 and -29.
                        conditions.Add("Convert(varchar,b.ReportDate,120) >=''" + nowDate.AddDays(-2).Date.ToString("yyyy-MM-dd") + " 00:00:00''");

                        break;
                    //近7天
                    case StatisticsTimeTypeEnum.Last7Days:
                        conditions.Add("Convert(varchar,b.ReportDate,120) >=''" + nowDate.AddDays(-6).Date.ToString("yyyy-MM-dd") + " 00:00:00''");


                        break;
                    //近14天
                    case StatisticsTimeTypeEnum.Last14Days:
                        conditions.Add("Convert(varchar,b.ReportDate,120) >=''" + nowDate.AddDays(-13).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    //近30天
                    case StatisticsTimeTypeEnum.Last30Days:
                        conditions.Add("Convert(varchar,b.ReportDate,120) >=''" + nowDate.AddDays(-29).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    //上周
                    case StatisticsTimeTypeEnum.LastWeek:
                        // The seven days ending the day before the current week start.
                        conditions.Add("Convert(varchar,b.ReportDate,120) >=''" + nowFirstDate.AddDays(-7).Date.ToString("yyyy-MM-dd") + " 00:00:00'' and Convert(varchar,b.ReportDate,120) <= ''" + nowFirstDate.AddDays(-1).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    //本月
                    case StatisticsTimeTypeEnum.ThisMonth:

                        // AddDays(1 - Day) moves back to the 1st; on the 15th it subtracts 14
                        // days.
                        conditions.Add("Convert(varchar,b.ReportDate,120) >=''" + nowDate.AddDays(1 - nowDate.Day).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    //上月
                    case StatisticsTimeTypeEnum.LastMonth:
                        // Starts at the 1st of this month moved back one month and ends the day
                        // before the 1st of this month: on the 15th, AddDays(-14).AddMonths(-1)
                        // and AddDays(-15).
                        conditions.Add("Convert(varchar,b.ReportDate,120) >=''" + nowDate.AddDays(1 - Convert.ToInt32(nowDate.Day)).AddMonths(-1).Date.ToString("yyyy-MM-dd") + " 00:00:00'' and Convert(varchar,b.ReportDate,120) <=''" + nowDate.AddDays(1 - Convert.ToInt32(nowDate.Day) - 1).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    //本周
                    case StatisticsTimeTypeEnum.Weekuntil:
                        conditions.Add("Convert(varchar,b.ReportDate,120) >=''" + nowFirstDate.Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    //本年
                    case StatisticsTimeTypeEnum.Monthuntil:
                        // This uses the first of the current month, the same bound as ThisMonth.
                        // Yeatuntil is the one that starts at 1 January.
                        conditions.Add("Convert(varchar,b.ReportDate,120) >=''" + nowDate.AddDays(1 - Convert.ToInt32(nowDate.Day)).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    //今年
                    case StatisticsTimeTypeEnum.Yeatuntil:
                        conditions.Add("Convert(varchar,b.ReportDate,120) >=''" + new DateTime(nowDate.Year, 1, 1).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;

                    default:
                        break;
                }
            }

            // Report rows are always restricted to the requested profiles, with the same
            // comma-list handling as the group filter.
            conditions.Add("b.ProfileId " + (req.ProfileId.Contains(",") ? "in (''" + ToSqlText(req.ProfileId).Replace(",", "'',''") + "'')" : " = ''" + ToSqlText(req.ProfileId) + "''"));

            // Keeps only ad groups holding a product whose sku contains the text, applied both to
            // the listed groups and to the summary totals.
            if (req.SKU.IsNotNull() && req.ProfileId.IsNotNull())
            {
                sqlini.Append("set @SqlCondition = @SqlCondition + ' and c.adGroupId in ( select adGroupId from Amazon_AdProduct where ProfileId " + (req.ProfileId.Contains(",") ? "in (''" + ToSqlText(req.ProfileId).Replace(",", "'',''") + "'')" : "=''" + ToSqlText(req.ProfileId) + "''") + " and sku like ''%" + ToSqlText(req.SKU) + "%'')'\n");
                conditions.Add(" g.adGroupId in (select adGroupId from Amazon_AdProduct where ProfileId " + (req.ProfileId.Contains(",") ? "in (''" + ToSqlText(req.ProfileId).Replace(",", "'',''") + "'')" : "=''" + ToSqlText(req.ProfileId) + "''") + " and sku like ''%" + ToSqlText(req.SKU) + "%'')");
            }

            // Because the profile filter is always present, the where clause is always written.
            if (conditions.Count > 0)
            {
                strSummary2.Append(" where " + String.Join(" and ", conditions.ToArray()) + " \n");
            }

            // Closes the derived table and groups it to one row per profile, campaign and ad
            // group, the key the main query joins on.
            strSummary2.Append(")as g group by g.ProfileId,g.campaignId, g.adGroupId  \n");
            strSummary2.Append(" \n");
            // Each rate is rounded to two places and set to 0.00 when its denominator is zero or
            // null. For example, Cost 25, Clicks 50, Orders 5, Impressions 1000 and Sales 100 give
            // CPC 0.50, CvRate 10.00, CTR 5.00 and ACoS 25.00, the last three being percentages.
            strSummary2.Append("update #Summary set CPC=cast(case ISNULL(s.Clicks,0) when 0 then 0.00 else s.Cost/cast(S.Clicks  as decimal(18,4))  end as decimal(18,2)),\n");
            strSummary2.Append("CvRate=cast(case ISNULL(s.Clicks,0) when 0 then 0.00 else s.Orders/cast(S.Clicks  as decimal(18,4)) end*100 as decimal(18,2)), \n");
            strSummary2.Append("CTR=cast(case ISNULL(s.Impressions,0) when 0 then 0.00 else s.Clicks/cast(S.Impressions  as decimal(18,4))  end*100 as decimal(18,2)),   \n");
            strSummary2.Append("ACoS=cast(case ISNULL(s.Sales,0) when 0 then 0.00 else s.Cost/cast(S.Sales  as decimal(18,4)) end*100 as decimal(18,2)),     \n");
            strSummary2.Append("ACoAS=cast(case ISNULL(s.Ordered_Product_Sales,0) when 0 then 0.00 else s.Cost/cast(S.Ordered_Product_Sales  as decimal(18,4)) end*100 as decimal(18,2)) \n");
            strSummary2.Append("from #Summary s  \n");


            strSummary2.Append("\n");
            strSummary2.Append("if exists(select * from tempdb..sysobjects where id=object_id(''tempdb..#AdProductCount'')) drop table  #AdProductCount \n");
            // Counts product ads per ad group; only the campaign filter applies here, and the left
            // join on profile, campaign and group picks out the matching counts.
            strSummary2.Append("select ProfileId, campaignId ,adGroupId, COUNT(*) as AdProductCount into #AdProductCount from Amazon_AdProduct \n");
            if (reqKeyWordConditions.Count > 0)
            {
                strSummary2.Append("where " + String.Join(" and ", reqKeyWordConditions.ToArray()));
            }

            strSummary2.Append("group by ProfileId, campaignId ,adGroupId ");

            strSummary2.Append("\n");
            strSummary2.Append("if exists(select * from tempdb..sysobjects where id=object_id(''tempdb..#AdKeywordsCount'')) drop table  #AdKeywordsCount \n");
            // Counts keywords per ad group in the same way.
            strSummary2.Append("select ProfileId, campaignId ,adGroupId, COUNT(*) as AdKeywordsCount into #AdKeywordsCount from Amazon_AdKeywords \n");
            if (CountKeyWordConditions.Count > 0)
            {
                strSummary2.Append("where " + String.Join(" and ", CountKeyWordConditions.ToArray()));
            }

            strSummary2.Append("group by ProfileId, campaignId ,adGroupId ");





            // @ExecSql starts with the summary statements followed by the page query. For a
            // nonzero PageNum the top clause leaves the literal, concatenates str(PageSize) and
            // resumes it; PageNum 0 omits top and returns all matching rows.
            sqlini.Append("set @ExecSql = '" + strSummary2.ToString() + string.Format(strConn, (req.PageNum == 0 ? "" : "top ' + str(" + req.PageSize.ToString() + ") + '"), strSelect) + "'\n");
            // The first page needs no skipping and takes the filter and ordering as they are.
            if (req.PageNum <= 1)
            {
                sqlini.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + (orderByStr) + "'\n");
            }
            else
            {
                // Later pages exclude the IDs that precede them under the same filter and order,
                // then take the next PageSize rows: PageNum 3 with PageSize 20 skips the top 40
                // IDs and returns the next 20.
                sqlini.Append("set @ExecSql = @ExecSql + ' and  c.ID not in (" + string.Format(strConn, ("top ' + str((" + req.PageNum.ToString() + " - 1) * " + req.PageSize.ToString() + ") + '"), "c.ID") + "' + @SqlCondition + '" + (orderByStr) + ")' + @SqlCondition + '" + (orderByStr) + "'\n");
            }
            //获取数量
            sqlini.Append(" set @ExecSql = @ExecSql + ' " + (string.Format(strConn, "", "count(1)")) + "' + @SqlCondition \n");
            //日期
            sqlini.Append(" set @ExecSql = @ExecSql + ' select MAX(ProductReportUpdateTime) CampReportUpdateTime from Amazon_AdAccount where 1=1 " + ownerID + "' ");

            // Everything runs in one exec because temp tables created inside exec are dropped when
            // it returns, so the summary, counts, page and total must share that batch.
            sqlini.Append("exec(@ExecSql)\n");
            try
            {
                var ds = dataBll.GetDataSetAll(sqlini.ToString());
                // The unnamed count column is read as "column1", and the first table's rows are
                // mapped to QueryGroupResponse.
                queryStruct.Total = int.Parse(ds.Tables[1].Rows[0]["column1"].ToString());
                queryStruct.List = ds.Tables[0].ToDataList<QueryGroupResponse>();
                return queryStruct;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// 操作广告组
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public AdvertBaseBussinessResponse OperateGroup(OperateGroupReq req)
        {
            // Starts as success, so an Add request, which does nothing, returns success.
            AdvertBaseBussinessResponse item = new AdvertBaseBussinessResponse();
            var da = new BaseBLL<Amazon_AdCampaign>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            var adGroupBll = new BaseBLL<Amazon_AdGroup>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);

            item.IsSuccess = true;
            CreateAdGroups request = new CreateAdGroups();
            List<CreateAdGroups> requsetList = new List<CreateAdGroups>();

            // Resolves the API account and service URL before the type is checked, so this runs
            // for every request.
            var acconut = GetAccountAndServiceUrlByProfileId(req.ProfileId);
            switch (req.OperateType)
            {
                case OperateTypeEnum.Add://不做

                    break;
                case OperateTypeEnum.Update:
                    {
                        // CampaignId must be a numeric string; long.Parse throws otherwise.
                        request.campaignId = long.Parse(req.CampaignId);

                        if (req.adGroupInfo.adGroupId.IsNotNull())
                            request.adGroupId = (long.Parse(req.adGroupInfo.adGroupId));

                        if (req.adGroupInfo.defaultBid.IsNotNull())
                            request.defaultBid = (decimal.Parse(req.adGroupInfo.defaultBid));

                        // Only supplied fields are set; the rest stay null and the serializer
                        // below drops them, so the API receives just the changed fields.
                        if (req.adGroupInfo.State != StatusEnum.None)
                            request.state = req.adGroupInfo.State.ToString();
                        if (req.adGroupInfo.defaultBid.IsNotNull())
                            request.defaultBid = decimal.Parse(req.adGroupInfo.defaultBid);
                        if (req.adGroupInfo.GroupName.IsNotNull())
                            request.name = (req.adGroupInfo.GroupName);
                        requsetList.Add(request);

                        // The local campaign supplies CampaignType, and the stored ad group
                        // supplies the old values recorded with each change.
                        var modle = da.GetObject(u => u.CampaignId == long.Parse(req.CampaignId));
                        var adGroupOld = adGroupBll.GetObject(u => u.adGroupId == long.Parse(req.adGroupInfo.adGroupId));
                        // The API takes a list, here holding a single ad group.
                        var param = JsonConvert.SerializeObject(requsetList, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                        // The campaign type is matched case-insensitively. Anything other than
                        // sponsoredProducts or sponsoredDisplay is sent as sb.
                        APIResponseBase result = AdvertAPIBussiness.UpdatePartAdvert<APIResponseBase>(acconut, param, AdvertApiTypeEnum.adGroups, modle.CampaignType.ToLower() == "sponsoredProducts".ToLower() ? CampaignTypeEnum.sp : modle.CampaignType.ToLower() == "sponsoredDisplay".ToLower() ? CampaignTypeEnum.sd : CampaignTypeEnum.sb);

                        // The code is compared case-insensitively; local rows are written only
                        // after the API accepts the change.
                        if (result.code.ToUpper() == "SUCCESS")
                        {
                            // Each changed field is recorded separately with its new value, the
                            // old value from adGroupOld, the user and req.platformType.
                            if (req.adGroupInfo.defaultBid.IsNotNull())
                                UpdateAmazon_AdGroup("defaultBid", decimal.Parse(req.adGroupInfo.defaultBid), req.ProfileId, req.CampaignId, req.adGroupInfo.adGroupId, tokenResponse.UserID, adGroupOld.defaultBid.ToString(), req.platformType);
                            if (req.adGroupInfo.GroupName.IsNotNull())
                                UpdateAmazon_AdGroup("name", req.adGroupInfo.GroupName, req.ProfileId, req.CampaignId, req.adGroupInfo.adGroupId, tokenResponse.UserID, adGroupOld.name.NullToString(), req.platformType);

                            if (req.adGroupInfo.State != StatusEnum.None)
                                UpdateAmazon_AdGroup("state", req.adGroupInfo.State.ToString(), req.ProfileId, req.CampaignId, req.adGroupInfo.adGroupId, tokenResponse.UserID, adGroupOld.state, req.platformType);
                            item.IsSuccess = true;
                        }
                        else
                        {

                            item.IsSuccess = false;
                            // The message carries result.description, passed through NullToString
                            // with result.details as its argument.
                            item.MessageData = "亚马逊广告组失败:" + result.description.NullToString(result.details.NullToString());
                        }
                    }
                    break;


                default:
                    // Any type other than Add or Update is rejected without calling the API.
                    item.IsSuccess = false;
                    item.MessageData = "操作广告组类型参数不符合";
                    break;
            }
            return item;
        }

        /// <summary>
        /// 转义嵌套动态SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToSqlText(string value)
        {
            // Null passes through as null, which string concatenation renders as empty.
            if (value == null)
            {
                return null;
            }
            // Each quote becomes four because the value sits inside a literal of the dynamic SQL,
            // which itself sits inside the literal assigned to @ExecSql: "it's" becomes it''''s in
            // sqlini, it''s in @ExecSql and a single quote in the executed string.
            return value.Replace("'", "''''");
        }

    }
}
