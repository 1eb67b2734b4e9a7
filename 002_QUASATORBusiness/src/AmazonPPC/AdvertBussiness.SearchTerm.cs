/*
 * Searches an advertising profile's search-term report and returns one page of totals for each
 * search term, with cost and conversion ratios and flags that say whether the term can be added as
 * a keyword or as a negative keyword. The request's filters become one parameterised SQL batch.
 * The batch groups report rows by keyword and search term into a temporary table, numbers them in
 * the requested order, drops rows that fail the screen conditions, and returns the page and the
 * total count. A second query then looks up keywords whose text equals each returned search term,
 * within the same profiles and filters, to set the two flags.
 */
using Newtonsoft.Json.Linq;
using RestSharp;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using QUASATOR.Common;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Enum.AmazonPPC;
using Newtonsoft.Json;
using QUASATOR.Model.AmazonPPC;
using QUASATOR.Model.AmazonPPC.Request;
using System.Data.SqlTypes;
using QUASATOR.Model.AmazonPPC.Response;
using System.Text.RegularExpressions;
using System.Runtime.Remoting.Contexts;
using System.Collections.Concurrent;
using QUASATOR.Model.Response;

namespace QUASATOR.Business.AmazonPPC
{
    public partial class AdvertBussiness : BaseBussiness
    {
        /// <summary>
        /// 查询关键词搜索词数据
        /// </summary>
        public DataListResponse<QuerySearchTermResponse> QuerySearchTerm(QuerySearchTermReq req)
        {
            // Without a profile id no query runs: an empty response comes back with no list and no
            // total set.
            if (StringHelper.IsNull(req.ProfileId))
            {
                return new DataListResponse<QuerySearchTermResponse>();
            }
            BaseBLL<DataListResponse<QuerySearchTermResponse>> bll = new BaseBLL<DataListResponse<QuerySearchTermResponse>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            DataListResponse<QuerySearchTermResponse> result = new DataListResponse<QuerySearchTermResponse>();
            // sqlParams belong to the main search-term batch and keyParams to the later keyword
            // lookup. The profile, campaign and ad group parameters go into both, because
            // keysWhere repeats those conditions with the same parameter names.
            List<SqlParameter> sqlParams = new List<SqlParameter>();
            List<SqlParameter> keyParams = new List<SqlParameter>();
            List<string> sqlWheres = new List<string>();
            // 动态语法组成 排序
            string sSort = " clicks desc ";

            StringBuilder query = new StringBuilder();
            // The always-true start lets every later condition be appended with a leading " and ".
            // The campaignId test drops report rows that found no matching ad group in the joins.
            query.Append(" 1=1  and g.campaignId is not null ");
            StringBuilder keysWhere = new StringBuilder();

            #region 条件  
            if (StringHelper.IsNotNull(req.SortField))
            {
                // Any sort direction other than asc or desc becomes empty, so SQL Server's
                // ascending default applies.
                string sortType = StringHelper.NullToString(req.SortType).Trim().ToLower();
                if (sortType != "asc" && sortType != "desc")
                {
                    sortType = "";
                }
                // These four names sort by the same formulas as the computed CPC, ACoS, CTR and
                // cvrate columns. They are needed because row_number() is evaluated in the same
                // select that defines those aliases and cannot refer to them. CPC is ordered at
                // four decimals while the column shows two.
                switch (req.SortField.ToLower())
                {
                    case "cpc":
                        sSort = " cast(case when clicks=0 then 0 else cost/clicks end as decimal(18,4) )   " + sortType + " ";
                        break;
                    case "acos":
                        sSort = " cast(case when sales=0 then 0 else cost/sales end*100 as decimal(18,2) )   " + sortType + " ";
                        break;
                    case "ctr":
                        sSort = " cast(case when impressions=0 then 0 else clicks/cast(Impressions as decimal(18,4)) end*100 as decimal(18,2) )   " + sortType + " ";
                        break;
                    case "cvrate":
                        sSort = " cast(case when clicks=0 then 0 else orders/cast(clicks as decimal(18,4)) end*100 as decimal(18,2) )   " + sortType + " ";
                        break;
                    default:
                        // Any other field is put into the ORDER BY only if it is a plain
                        // identifier. Otherwise the default order by clicks descending is kept.
                        if (Regex.IsMatch(req.SortField, @"^[A-Za-z_][A-Za-z0-9_]*$"))
                        {
                            sSort = " " + req.SortField + "  " + sortType + " ";
                        }
                        break;
                }

            }
            if (StringHelper.IsNotNull(req.keywordid))
            {
                query.Append(" and a.KeyID=@KeyID ");
                sqlParams.Add(new SqlParameter("@KeyID", req.keywordid));
            }
            if (StringHelper.IsNotNull(req.KeywordText))
            {
                // Any match type outside these four adds no keyword text condition.
                if (req.columnMatchTypeEnum == ColumnMatchTypeEnum.KeywordTextBroad)
                {
                    //包含
                    query.Append(" and b.keywordText like @Name ");
                    sqlParams.Add(new SqlParameter("@Name", "%" + req.KeywordText + "%"));
                }
                else if (req.columnMatchTypeEnum == ColumnMatchTypeEnum.SearchTermBroad)
                {
                    //搜索词
                    query.Append(" and a.query like @Name ");
                    sqlParams.Add(new SqlParameter("@Name", "%" + req.KeywordText + "%"));
                }
                else if (req.columnMatchTypeEnum == ColumnMatchTypeEnum.KeywordTextExact)
                {
                    //完整匹配
                    query.Append(" and b.keywordText = @Name ");
                    sqlParams.Add(new SqlParameter("@Name", req.KeywordText));
                }
                else if (req.columnMatchTypeEnum == ColumnMatchTypeEnum.SearchTermExact)
                {
                    //搜索词
                    query.Append(" and a.query = @Name ");
                    sqlParams.Add(new SqlParameter("@Name", req.KeywordText));
                }
            }

            if (req.StatisticsTimeType != StatisticsTimeTypeEnum.None)
            {
                string marketplaceId = string.Empty;
                // The current time is read at the marketplace of the first profile's account. If
                // no account is found, an empty marketplace id is passed.
                var accountView = GetModelByProfileId(req.ProfileId);
                if (accountView != null)
                {
                    marketplaceId = accountView.MarketplaceId;
                }
                var time = Convert.ToDateTime(this.GetSiteDateTimeByMarketPlaceId(marketplaceId, DateTime.Now));//当前时间
                // Each date range below compares ReportDate converted with style 120, which gives
                // "yyyy-mm-dd hh:mi:ss". That text sorts in date order, so the string comparisons
                // act as date comparisons.
                DateTime weekBegin = this.GetWeekFirstDayMon(time);//本周开始日期

                switch (req.StatisticsTimeType)
                {
                    case StatisticsTimeTypeEnum.ToDay:
                        sqlWheres.Add("Convert(varchar,ReportDate,120) ='" + time.Date.ToString("yyyy-MM-dd") + " 00:00:00'");
                        break;
                    case StatisticsTimeTypeEnum.YesterDay:
                        sqlWheres.Add("Convert(varchar,ReportDate,120) ='" + time.AddDays(-1).Date.ToString("yyyy-MM-dd") + " 00:00:00'");
                        break;
                    case StatisticsTimeTypeEnum.Last3Days:
                        // The ranges include today. For example, Last3Days starts at time minus 2
                        // days, which covers today and the two days before it. Last7Days,
                        // Last14Days and Last30Days work the same way with 6, 13 and 29 days.
                        sqlWheres.Add("Convert(varchar,ReportDate,120) >='" + time.AddDays(-2).Date.ToString("yyyy-MM-dd") + " 00:00:00'");
                        break;
                    case StatisticsTimeTypeEnum.Last7Days:
                        sqlWheres.Add("Convert(varchar,ReportDate,120) >='" + time.AddDays(-6).Date.ToString("yyyy-MM-dd") + " 00:00:00'");
                        break;
                    case StatisticsTimeTypeEnum.Last14Days:
                        sqlWheres.Add("Convert(varchar,ReportDate,120) >='" + time.AddDays(-13).Date.ToString("yyyy-MM-dd") + " 00:00:00'");
                        break;
                    case StatisticsTimeTypeEnum.Last30Days:
                        sqlWheres.Add("Convert(varchar,ReportDate,120) >='" + time.AddDays(-29).Date.ToString("yyyy-MM-dd") + " 00:00:00'");
                        break;
                    case StatisticsTimeTypeEnum.LastWeek:
                        // LastWeek runs from weekBegin minus 7 days up to weekBegin minus 1 day,
                        // the seven days before the current week starts.
                        sqlWheres.Add("Convert(varchar,ReportDate,120) >='" + weekBegin.AddDays(-7).Date.ToString("yyyy-MM-dd") + " 00:00:00' and Convert(varchar,ReportDate,120) <= '" + weekBegin.AddDays(-1).Date.ToString("yyyy-MM-dd") + " 00:00:00'");
                        break;
                    case StatisticsTimeTypeEnum.ThisMonth:
                        // AddDays(1 - Day) moves back to the first day of the month. On the 10th,
                        // that is AddDays(-9).
                        sqlWheres.Add("Convert(varchar,ReportDate,120) >='" + time.AddDays(1 - time.Day).Date.ToString("yyyy-MM-dd") + " 00:00:00'");
                        break;
                    case StatisticsTimeTypeEnum.LastMonth:
                        // On the 15th, AddDays(-14) gives this month's 1st, and AddMonths(-1)
                        // gives the previous month's 1st. AddDays(1 - 15 - 1), which is
                        // AddDays(-15), gives the previous month's last day.
                        sqlWheres.Add("Convert(varchar,ReportDate,120) >='" + time.AddDays(1 - Convert.ToInt32(time.Day)).AddMonths(-1).Date.ToString("yyyy-MM-dd") + " 00:00:00' and Convert(varchar,ReportDate,120) <='" + time.AddDays(1 - Convert.ToInt32(time.Day) - 1).Date.ToString("yyyy-MM-dd") + " 00:00:00'");
                        break;
                    case StatisticsTimeTypeEnum.Weekuntil:
                        sqlWheres.Add("Convert(varchar,ReportDate,120) >='" + weekBegin.Date.ToString("yyyy-MM-dd") + " 00:00:00'");
                        break;
                    case StatisticsTimeTypeEnum.Monthuntil:
                        sqlWheres.Add("Convert(varchar,ReportDate,120) >='" + time.AddDays(1 - Convert.ToInt32(time.Day)).Date.ToString("yyyy-MM-dd") + " 00:00:00'");
                        break;
                    case StatisticsTimeTypeEnum.Yeatuntil:
                        sqlWheres.Add("Convert(varchar,ReportDate,120) >='" + new DateTime(time.Year, 1, 1).Date.ToString("yyyy-MM-dd") + " 00:00:00'");
                        break;
                    // The custom bounds are compared as text against the style 120 form. They
                    // therefore have to be given as yyyy-MM-dd, and each bound applies only when
                    // it is supplied.
                    case StatisticsTimeTypeEnum.Custom:
                        if (StringHelper.IsNotNull(req.StartStatisticsTime))
                        {
                            sqlWheres.Add("Convert(varchar,ReportDate,120) >=@StartStatisticsTime ");
                            sqlParams.Add(new SqlParameter("@StartStatisticsTime", req.StartStatisticsTime + " 00:00:00"));
                        }
                        if (StringHelper.IsNotNull(req.EndStatisticsTime))
                        {
                            sqlWheres.Add("Convert(varchar,ReportDate,120) <=@EndStatisticsTime ");
                            sqlParams.Add(new SqlParameter("@EndStatisticsTime", req.EndStatisticsTime + " 00:00:00"));
                        }
                        break;
                }
            }
            if (sqlWheres.Count > 0)
            {
                // The date conditions join the inner WHERE clause, so they limit which report rows
                // are summed.
                query.Append(" and " + string.Join(" and ", sqlWheres.ToArray()) + " ");
            }
            // Each comma-separated profile id gets its own numbered parameter. For example, "11,
            // 22" gives @ProfileId0='11' and @ProfileId1='22', and the condition becomes ProfileId
            // in (@ProfileId0,@ProfileId1).
            string[] profileIds = req.ProfileId.Split(',');
            List<string> profileParamNames = new List<string>();
            for (int idx = 0; idx < profileIds.Length; idx++)
            {
                profileParamNames.Add("@ProfileId" + idx);
                sqlParams.Add(new SqlParameter("@ProfileId" + idx, profileIds[idx].Trim()));
                keyParams.Add(new SqlParameter("@ProfileId" + idx, profileIds[idx].Trim()));
            }
            query.Append(" and a.ProfileId in (" + string.Join(",", profileParamNames.ToArray()) + ") ");
            keysWhere.Append(" and ProfileId in (" + string.Join(",", profileParamNames.ToArray()) + ") ");

            if (StringHelper.IsNotNull(req.CampaignId))
            {
                query.Append(" and g.campaignId =@CampaignId ");
                keysWhere.Append(" and campaignId  =@CampaignId ");
                sqlParams.Add(new SqlParameter("@CampaignId", req.CampaignId));
                keyParams.Add(new SqlParameter("@CampaignId", req.CampaignId));
            }
            if (StringHelper.IsNotNull(req.adGroupId))
            {
                query.Append(" and g.adGroupId =@AdGroupId ");
                keysWhere.Append(" and adGroupId  =@AdGroupId ");
                sqlParams.Add(new SqlParameter("@AdGroupId", req.adGroupId));
                keyParams.Add(new SqlParameter("@AdGroupId", req.adGroupId));
            }
            // The campaign name and ad group name filters apply only to the main query. The
            // keyword lookup is not narrowed by them.
            if (StringHelper.IsNotNull(req.CampaginName))
            {
                query.Append(" and cp.name like @CampaignName ");
                sqlParams.Add(new SqlParameter("@CampaignName", "%" + StringHelper.NullToStringTrim(req.CampaginName) + "%"));
            }
            if (StringHelper.IsNotNull(req.GroupName))
            {
                query.Append(" and g.name like @GroupName ");
                sqlParams.Add(new SqlParameter("@GroupName", "%" + StringHelper.NullToStringTrim(req.GroupName) + "%"));
            }
            if (req.TargetingType != TargetingTypeEnum.None)
            {
                query.Append(" and cp.targetingType='" + req.TargetingType.ToString() + "' ");
            }

            #endregion

            string screenwhere = string.Empty;
            #region 筛选条件
            if (req.reportFieldScreens != null && req.reportFieldScreens.Count > 0)
            {

                foreach (var item in req.reportFieldScreens)
                {
                    decimal compareValue;
                    // A screen is skipped silently if its field is not an identifier (dots
                    // allowed) or its value does not parse as an invariant-culture number.
                    if (!Regex.IsMatch(StringHelper.NullToString(item.CompareField), @"^[A-Za-z_][A-Za-z0-9_\.]*$")
                        || !decimal.TryParse(StringHelper.NullToString(item.CompareValue), NumberStyles.Number, CultureInfo.InvariantCulture, out compareValue))
                    {
                        continue;
                    }
                    // The operator text is the description of the Compare enum value, and nulls
                    // count as zero. For example, field ACoS with a ">" description and value "30"
                    // gives " and Isnull(ACoS,0)> 30". These conditions run against the temp
                    // table, so they use the output column names.
                    screenwhere += string.Format(" and Isnull({0},0){1} {2} \n", item.CompareField, LogHelper.GetDescription(item.Compare), compareValue.ToString(CultureInfo.InvariantCulture));
                }
            }
            #endregion

            #region sql

            // Report rows are summed for each keyword, search term and profile. Other columns of
            // the inner select use max() because they are not grouped.
            query.Append(" group by a.KeyID,a.KeyType,a.query,a.ProfileId  ");


            // Orders and sales use the 7-day attribution value for each report row and fall back
            // to the 14-day value only when the 7-day value is null.
            var left_query = ",SUM(a.impressions) impressions,SUM(a.clicks) clicks,SUM(a.cost) cost,SUM(ISNULL(a.attributedConversions7d,a.attributedConversions14d)) orders,SUM(ISNULL(a.attributedSales7d,a.attributedSales14d)) sales ";
            // A report row finds its ad group and campaign through its own ids, or through the
            // matched keyword's ids when its own are null.
            string table = "   Amazon_AdSearchTermReport as a left join Amazon_AdKeywords b on a.KeyID=b.keywordId and a.ProfileId=b.ProfileId " +
                " left join Amazon_AdGroup g on g.adGroupId=isnull(a.adGroupId,b.adGroupId) and g.ProfileId=a.ProfileId and g.campaignId =isnull(a.campaignId, b.campaignId ) left join Amazon_AdCampaign cp on g.campaignId=cp.campaignId and g.ProfileId=cp.ProfileId ";

            // The inner aggregate supplies the ids. The outer joins add the campaign name, ad
            // group name and marketplace name. keyType becomes 'keywords' when no keyword row
            // matched.
            var left_table = " (\n select a.KeyID,a.ProfileId,a.query,max(b.matchType) matchType,max(b.keywordText) keywordText,max(b.RecordID) RecordID,max(isnull(b.campaignId,a.campaignId)) campaignId,max(cp.campaignType) campaignType,max(isnull(b.adGroupId,a.adGroupId)) adGroupId" + left_query + ", max(isnull(b.keyType,'keywords')) keyType " +
              " from  " + table + " where " + query.ToString() + " ) a " +
              " left join Amazon_AdCampaign b on a.campaignId=b.campaignId and a.ProfileId=b.ProfileId  \n" +
              " left join Amazon_AdGroup c on a.adGroupId=c.adGroupId and a.ProfileId=c.ProfileId \n" +
              " left join Amazon_AdAccount ad on a.ProfileId=ad.ProfileId \n" +
              " left join Amazon_Account ac on ad.MerchantId=ac.MerchantId and ad.MarketplaceId=ac.MarketplaceId ";
            // Each ratio is 0 when its denominator is 0. ACoS, CTR and cvrate are percentages
            // rounded to two decimals, so a cost of 5 on sales of 20 gives an ACoS of 25.00.
            StringBuilder resultWhere = new StringBuilder();
            resultWhere.Append(" a.* ");
            resultWhere.Append(" ,cast(case when clicks=0 then 0 else cost/clicks end as decimal(18,2) ) CPC ");
            resultWhere.Append(" ,cast(case when sales=0 then 0 else cost/sales end*100 as decimal(18,2) ) ACoS ");
            resultWhere.Append(" ,cast(case when impressions=0 then 0 else clicks/cast(Impressions as decimal(18,4)) end*100 as decimal(18,2) ) CTR ");
            resultWhere.Append(" ,cast(case when clicks=0 then 0 else orders/cast(clicks as decimal(18,4)) end*100 as decimal(18,2) ) cvrate ");
            resultWhere.Append(" ,b.name CampaignName,c.name GroupName,ac.MarketplaceName ");

            // With PageNum 3 and PageSize 20, the page covers rows 41 to 60.
            int pageFirst = (req.PageNum - 1) * req.PageSize + 1; //开始行
            int pageSize = req.PageNum * req.PageSize; //结束行
            // Any #TempTable left from earlier in the session is dropped before select into
            // creates it again. Rows are numbered by the chosen sort before any screening.
            string strSql = " if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#TempTable')) drop table  #TempTable select " + (string.IsNullOrEmpty(resultWhere.ToString()) ? "*" : resultWhere.ToString()) + " ,row_number() over(order by " + sSort + ")RN  into #TempTable from " + left_table;
            // Rows that fail the screen conditions leave the temp table before it is paged and
            // counted, and the rest are numbered again in the same order.
            if (!string.IsNullOrEmpty(screenwhere))
            {
                strSql += " delete T from #TempTable T where not (1=1 " + screenwhere + ") ;with R as (select RN, row_number() over(order by RN) N from #TempTable) update R set RN=N ";
            }
            //取分页数据
            strSql += " select T.* from #TempTable T ";
            // If PageNum or PageSize is 0, the end row is 0, so no range is applied and every
            // remaining row is returned.
            if (pageFirst != 0 && pageSize != 0)
            {
                strSql += @"where T.RN  between " + pageFirst + " and " + pageSize + "";
            }
            // The count runs after the screen deletes, so the total covers only screened rows
            // across all pages.
            strSql += @" select count(1) from #TempTable ";
            DataSet ds = null;
            try
            {
                // The batch returns two result sets: table 0 holds the page rows and table 1 holds
                // the single count. The unnamed count column gets the default name column1, which
                // the next line reads.
                ds = DAL.UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, sqlParams.ToArray());

                //总数
                result.Total = (int)ds.Tables[1].Rows[0]["column1"];
                result.List = ds.Tables[0].ToDataList<QUASATOR.Model.AmazonPPC.Response.QuerySearchTermResponse>();
                // The keyword flags are looked up only when at least one row survived the filters.
                if (result.Total > 0)
                {
                    try
                    {
                        DataTable dtkeyWords = null;
                        List<string> textList = new List<string>();
                        foreach (var oj in result.List)
                        {
                            // Quotes are doubled because the search terms are written straight
                            // into the IN list as SQL literals.
                            textList.Add(oj.Query.Replace("'", "''"));
                        }
                        StringBuilder keyWhere = new StringBuilder();
                        keyWhere.Append(" select keyType,matchType,keywordText,state,campaignId,adGroupId,adtype from Amazon_AdKeywords where 1=1 ");
                        keyWhere.Append(" and keywordText in('" + string.Join("','", textList.ToArray()) + "') ");
                        // This appends the same profile, campaign and ad group conditions, bound
                        // through keyParams.
                        keyWhere.Append(keysWhere);

                        // One query fetches the candidate keywords for the whole page. Each row is
                        // then matched in memory instead of with a query per row.
                        dtkeyWords = DAL.UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), keyWhere.ToString(), keyParams.ToArray()).Tables[0];
                        if (dtkeyWords != null && dtkeyWords.Rows.Count > 0)
                        {
                            //只有开启关键词才是可添加的的否你就是不可添加的
                            result.List.ForEach(f =>
                            {
                                // A match must have the same text and be enabled. It must also be
                                // in the same campaign, with a missing CampaignId compared as '0'.
                                // Its ad group must be empty or 0, which is campaign level, or
                                // equal to the row's own ad group.
                                DataRow[] rows = dtkeyWords.Select("keywordText='" + f.Query.Replace("'", "''") + "' and state='enabled' and campaignId='" + (string.IsNullOrEmpty(f.CampaignId) ? "0" : f.CampaignId) + "' and (isnull(adGroupId,0)='0' or isnull(adGroupId,0)='" + (string.IsNullOrEmpty(f.adGroupId) ? "0" : f.adGroupId) + "') ");
                                if (rows != null && rows.Length > 0)
                                {
                                    for (int i = 0; i < rows.Length; i++)
                                    {
                                        // Only keyword-type rows count here, or rows with a blank
                                        // keyType whose adtype is sb. A negativePhrase or
                                        // negativeExact match sets IsAddNegativeKeywords.
                                        if (rows[i]["keyType"].ToString().ToLower() == "keywords" || (rows[i]["keyType"].ToString().ToLower() == "" && rows[i]["adtype"].ToString().ToLower() == "sb"))
                                        {
                                            if (rows[i]["matchType"].ToString().ToLower() == "negativephrase" || rows[i]["matchType"].ToString().ToLower() == "negativeexact")
                                            {
                                                f.IsAddNegativeKeywords = true;
                                            }
                                        }

                                        if (rows[i]["keyType"].ToString().ToLower() == "keywords" || (rows[i]["keyType"].ToString().ToLower() == "" && rows[i]["adtype"].ToString().ToLower() == "sb"))
                                        {
                                            // For the same kinds of rows, a blank, broad, phrase
                                            // or exact match type sets IsAddKeywords. The flags
                                            // are only ever set to true, so a row with no match
                                            // keeps the default.
                                            if (rows[i]["matchType"].ToString().ToLower() == "" || rows[i]["matchType"].ToString().ToLower() == "broad" || rows[i]["matchType"].ToString().ToLower() == "phrase" || rows[i]["matchType"].ToString().ToLower() == "exact")
                                            {
                                                f.IsAddKeywords = true;
                                            }
                                        }
                                    }
                                }

                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure while setting the flags is logged and does not stop the page
                        // from being returned, though the flags may then be left unset.
                        LogHelper.LogError("QuerySearchTerm", tokenResponse, ModuNameTypeEnum.Advert, "搜索词->关键词标识", "", ex, req.platformType);
                    }
                }



                // Any failure in the main batch goes to the catch below, which rethrows it to the
                // caller.
                return result;
            }
            catch (Exception ex)
            {
                throw ex;

            }
            #endregion
        }
    }
}
