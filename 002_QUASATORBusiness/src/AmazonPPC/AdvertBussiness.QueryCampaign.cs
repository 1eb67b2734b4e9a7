/*
 * Builds and runs one T-SQL batch that lists advertising campaigns with report totals for one page
 * of results. QueryCampaign first turns the request's filters into text added to a SQL variable
 * (@SqlCondition). It then builds a temp table #Summary that sums report rows per profile and
 * campaign and derives the rate columns. Finally it joins campaigns, portfolios and #Summary,
 * pages the rows, counts the matches and runs the whole text through exec. SqlText and
 * IsSqlIdentifier shape the request values that are pasted into this text, so any new filter
 * should pass through them the same way.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.AmazonPPC;
using QUASATOR.Model.AmazonPPC.Request;
using QUASATOR.Model.AmazonPPC.Response;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Enum.AmazonPPC;
using QUASATOR.Model.Response;
using QUASATOR.Model.Response.AmazonPPC;
using SqlSugar;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Text.RegularExpressions;

namespace QUASATOR.Business.AmazonPPC
{
    public partial class AdvertBussiness : BaseBussiness
    {
        /// <summary>
        /// 查询广告活动
        /// </summary>
        /// <param name="req">The req.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public DataListResponse<QueryCampaignResponse> QueryCampaign(QueryCampaignReq req)
        {
            // The connection string is read from the shared tokenResponse state and decrypted
            // before use; every query in this method runs through this one BaseBLL instance.
            BaseBLL<DataListResponse<QueryCampaignResponse>> db = new BaseBLL<DataListResponse<QueryCampaignResponse>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<QueryCampaignResponse> response = new DataListResponse<QueryCampaignResponse>();
            string profileWhere = "";

            // Template reused three times: {0} is an optional TOP clause and {1} the column list,
            // giving the page query, the ID list that paging skips, and the count query. The left
            // join to #Summary keeps campaigns that have no report rows; their metric columns come
            // back null.
            string sql = "select {0} {1} from Amazon_AdCampaign c  left join Amazon_AdPortfolio p on c.portfolioId=p.portfolioId  left join #Summary s on s.ProfileId =c.ProfileId and s.campaignId =c.campaignId   where 1=1";
            string sqlData = @" c.RecordID ,c.SellerID ,c.campaignId ,c.ProfileId,c.name,c.campaignType,c.targetingType,c.state,c.startDate,c.endDate,c.dailyBudget,c.servingStatus,c.portfolioId,p.name PortfolioName,c.strategy,s.* 
";
            string order = "";

            StringBuilder strSql = new StringBuilder();
            // The batch declares and fills two variables: @SqlCondition gathers the filter text,
            // and @ExecSql is the final statement that exec runs at the end.
            strSql.Append("set nocount on\n");
            strSql.Append("declare @ExecSql varchar(max)\n");
            strSql.Append("declare @SqlCondition varchar(max)\n");
            strSql.Append("set @ExecSql = ''  --初始化\n");
            strSql.Append("set @SqlCondition = ''  --初始化\n");

            // The sort is added only when the field and direction pass the identifier check. A
            // null SortType passes that check, which gives "order by Field" with the server's
            // default direction.
            if (StringHelper.IsNotNull(req.SortField) && IsSqlIdentifier(req.SortField) && IsSqlIdentifier(req.SortType))
            {
                order = " order by " + req.SortField + " " + req.SortType + " ";
            }
            if (StringHelper.IsNotNull(req.ProfileId))
            {
                // Several ProfileIds separated by commas become an IN list. For "1,2" the batch
                // text holds in (''1'',''2''), which becomes in ('1','2') once the variable is
                // assigned.
                strSql.Append("set @SqlCondition = @SqlCondition + ' and c.ProfileId " + (req.ProfileId.Contains(",") ? "in (''" + SqlText(req.ProfileId).Replace(",", "'',''") + "'')" : "=''" + SqlText(req.ProfileId) + "''") + " '\n");
                // The same profile filter without the c. alias, kept for the closing query on
                // Amazon_AdAccount.
                profileWhere = " and ProfileId  " + (req.ProfileId.Contains(",") ? "in (''" + SqlText(req.ProfileId).Replace(",", "'',''") + "'')" : "=''" + SqlText(req.ProfileId) + "''") + " ";
            }
            if (req.Compare != CompareEnum.None && req.CompareField != CompareFieldEnum.None && StringHelper.IsNotNull(req.CompareValue))
            {
                // The CompareField enum name is used as a #Summary column, and the CompareEnum
                // description supplies the operator. Isnull(...,0) lets campaigns without report
                // rows compare as 0.
                strSql.Append(string.Format("set @SqlCondition = @SqlCondition + ' and  Isnull(s.{0},0) {1} ''{2}'''\n", req.CompareField, LogHelper.GetDescription<CompareEnum>(req.Compare), SqlText(StringHelper.NullToString(req.CompareValue))));
            }
            if (StringHelper.IsNotNull(req.CampaginName))
            {
                // Names may be separated by "|", a full-width comma or a comma. For "abc|def" the
                // condition is (c.name like '%abc%' or c.name like '%def%').
                string[] arr = StringHelper.NullToStringTrim(req.CampaginName).Replace("|", ",").Replace("，", ",").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                List<string> c = new List<string>();
                if (arr != null && arr.Length > 0)
                {
                    foreach (string a in arr)
                    {
                        c.Add(" c.name like ''%" + SqlText(a.Trim()) + "%''");
                    }
                    strSql.Append("set @SqlCondition = @SqlCondition + ' and (" + string.Join(" or ", c.ToArray()) + ")'\n");
                }
            }
            if (StringHelper.IsNotNull(req.ASIN))
            {
                // Keeps only campaigns that have a product ad whose SKU maps, through the account
                // and listing tables, to the given ASIN. The SKU match uses a case-sensitive
                // collation, and the subquery repeats the profile filter.
                strSql.Append("set @SqlCondition = @SqlCondition + ' and c.campaignId in (select campaignId from Amazon_AdProduct p  inner join Amazon_AdAccount ada on ada.ProfileId =p.ProfileId  \r\n" +
                    "                inner join Amazon_Account ac on ac.MerchantId =ada.MerchantId and ac.MarketplaceId =ada.MarketplaceId  \r\n" +
                    "                left join Amazon_Listing l on l.SellerID =ac.SellerID  and l.SellerSKU  COLLATE Chinese_PRC_CS_AS  =p.sku \r\n" +
                    "                 where l.asin1= ''" + SqlText(StringHelper.NullToStringTrim(req.ASIN)) + "''" + (StringHelper.IsNotNull(req.ProfileId) ? " and p.ProfileId " + (req.ProfileId.Contains(",") ? "in (''" + SqlText(req.ProfileId).Replace(",", "'',''") + "'')" : "=''" + SqlText(req.ProfileId) + "''") : "") + " '\n");
            }
            // Campaign start and end dates are filtered with inclusive bounds taken from the
            // request text.
            if (StringHelper.IsNotNull(req.StartDateFrom))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and c.startDate  >= ''" + SqlText(req.StartDateFrom) + "'''\n");
            }
            if (StringHelper.IsNotNull(req.StartDateTo))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and c.startDate  <= ''" + SqlText(req.StartDateTo) + "'''\n");
            }
            if (StringHelper.IsNotNull(req.EndDateFrom))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and c.endDate  >= ''" + SqlText(req.EndDateFrom) + "'''\n");
            }
            if (StringHelper.IsNotNull(req.EndDateTo))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and c.endDate  <= ''" + SqlText(req.EndDateTo) + "'''\n");
            }
            // The enum member name is written out as the stored state value.
            if (req.Status != StatusEnum.None)
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and c.state  = ''" + req.Status.ToString() + "'''\n");
            }
            if (req.TargetingType != TargetingTypeEnum.None)
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and c.targetingType  = ''" + req.TargetingType.ToString() + "'''\n");
            }
            if (StringHelper.IsNotNull(req.PortfolioName))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and p.name like  ''%" + SqlText(req.PortfolioName) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.PortfolioId))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and p.portfolioId=''" + SqlText(req.PortfolioId) + "'''\n");
            }
            if (StringHelper.IsNotNull(req.CampaignId))
            {
                strSql.Append("set @SqlCondition = @SqlCondition + ' and c.campaignId=''" + SqlText(req.CampaignId) + "'''\n");
            }
            if (req.CampaignType != CampaignTypeEnum.None)
            {
                // Unlike Status and TargetingType, the campaign type is matched on the enum's
                // description, not on its member name.
                strSql.Append("set @SqlCondition = @SqlCondition + ' and c.CampaignType=''" + LogHelper.GetDescription<CampaignTypeEnum>(req.CampaignType) + "'''\n");
            }
            // These conditions apply to the report rows (alias b) in both branches of the #Summary
            // union, not to the outer campaign query.
            List<string> tempCondition = new List<string>();

            //时间
            if (req.StatisticsTimeType != StatisticsTimeTypeEnum.None)
            {
                // The report windows follow the marketplace's local clock. With no ProfileId, or
                // no account found, an empty marketplace id is passed.
                string marketPlaceId = string.Empty;
                Amazon_AdAccount account = null;
                if (StringHelper.IsNotNull(req.ProfileId))
                {
                    account = GetModelByProfileId(req.ProfileId);
                    if (account != null)
                    {
                        marketPlaceId = account.MarketplaceId;
                    }
                }
                var dateTime = Convert.ToDateTime(GetSiteDateTimeByMarketPlaceId(marketPlaceId, DateTime.Now));
                var NowWeekFirstDay = GetWeekFirstDayMon(dateTime);
                // Each window counts today as its first day. Last7Days goes back 6 days, so if the
                // site day is the 10th, rows from the 4th on match. All comparisons format
                // ReportDate with style 120 (yyyy-mm-dd hh:mi:ss), whose text order matches date
                // order.
                switch (req.StatisticsTimeType)
                {
                    case StatisticsTimeTypeEnum.None:
                        break;
                    case StatisticsTimeTypeEnum.ToDay:
                        tempCondition.Add("Convert(varchar,b.ReportDate,120) =''" + dateTime.Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.YesterDay:
                        tempCondition.Add("Convert(varchar,b.ReportDate,120) =''" + dateTime.AddDays(-1).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Last3Days:
                        tempCondition.Add("Convert(varchar,b.ReportDate,120) >=''" + dateTime.AddDays(-2).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Last7Days:
                        tempCondition.Add("Convert(varchar,b.ReportDate,120) >=''" + dateTime.AddDays(-6).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Last14Days:
                        tempCondition.Add("Convert(varchar,b.ReportDate,120) >=''" + dateTime.AddDays(-13).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Last30Days:
                        tempCondition.Add("Convert(varchar,b.ReportDate,120) >=''" + dateTime.AddDays(-29).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.LastWeek:
                        // Last week runs from the week start minus 7 days to the week start minus
                        // 1 day, the seven days before the current week.
                        tempCondition.Add("Convert(varchar,b.ReportDate,120) >=''" + NowWeekFirstDay.AddDays(-7).Date.ToString("yyyy-MM-dd") +
                            " 00:00:00'' and Convert(varchar,b.ReportDate,120) <= ''" + NowWeekFirstDay.AddDays(-1).Date.ToString("yyyy-MM-dd") +
                            " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.ThisMonth:
                        // AddDays(1 - Day) moves to the first of the month. On the 15th this is 15
                        // + (1 - 15) = the 1st.
                        tempCondition.Add("Convert(varchar,b.ReportDate,120) >=''" + dateTime.AddDays(1 - dateTime.Day).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.LastMonth:
                        // Last month runs from the first of this month moved back one month, to
                        // the day before the first of this month.
                        tempCondition.Add("Convert(varchar,b.ReportDate,120) >=''" + dateTime.AddDays(1 - Convert.ToInt32(dateTime.Day)).AddMonths(-1).Date.ToString("yyyy-MM-dd") +
                            " 00:00:00'' and Convert(varchar,b.ReportDate,120) <=''" + dateTime.AddDays(1 - Convert.ToInt32(dateTime.Day) - 1).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Weekuntil:
                        tempCondition.Add("Convert(varchar,b.ReportDate,120) >=''" + NowWeekFirstDay.Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Monthuntil:
                        tempCondition.Add("Convert(varchar,b.ReportDate,120) >=''" + dateTime.AddDays(1 - Convert.ToInt32(dateTime.Day)).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Yeatuntil:
                        tempCondition.Add("Convert(varchar,b.ReportDate,120) >=''" + new DateTime(dateTime.Year, 1, 1).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Custom:
                        // For a custom range, each bound is optional and is compared at midnight
                        // of the given day.
                        if (StringHelper.IsNotNull(req.StartStatisticsTime))
                        {
                            tempCondition.Add("Convert(varchar,b.ReportDate,120) >=''" + SqlText(req.StartStatisticsTime) + " 00:00:00'' ");
                        }
                        if (StringHelper.IsNotNull(req.EndStatisticsTime))
                        {
                            tempCondition.Add("Convert(varchar,b.ReportDate,120)  <=''" + SqlText(req.EndStatisticsTime) + " 00:00:00'' ");
                        }
                        break;
                }
            }
            if (StringHelper.IsNotNull(req.ProfileId))
            {
                // With a ProfileId, report rows are limited to those profiles as well.
                tempCondition.Add(" b.ProfileId " + (req.ProfileId.Contains(",") ? "in (''" + SqlText(req.ProfileId).Replace(",", "'',''") + "'')" : "=''" + SqlText(req.ProfileId) + "''") + " ");
            }

            StringBuilder strtempsql = new StringBuilder();
            // Drops any #Summary left earlier in the same session so that select into can create
            // it again.
            strtempsql.Append("if exists(select * from tempdb..sysobjects where id=object_id(''tempdb..#Summary'')) drop table  #Summary \n");
            strtempsql.Append("select T.* into #Summary  from ");
            strtempsql.Append(" (");
            // The outer query sums the per-row values below for each profile and campaign. The
            // rate columns start at 0 and are filled by the update at the end.
            strtempsql.Append("select ProfileId,campaignId,SUM(Impressions) Impressions,SUM(clicks) Clicks,SUM(cost) Cost \n");
            strtempsql.Append(",SUM(Orders) Orders,SUM(Sales) Sales,MAX(ReportDate) ReportDate \n");
            strtempsql.Append(",cast(0.00 as decimal(18,2)) CPC,cast(0.00 as decimal(18,2)) CvRate,cast(0.00 as decimal(18,2)) CTR,cast(0.00 as decimal(18,2)) ACoS \n");
            if (req.IsACoAS)
            {
                strtempsql.Append(",SUM(Ordered_Product_Sales) Ordered_Product_Sales,cast(0.00 as decimal(18,2)) ACoAS \n");
            }
            else
            {
                strtempsql.Append(",0 as  Ordered_Product_Sales,cast(0.00 as decimal(18,2)) ACoAS ");
            }
            strtempsql.Append("from (select g.ProfileId, g.campaignId, b.Impressions Impressions, b.clicks Clicks, b.cost Cost,\n");
            // Campaigns whose costType is vcpm count view-attributed 14-day conversions and sales.
            // All others use the 7-day figure and fall back to the 14-day one when it is null.
            strtempsql.Append("case when c.costType = ''vcpm'' then isnull(b.viewAttributedConversions14d, 0) else isnull(b.attributedConversions7d, b.attributedConversions14d) end as Orders,\n");
            strtempsql.Append("case when c.costType = ''vcpm'' then isnull(b.viewAttributedSales14d,0)else isnull(b.attributedSales7d, b.attributedSales14d) end as Sales,\n");
            strtempsql.Append("b.ReportDate ReportDate, cast(0.00 as decimal(18, 2)) CPC,cast(0.00 as decimal(18, 2)) CvRate,cast(0.00 as decimal(18, 2)) CTR,cast(0.00 as decimal(18, 2)) ACoS\n");
            if (req.IsACoAS)
            {
                strtempsql.Append(",isnull(abr.Ordered_Product_Sales,0) Ordered_Product_Sales,cast(0.00 as decimal(18,2)) ACoAS \n");
            }
            else
            {
                strtempsql.Append(",0 as  Ordered_Product_Sales,cast(0.00 as decimal(18,2)) ACoAS \n");
            }
            strtempsql.Append(" from Amazon_AdReport b \n");
            if (StringHelper.IsNotNull(req.ProfileId))
            {
                // Product-ad report rows are linked to their campaign through Amazon_AdProduct
                // (adId = KeyID).
                strtempsql.Append("inner join Amazon_AdProduct g on g.adId =b.KeyID and b.KeyType =''productAds'' and  g.ProfileId =b.ProfileId \n");
                strtempsql.Append("inner join Amazon_AdCampaign c on c.campaignId =g.campaignId  and  g.ProfileId =g.ProfileId \n");
            }
            else
            {
                strtempsql.Append("inner join Amazon_AdProduct g on g.adId =b.KeyID and b.KeyType =''productAds'' \n");
                strtempsql.Append("inner join Amazon_AdCampaign c on c.campaignId =g.campaignId and g.ProfileId=c.ProfileId \n");
            }
            if (req.IsACoAS)
            {
                // Only with IsACoAS is the business report joined, matched on seller, ASIN and
                // report day, so that Ordered_Product_Sales can be summed.
                strtempsql.Append(" inner join Amazon_AdAccount ada on b.ProfileId=ada.ProfileId  \n");
                strtempsql.Append(" inner join Amazon_Account ac on ada.MarketplaceId = ac.MarketplaceId and ada.MerchantId = ac.MerchantId \n");
                strtempsql.Append(" left join  Amazon_BusinessReport abr on abr.SellerID = ac.SellerID and abr.ASIN = g.ASIN and abr.ReportDate=b.ReportDate ");
            }
            if (tempCondition.Count > 0)
            {
                strtempsql.Append(" where " + string.Join(" and ", tempCondition.ToArray()));
            }
            // The first branch covers product-ad rows. The second adds sb rows that are reported
            // at campaign level (KeyType campaigns), summed directly with the 7-day/14-day
            // fallback and no vcpm rule.
            strtempsql.Append(" )as g group by g.ProfileId,g.campaignId ");
            strtempsql.Append(" union all ");
            strtempsql.Append(" select g.ProfileId,g.campaignId ,SUM(b.Impressions) Impressions,SUM(b.clicks) Clicks,SUM(b.cost) Cost ");
            strtempsql.Append("   ,SUM(isnull(b.attributedConversions7d,b.attributedConversions14d)) Orders,SUM(isnull(b.attributedSales7d,b.attributedSales14d)) Sales,MAX(b.ReportDate) ReportDate");
            strtempsql.Append("  ,cast(0.00 as decimal(18,2)) CPC,cast(0.00 as decimal(18,2)) CvRate,cast(0.00 as decimal(18,2)) CTR,cast(0.00 as decimal(18,2)) ACoS");
            strtempsql.Append(",cast(0.00 as decimal(18,2)) Ordered_Product_Sales,cast(0.00 as decimal(18,2)) ACoAS");
            strtempsql.Append("   from Amazon_AdReport b");
            if (StringHelper.IsNotNull(req.ProfileId))
            {
                strtempsql.Append("   inner join Amazon_AdCampaign g on g.campaignId =b.KeyID and b.KeyType =''campaigns'' and b.adtype=''sb'' and  g.ProfileId " + (req.ProfileId.Contains(",") ? " in (''" + SqlText(req.ProfileId).Replace(",", "'',''") + "'')" : "=''" + SqlText(req.ProfileId) + "''") + "  ");
            }
            else
            {
                strtempsql.Append("   inner join Amazon_AdCampaign g on g.campaignId =b.KeyID and b.KeyType =''campaigns'' and b.adtype=''sb''");
            }
            if (tempCondition.Count > 0)
            {
                strtempsql.Append(" where " + string.Join(" and ", tempCondition.ToArray()));
            }
            strtempsql.Append("  group by g.ProfileId,g.campaignId ");
            strtempsql.Append(" ) T");
            strtempsql.Append(" \n");
            // Fills the rates from the sums and returns 0 when the divisor is 0. For Cost 12.50
            // and Clicks 10, CPC = 1.25; with 2 Orders, CvRate = 2/10*100 = 20.00. CTR, ACoS and
            // ACoAS are percentages in the same way.
            strtempsql.Append("update #Summary set CPC=cast(case ISNULL(s.Clicks,0) when 0 then 0.00 else s.Cost/cast(S.Clicks  as decimal(18,4))  end as decimal(18,2)),\n");
            strtempsql.Append("CvRate=cast(case ISNULL(s.Clicks,0) when 0 then 0.00 else s.Orders/cast(S.Clicks  as decimal(18,4)) end*100 as decimal(18,2)), \n");
            strtempsql.Append("CTR=cast(case ISNULL(s.Impressions,0) when 0 then 0.00 else s.Clicks/cast(S.Impressions  as decimal(18,4))  end*100 as decimal(18,2)),   \n");
            strtempsql.Append("ACoS=cast(case ISNULL(s.Sales,0) when 0 then 0.00 else s.Cost/cast(S.Sales  as decimal(18,4)) end*100 as decimal(18,2)),     \n");
            strtempsql.Append("ACoAS=cast(case ISNULL(s.Ordered_Product_Sales,0) when 0 then 0.00 else s.Cost/cast(S.Ordered_Product_Sales  as decimal(18,4)) end*100 as decimal(18,2)) \n");
            strtempsql.Append("from #Summary s  \n");
            // The #Summary script and the page query become the start of @ExecSql. The doubled
            // quotes in strtempsql make it valid inside this string literal. PageNum 0 leaves out
            // TOP, so every matching row is returned.
            strSql.Append("set @ExecSql = '" + strtempsql.ToString() + String.Format(sql, (req.PageNum != 0 ? "top ' + str(" + req.PageSize + ") + '" : ""), sqlData) + "'\n");
            if (req.PageNum <= 1)
            {
                // On the first page the TOP PageSize rows are taken after filtering and sorting.
                strSql.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + order + "'\n");
            }
            else
            {
                // Later pages skip the IDs of the earlier pages with the same filter and order.
                // For PageNum 3 and PageSize 20, the first 40 IDs are excluded and the next 20 are
                // returned.
                strSql.Append("set @ExecSql = @ExecSql + ' and  c.ID not in (" + String.Format(sql, "top ' + str((" + req.PageNum + " - 1) * " + req.PageSize + ") + '", "c.ID") + "' + @SqlCondition + '" + order + ")' + @SqlCondition + '" + order + "'\n");
            }
            // The count query reuses the same joins and filter but has no TOP or order, so Total
            // covers every matching campaign.
            strSql.Append(" set @ExecSql = @ExecSql + ' " + String.Format(sql, "", "count(1)") + "' + @SqlCondition \n");
            // The last result set is the newest product report update time for the selected
            // profiles.
            strSql.Append(" set @ExecSql = @ExecSql + ' select MAX(ProductReportUpdateTime) CampReportUpdateTime from Amazon_AdAccount where 1=1 " + profileWhere + "' ");
            // Up to here the batch only assigns variables; the filters, paging and queries run
            // only when exec is called.
            strSql.Append("exec(@ExecSql)\n");
            try
            {
                // Result set 0 is the page of campaigns and result set 1 the count. The count
                // column has no name, so it is read by the name "column1".
                DataSet aa = db.GetDataSetAll(strSql.ToString());
                response.Total = (int)aa.Tables[1].Rows[0]["column1"];
                response.List = aa.Tables[0].ToDataList<QueryCampaignResponse>();
                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 转义写入动态SQL字符串中的值
        /// </summary>
        private static string SqlText(object value)
        {
            // The value is written into a literal that is itself inside another literal, so one
            // quote becomes four. The batch text holds '''', @ExecSql then holds '', and the
            // executed query sees a single '. A null value becomes an empty string.
            return value == null ? "" : value.ToString().Replace("'", "''''");
        }

        /// <summary>
        /// 校验排序字段只包含标识符字符
        /// </summary>
        private static bool IsSqlIdentifier(object value)
        {
            // Allows only letters, digits, underscore and dots, such as "s.Cost". Null and the
            // empty string also pass.
            return value == null || Regex.IsMatch(value.ToString(), @"^[\w\.]*$");
        }
    }
}
