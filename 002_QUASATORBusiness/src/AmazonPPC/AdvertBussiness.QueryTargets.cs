/*
 * Builds and runs one dynamic T-SQL batch that lists keyword and targeting rows for one or more
 * advertising profiles, each with report totals and derived ratios, plus a total count for paging.
 * Filters go two ways: conditions on the listing are appended to the SQL variable @SqlCondition,
 * while conditions on report rows are collected in wh and become the WHERE of the #Summary
 * aggregation. The summary SQL, the paged select and a count select are concatenated into @ExecSql
 * and run by exec, so every literal inside them carries doubled quotes. The first result table
 * gives the list and the second the total.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using QUASATOR.Common;
using QUASATOR.Model.AmazonPPC;
using QUASATOR.Model.AmazonPPC.Request;
using QUASATOR.Model.AmazonPPC.Response;
using QUASATOR.Model.Enum.AmazonPPC;
using QUASATOR.Model.Response;


namespace QUASATOR.Business.AmazonPPC
{
    public partial class AdvertBussiness : BaseBussiness
    {
      
        public DataListResponse<QueryTargetsResponse> QueryTargets(QueryTargetsReq req)
        {


            if (StringHelper.IsNull(req.ProfileId))
                return new DataListResponse<QueryTargetsResponse> { };
            var dal = new BaseBLL<DataListResponse<QueryTargetsResponse>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            DataListResponse<QueryTargetsResponse> result = new DataListResponse<QueryTargetsResponse>();
            // Predicates here apply to the report subquery, where g is Amazon_AdKeywords, and are
            // joined with " and " into the WHERE of #Summary; they do not filter the listing
            // itself.
            List<string> wh = new List<string>();
            string profileId = EscapeNestedSqlValue(req.ProfileId);
            // {0} takes a top clause or nothing and {1} the select list. The text ends in where
            // 1=1 so the @SqlCondition fragments, each starting with " and", can follow directly.
            string sqlpagetemp = "if exists(select * from tempdb..sysobjects where id=object_id(''tempdb..#TempAdKeywords'')) drop table  #TempAdKeywords " +

                                  @" select {0} {1}  from Amazon_AdKeywords c 
                                left join Amazon_AdCampaign cp on cp.campaignId =c.campaignId and cp.ProfileId =c.ProfileId
   left join Amazon_AdGroup g on g.campaignId =c.campaignId and g.ProfileId =c.ProfileId and g.adGroupId=c.adGroupId
                                left join #Summary s on s.KeyID =c.keywordId
                                where 1=1   ";
            // Same joins without the temp-table drop; used only as the subquery that collects
            // RecordIDs of earlier pages.
            string sqlpage = @"select {0} {1}  from Amazon_AdKeywords c left join Amazon_AdCampaign cp 
on cp.campaignId =c.campaignId and cp.ProfileId =c.ProfileId
 left join Amazon_AdGroup g on g.campaignId =c.campaignId and g.ProfileId =c.ProfileId and g.adGroupId=c.adGroupId
left join #Summary s on s.KeyID =c.keywordId where 1=1  ";
            // s.* brings every #Summary column, totals and ratios, onto each keyword row; a null
            // keyword bid falls back to the ad group defaultBid.
            string sqlfieldtemp = @" c.RecordID ,c.campaignId ,c.adGroupId,c.ProfileId,c.keywordId,c.keywordText,c.matchType,isnull(c.bid,g.defaultBid)bid,c.state,s.*,cp.name as CampaginName,cp.targetingType,cp.campaignType,g.name as GroupName,c.InputDate,c.KeyType,c.ExpressionType,c.adtype 
";
            string order = "";
            StringBuilder sb = new StringBuilder();

            // Both variables start as empty strings so the + concatenations that follow build on a
            // non-null value.
            sb.Append(@"set nocount on
declare @ExecSql varchar(max)
declare @SqlCondition varchar(max)
set @ExecSql = ''  --初始化
set @SqlCondition = ''  --初始化
");
            // Sorting is added only when SortField is set, is not ClickRate in any letter case,
            // and both SortField and SortType pass the letters/digits/underscore/dot check;
            // otherwise rows come back unordered.
            if (StringHelper.IsNotNull(req.SortField) && req.SortField.ToLower() != "ClickRate".ToLower()
                && IsSafeSqlIdentifier(req.SortField) && IsSafeSqlIdentifier(Convert.ToString(req.SortType)))
            {
                order = " order by " + req.SortField + " " + req.SortType + " ";
            }
            sb.Append(@" set @SqlCondition = @SqlCondition +  ' and c.ProfileId " + (profileId.Contains(",") ? "in (''" + profileId.Replace(",", "'',''") + "'')" : "=''" + profileId + "''") + @"'
 ");

            if (StringHelper.IsNotNull(req.CampaignId))
            {
                sb.Append(@"set @SqlCondition = @SqlCondition + ' and c.campaignId  =''" + EscapeNestedSqlValue(req.CampaignId) + @"'''
");
                // The campaign filter also limits the report rows, while adGroupId, KeywordText
                // and GroupName only narrow the listing.
                wh.Add("g.campaignId  =''" + EscapeNestedSqlValue(req.CampaignId) + "''");
            }
            if (StringHelper.IsNotNull(req.adGroupId))
            {
                sb.Append(@"set @SqlCondition = @SqlCondition + ' and c.adGroupId  =''" + EscapeNestedSqlValue(req.adGroupId) + @"'''
");
            }
            if (StringHelper.IsNotNull(req.KeywordText))
            {
                sb.Append(@"set @SqlCondition = @SqlCondition + ' and c.keywordText like ''%" + EscapeNestedSqlValue(req.KeywordText) + @"%'''
");
            }


            // Negative targets are dropped; manual campaigns keep every row, auto campaigns only
            // KeyType targets, and campaigns with no targetingType only sponsoredBrands rows with
            // a positive bid.
            sb.Append(@"set @SqlCondition = @SqlCondition + ' and isnull(c.ptType,'''') not in(''negativetargets'')  and ( cp.targetingType  = ''manual'' or (cp.targetingType =''auto'' and isnull(c.KeyType,'''') =''targets'') or (isnull(cp.targetingType,'''')='''' and cp.campaignType=''sponsoredBrands'' and isnull(c.bid,0)>0))'
");
            // Null or empty match types count as '' and are kept alongside broad, phrase and
            // exact.
            sb.Append(@"set @SqlCondition = @SqlCondition + ' and isnull(c.matchType,'''')  in ('''',''broad'',''phrase'',''exact'')'
");
            // Each screen compares a summary column, with null read as 0, against a quoted value
            // using the operator text from GetDescription of Compare. Screens whose field fails
            // the identifier check are skipped without notice, and all kept ones are sent in one
            // append.
            if (req.reportFieldScreens != null && req.reportFieldScreens.Count > 0)
            {
                string sss = string.Empty;
                foreach (var item in req.reportFieldScreens)
                {
                    if (!IsSafeSqlIdentifier(Convert.ToString(item.CompareField)))
                        continue;
                    sss += string.Format(" and Isnull(s.{0},0){1} ''{2}'' \n", item.CompareField, LogHelper.GetDescription(item.Compare), EscapeNestedSqlValue(StringHelper.NullToString(item.CompareValue)));
                }
                sb.Append(@"set @SqlCondition = @SqlCondition + ' " + sss + @"'
");

            }
            // None adds no state filter. enabled also excludes rows whose parent group or campaign
            // is paused or archived; paused and archived include rows whose serving status marks
            // them so even when state says otherwise. The enum name is written into the literal.
            if (req.Status != StatusEnum.None)
            {
                if (req.Status == StatusEnum.enabled)
                {
                    sb.Append(string.Format(@"set @SqlCondition = @SqlCondition + ' and c.state  = ''{0}'''
", req.Status));
                    sb.Append(@"set @SqlCondition = @SqlCondition + ' and isnull(c.servingStatus,'''') not  in (''AD_GROUP_ARCHIVED'',''AD_GROUP_PAUSED'',''CAMPAIGN_PAUSED'',''CAMPAIGN_ARCHIVED'')'
");
                }
                else if (req.Status == StatusEnum.paused)
                {
                    sb.Append(string.Format(@"set @SqlCondition = @SqlCondition + ' and (c.state  = ''{0}'' or (c.state =''enabled'' and c.servingStatus  in ( ''AD_GROUP_PAUSED'',''CAMPAIGN_PAUSED'',''TARGETING_CLAUSE_PAUSED'')))'
", req.Status));
                }
                else if (req.Status == StatusEnum.archived)
                {
                    sb.Append(string.Format(@"set @SqlCondition = @SqlCondition + '  and (c.state  = ''{0}'' or c.servingStatus  in ( ''TARGETING_CLAUSE_ARCHIVED'',''AD_GROUP_ARCHIVED'',''CAMPAIGN_ARCHIVED''))'
", req.Status));
                }
            }

            if (StringHelper.IsNotNull(req.GroupName))
            {
                sb.Append(@"set @SqlCondition = @SqlCondition + ' and g.name  like ''%" + EscapeNestedSqlValue(req.GroupName) + @"%'' '
");
            }

            // sqltemp holds the #Summary build: drop any old table, aggregate report rows per
            // ProfileId and KeyID, then fill the ratio columns by update.
            StringBuilder sqltemp = new StringBuilder();

            sqltemp.Append("if exists(select * from tempdb..sysobjects where id=object_id(''tempdb..#Summary'')) drop table  #Summary \n");

            // Ratio columns start as 0.00 decimal(18,2) placeholders and are filled by the update
            // further down.
            sqltemp.Append( @"select g.ProfileId,g.KeyID,SUM(Impressions) Impressions,SUM(clicks) Clicks,SUM(cost) Cost 
,SUM(Orders) Orders,SUM(Sales) Sales,MAX(ReportDate) ReportDate 
,cast(0.00 as decimal(18,2)) CPC,cast(0.00 as decimal(18,2)) CvRate,cast(0.00 as decimal(18,2)) CTR,cast(0.00 as decimal(18,2)) ACoS  
");

            // Without IsShowCoAs, Ordered_Product_Sales is a constant 0, so ACoAS later takes its
            // zero-denominator branch and stays 0.
            sqltemp.Append(req.IsShowCoAs ? @",SUM(Ordered_Product_Sales) Ordered_Product_Sales,cast(0.00 as decimal(18,2)) ACoAS 
" : @",0 as  Ordered_Product_Sales,cast(0.00 as decimal(18,2)) ACoAS 
");

            // Orders and Sales use the 14-day view-attributed figures when the campaign costType
            // is vcpm, otherwise the 7-day attributed ones.
            sqltemp.Append(@" into #Summary from (select b.ProfileId, b.KeyID, b.Impressions Impressions, b.clicks Clicks, b.cost Cost,
case when c.costType = ''vcpm'' then isnull(b.viewAttributedConversions14d, 0) else isnull(b.attributedConversions7d,0) end as Orders,
case when c.costType = ''vcpm'' then isnull(b.viewAttributedSales14d,0)else isnull(b.attributedSales7d, 0) end as Sales,
b.ReportDate ReportDate, cast(0.00 as decimal(18, 2)) CPC,cast(0.00 as decimal(18, 2)) CvRate,cast(0.00 as decimal(18, 2)) CTR,cast(0.00 as decimal(18, 2)) ACoS
");

            sqltemp.Append(req.IsShowCoAs ? @",isnull(abr.Ordered_Product_Sales,0) Ordered_Product_Sales,cast(0.00 as decimal(18,2)) ACoAS 
" : @",0 as  Ordered_Product_Sales,cast(0.00 as decimal(18,2)) ACoAS 
");

            // A keyword with a null KeyType is matched as keywords against the report rows.
            sqltemp.Append(@" from Amazon_AdReport_KT b 
inner join Amazon_AdKeywords g on g.keywordId =b.KeyID and isnull(g.KeyType,''keywords'')  =b.KeyType and g.ProfileId =b.ProfileId  
inner join Amazon_AdCampaign c on c.campaignId =g.campaignId  and   c.ProfileId =b.ProfileId 
");

            // The business report is left joined on seller, the keyword row's ASIN and the same
            // ReportDate, so report rows without a match are kept with 0 sales.
            if (req.IsShowCoAs)
            {
                sqltemp.Append(@" inner join Amazon_AdAccount ada on b.ProfileId=ada.ProfileId  ");
                sqltemp.Append(@" inner join Amazon_Account ac on ada.MarketplaceId = ac.MarketplaceId and ada.MerchantId = ac.MerchantId ");
                sqltemp.Append(@" left join  Amazon_BusinessReport abr on abr.SellerID = ac.SellerID and abr.ASIN = g.ASIN and abr.ReportDate=b.ReportDate ");
            }

            //---设置统计数据时间
            if (req.StatisticsTimeType != StatisticsTimeTypeEnum.None)
            {
                // The marketplace comes from the profile's ad account; when none is found an empty
                // string is passed on to GetSiteDateTimeByMarketPlaceId.
                string marketPlaceId = string.Empty;
                Amazon_AdAccount modelAccount = null;
                if (StringHelper.IsNotNull(req.ProfileId))
                {
                    modelAccount = GetModelByProfileId(req.ProfileId);
                    if (modelAccount != null)
                    {
                        marketPlaceId = modelAccount.MarketplaceId;
                    }
                }

                DateTime siteDate = Convert.ToDateTime(GetSiteDateTimeByMarketPlaceId(marketPlaceId, DateTime.Now));
                DateTime weekFirstDayMon = GetWeekFirstDayMon(siteDate);

                // ReportDate in style 120 reads yyyy-mm-dd hh:mi:ss and is compared as text with a
                // date plus " 00:00:00". Ranges count today: if the site date is the 10th,
                // Last7Days starts from the 4th, seven days in all.
                switch (req.StatisticsTimeType)
                {
                    case StatisticsTimeTypeEnum.None:
                        break;
                    case StatisticsTimeTypeEnum.ToDay:
                        wh.Add("Convert(varchar,ReportDate,120) =''" + siteDate.Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.YesterDay:
                        wh.Add("Convert(varchar,ReportDate,120) =''" + siteDate.AddDays(-1).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Last3Days:
                        wh.Add("Convert(varchar,ReportDate,120) >=''" + siteDate.AddDays(-2).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Last7Days:
                        wh.Add("Convert(varchar,ReportDate,120) >=''" + siteDate.AddDays(-6).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Last14Days:
                        wh.Add("Convert(varchar,ReportDate,120) >=''" + siteDate.AddDays(-13).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Last30Days:
                        wh.Add("Convert(varchar,ReportDate,120) >=''" + siteDate.AddDays(-29).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    // Seven days ending the day before weekFirstDayMon, both ends inclusive.
                    case StatisticsTimeTypeEnum.LastWeek:
                        wh.Add("Convert(varchar,ReportDate,120) >=''" + weekFirstDayMon.AddDays(-7).Date.ToString("yyyy-MM-dd") + @" 00:00:00''
" +
                                     " and Convert(varchar,ReportDate,120) <= ''" + weekFirstDayMon.AddDays(-1).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.ThisMonth:
                        // Adding 1 - Day gives the first of the current month; Monthuntil below
                        // yields the same bound.
                        wh.Add("Convert(varchar,ReportDate,120) >=''" + siteDate.AddDays(1 - siteDate.Day).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    // If the site date is the 15th, AddDays(-14) gives the 1st, and one month back
                    // gives the start of last month; AddDays(-15) gives the last day of last month
                    // as the upper bound.
                    case StatisticsTimeTypeEnum.LastMonth:
                        wh.Add("Convert(varchar,ReportDate,120) >=''" + siteDate.AddDays(1 - Convert.ToInt32(siteDate.Day)).AddMonths(-1).Date.ToString("yyyy-MM-dd") + @" 00:00:00''
" +
                                     "and Convert(varchar,ReportDate,120) <=''" + siteDate.AddDays(1 - Convert.ToInt32(siteDate.Day) - 1).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Weekuntil:
                        wh.Add("Convert(varchar,ReportDate,120) >=''" + weekFirstDayMon.Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Monthuntil:
                        wh.Add("Convert(varchar,ReportDate,120) >=''" + siteDate.AddDays(1 - Convert.ToInt32(siteDate.Day)).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Yeatuntil:
                        wh.Add("Convert(varchar,ReportDate,120) >=''" + new DateTime(siteDate.Year, 1, 1).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    // Bounds are compared as text against the style-120 form, so they line up only
                    // when given as yyyy-MM-dd; either one may be left out.
                    case StatisticsTimeTypeEnum.Custom:
                        if (StringHelper.IsNotNull(req.StartStatisticsTime))
                        {
                            wh.Add("Convert(varchar,ReportDate,120) >=''" + EscapeNestedSqlValue(req.StartStatisticsTime) + " 00:00:00'' ");
                        }
                        if (StringHelper.IsNotNull(req.EndStatisticsTime))
                        {
                            wh.Add("Convert(varchar,ReportDate,120) <=''" + EscapeNestedSqlValue(req.EndStatisticsTime) + " 00:00:00'' ");
                        }
                        break;
                }
            }

            // Report rows are always limited to the requested profiles, whatever the date setting.
            wh.Add("b.ProfileId " + (profileId.Contains(",") ? "in (''" + profileId.Replace(",", "'',''") + "'')" : " = ''" + profileId + "''"));


            // A SKU limits both the listing and the summary to ad groups holding a product whose
            // sku contains the text.
            if (StringHelper.IsNotNull(req.SKU) && StringHelper.IsNotNull(req.ProfileId))
            {
                sb.Append(@"set @SqlCondition = @SqlCondition + ' and c.adGroupId in ( select adGroupId from Amazon_AdProduct where ProfileId " + (profileId.Contains(",") ? "in (''" + profileId.Replace(",", "'',''") + "''" + ")" : "=''" + profileId + "''") + " and sku like ''%" + EscapeNestedSqlValue(req.SKU) + "%'')'\n");
                wh.Add(" g.adGroupId in (select adGroupId from Amazon_AdProduct where ProfileId " + (profileId.Contains(",") ? "in (''" + profileId.Replace(",", "'',''") + "''" + ")" : "=''" + profileId + "''") + " and sku like ''%" + EscapeNestedSqlValue(req.SKU) + "%'')");

            }



            // The profile predicate added above guarantees wh is non-empty here.
            if (wh.Count > 0)
            { sqltemp.Append(" where " + String.Join(" and ", wh.ToArray()) + " \n"); }


            // The derived table reuses alias g; grouping gives one summary row per profile and
            // keyword id, which the listing joins on KeyID alone.
            sqltemp.Append(")as g group by g.ProfileId,g.KeyID  \n");
            sqltemp.Append(" \n");
            // Ratios are rounded to two places and are 0 when the divisor is 0; CvRate, CTR, ACoS
            // and ACoAS are percentages. Cost 12, Clicks 40, Impressions 2000 give CPC 0.30 and
            // CTR 2.00.
            sqltemp.Append("update #Summary set CPC=cast(case ISNULL(s.Clicks,0) when 0 then 0.00 else s.Cost/cast(S.Clicks  as decimal(18,4))  end as decimal(18,2)),\n");
            sqltemp.Append("CvRate=cast(case ISNULL(s.Clicks,0) when 0 then 0.00 else s.Orders/cast(S.Clicks  as decimal(18,4)) end*100 as decimal(18,2)), \n");
            sqltemp.Append("CTR=cast(case ISNULL(s.Impressions,0) when 0 then 0.00 else s.Clicks/cast(S.Impressions  as decimal(18,4))  end*100 as decimal(18,2)),   \n");
            sqltemp.Append("ACoS=cast(case ISNULL(s.Sales,0) when 0 then 0.00 else s.Cost/cast(S.Sales  as decimal(18,4)) end*100 as decimal(18,2)),     \n");
            sqltemp.Append("ACoAS=cast(case ISNULL(s.Ordered_Product_Sales,0) when 0 then 0.00 else s.Cost/cast(S.Ordered_Product_Sales  as decimal(18,4)) end*100 as decimal(18,2)) \n");
            sqltemp.Append("from #Summary s  \n");
            // With PageNum 0 no top is used and every matching row returns; otherwise top takes
            // str(PageSize), evaluated inside the batch when @ExecSql is assembled.
            sb.Append(@"set @ExecSql = '"+ sqltemp.ToString()  + string.Format(sqlpagetemp, req.PageNum == 0 ? "" : "top ' + str("+req.PageSize.ToString()+") + '",sqlfieldtemp) + @"'
");
            if (req.PageNum <= 1)
            {
                sb.Append(@"set @ExecSql = @ExecSql + @SqlCondition + '"+order+@"'
");

            }
            else
            {
                // Later pages skip the RecordIDs of the first (PageNum - 1) * PageSize rows under
                // the same condition and order, then take the next PageSize: page 3 of size 20
                // skips 40 rows and returns the next 20.
                sb.Append(@"set @ExecSql = @ExecSql + ' and  c.RecordID not in ("+ string.Format(sqlpage, "top ' + str(("+req.PageNum.ToString() +" - 1) * "+ req.PageSize.ToString()+") + '", "c.RecordID")+ @"' + @SqlCondition + '" + order + ")' + @SqlCondition + '" + order + @"'
");
            }

            // The count uses the same joins and condition without top or order, giving the second
            // result set.
            sb.Append(" set @ExecSql = @ExecSql + ' " + string.Format(sqlpagetemp, "", "count(1)") + @"' + @SqlCondition 
");

            sb.Append("exec(@ExecSql)\n");


            try
            {
                // Only the two selects return result sets, so table 0 is the page and table 1
                // holds the count read as column1.
                DataSet data = dal.GetDataSetAll(sb.ToString());
                result.Total = (int)data.Tables[1].Rows[0]["column1"];
                result.List = data.Tables[0].ToDataList<QueryTargetsResponse>();
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static string EscapeNestedSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''''");
        }

        /// <summary>
        /// True for strings made only of letters, digits, underscores and dots, including the empty
        /// string; false for null.
        /// </summary>
        private static bool IsSafeSqlIdentifier(string value)
        {
            return value != null && Regex.IsMatch(value, @"^[A-Za-z0-9_\.]*$");
        }
    }


}
