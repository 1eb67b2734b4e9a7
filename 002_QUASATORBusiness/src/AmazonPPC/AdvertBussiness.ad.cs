/*
 * Supports bid-adjustment strategy for ad placements. It reads placement performance with paging,
 * sorting and filters, sends a placement's bid-adjustment percentage to the advertising API and
 * mirrors it locally, and fetches stored keywords or target expressions. Each method opens its own
 * BaseBLL on the connection string decrypted from the shared tokenResponse, so tokenResponse must
 * be populated before any call. QueryPlacements builds one dynamic T-SQL batch whose three result
 * sets supply the page, the total count and the summed metrics. OperatePlacements writes locally
 * only after the remote API reports success.
 */
using QUASATOR.Business;
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.AmazonPPC;
using QUASATOR.Model.AmazonPPC.APIEntity.Request;
using QUASATOR.Model.AmazonPPC.APIEntity.Response;
using QUASATOR.Model.AmazonPPC.Request;
using QUASATOR.Model.AmazonPPC.Response;
using QUASATOR.Model.App;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Enum.AmazonPPC;
using QUASATOR.Model.Enum.App;
using QUASATOR.Model.Response;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;

namespace QUASATOR.Business.AmazonPPC
{
    public partial class AdvertBussiness : BaseBussiness
    {
        #region 调价策略
        /// <summary>
        /// 查询广告位
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public DataResponse<TotalReportBaseResponse, QueryPlacementsResponse> QueryPlacements(QueryPlacementsReq req)
        {
            // An empty ProfileId returns an empty response without touching the database; the
            // later ProfileId.Contains calls depend on this guard.
            if (StringHelper.IsNull(req.ProfileId))
            {
                return new DataResponse<TotalReportBaseResponse, QueryPlacementsResponse>();
            }
            BaseBLL<DataResponse<TotalReportBaseResponse, QueryPlacementsResponse>> dal = new BaseBLL<DataResponse<TotalReportBaseResponse, QueryPlacementsResponse>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataResponse<TotalReportBaseResponse, QueryPlacementsResponse> result = new DataResponse<TotalReportBaseResponse, QueryPlacementsResponse>();
            List<string> joinList = new List<string>();
            List<string> querywhereList = new List<string>();
            List<string> summarywhereList = new List<string>();
            // These escaped values are placed inside quoted strings that sit inside @SqlCondition
            // or @ExecSql, which is why the quotes around them below are doubled: there are two
            // levels of literal nesting.
            string profileIdSql = EscapeNestedSqlValue(req.ProfileId);
            string campaignIdSql = EscapeNestedSqlValue(req.CampaignId);
            // Template reused by string.Format for the page, skip, count and totals queries: {0}
            // takes a TOP clause or nothing, and {1} takes the select list. The left join keeps
            // adjustments that have no report data, leaving their s.* columns null.
            string sql = "select {0} {1} from Amazon_AdAdjustments c inner join Amazon_AdCampaign cp on cp.campaignId =c.campaignId and cp.ProfileId =c.ProfileId  left join #Summary s on s.ProfileId =c.ProfileId and s.keyID=c.campaignId  and s.placement=c.predicate where 1=1";
            string sqlfield = " c.ID,c.campaignId ,c.ProfileId,c.predicate,cp.name as CampaginName,cp.RecordID,cp.targetingType,cp.strategy,c.percentage,s.* \n";
            string orderBy = "";
            // sb is the outer batch. The query itself is concatenated into @ExecSql and run by a
            // single exec, because #Summary is created inside that exec and disappears when it
            // ends, so the page, count and totals selects must share the same dynamic batch.
            StringBuilder sb = new StringBuilder();
            //1、用0参数初始化变量
            sb.Append("set nocount on\n");
            sb.Append("declare @ExecSql varchar(max)\n");
            sb.Append("declare @SqlCondition varchar(max)\n");
            sb.Append("set @ExecSql = ''  --初始化\n");
            sb.Append("set @SqlCondition = ''  --初始化\n");

            // SortField is spliced in raw, so it is accepted only if it contains nothing but
            // letters, digits, underscores and dots. SortType is kept only if it is purely
            // letters; otherwise the order by has no direction. A rejected field leaves orderBy
            // empty.
            if (StringHelper.IsNotNull(req.SortField) && Regex.IsMatch(req.SortField, "^[A-Za-z0-9_.]+$"))
            {
                string sortType = Convert.ToString(req.SortType) ?? "";
                orderBy = " order by " + req.SortField + " " + (Regex.IsMatch(sortType, "^[A-Za-z]*$") ? sortType : "") + " ";
            }
            // A comma-separated ProfileId becomes an IN list: "1,2" turns into in (''1'',''2''),
            // which reads in ('1','2') once executed. A single ID becomes an equality test.
            sb.Append(" set @SqlCondition = @SqlCondition +  ' and c.ProfileId " + (req.ProfileId.Contains(",") ? "in (''" + profileIdSql.Replace(",", "'',''") + "'')" : "=''" + profileIdSql + "''") + "'\n ");
            // The campaign filter goes into @SqlCondition, which filters the outer adjustment
            // rows, and into querywhereList, which limits the rows aggregated into #Summary.
            if (StringHelper.IsNotNull(req.CampaignId))
            {
                sb.Append("set @SqlCondition = @SqlCondition + ' and c.campaignId  =''" + campaignIdSql + "'''\n");
                querywhereList.Add("g.campaignId  =''" + campaignIdSql + "''");
                joinList.Add("campaignId  =''" + campaignIdSql + "''");
                summarywhereList.Add("campaignId  =''" + campaignIdSql + "''");
            }

            // All three parts must be set. The test runs against the computed #Summary column,
            // with Isnull treating placements that lack report data as 0; the operator text comes
            // from the Compare value's description.
            if (req.Compare != CompareEnum.None && req.CompareField != CompareFieldEnum.None&&StringHelper.IsNotNull(req.CompareValue))
            {
                sb.Append($"set @SqlCondition = @SqlCondition + ' and  Isnull(s.{req.CompareField},0) {LogHelper.GetDescription(req.Compare)} ''{EscapeNestedSqlValue(StringHelper.NullToString(req.CompareValue))}'''\n");
            }

            StringBuilder sqlsb = new StringBuilder();
            // Drops a leftover #Summary from an earlier run in the same session so that SELECT
            // INTO does not fail.
            sqlsb.Append("if exists(select * from tempdb..sysobjects where id=object_id(''tempdb..#Summary'')) drop table  #Summary \n");
            // Aggregates report rows per profile, campaign (KeyID) and placement. Because of the
            // inner join below, only placements with a matching Amazon_AdAdjustments row are
            // included.
            sqlsb.Append("select g.ProfileId,g.KeyID,g.placement,SUM(g.Impressions) Impressions,SUM(g.clicks) Clicks,SUM(g.cost) Cost \n");
            sqlsb.Append(",SUM(Orders) Orders,SUM(Sales) Sales,MAX(ReportDate) ReportDate \n");
            // The ratio columns start at zero and are filled by the update after grouping, so they
            // are derived from the summed totals rather than from individual report rows.
            sqlsb.Append(",cast(0.00 as decimal(18,2)) CPC,cast(0.00 as decimal(18,2)) CvRate,cast(0.00 as decimal(18,2)) CTR,cast(0.00 as decimal(18,2)) ACoS  \n");
            sqlsb.Append(" into #Summary from (select b.ProfileId,b.KeyID,b.placement, b.Impressions Impressions, b.clicks Clicks, b.cost Cost,\n");
            // Orders and Sales use the 7-day attributed figures, with nulls counted as 0.
            sqlsb.Append("isnull(b.attributedConversions7d,0) as Orders,\n");
            sqlsb.Append("isnull(b.attributedSales7d, 0) as Sales,\n");
            sqlsb.Append("b.ReportDate ReportDate, cast(0.00 as decimal(18, 2)) CPC,cast(0.00 as decimal(18, 2)) CvRate,cast(0.00 as decimal(18, 2)) CTR,cast(0.00 as decimal(18, 2)) ACoS\n");
            sqlsb.Append(" from Amazon_AdPlacementReport b \n");
            sqlsb.Append("inner join Amazon_AdAdjustments g on g.ProfileId=b.ProfileId  and g.campaignId=b.KeyID and g.predicate=b.placement \n");
            #region 数据统计时间
            // Date bounds use the marketplace's local time from GetSiteDateTimeByMarketPlaceId; an
            // empty marketplaceId is passed when no account is found. The comparisons are string
            // comparisons on the style-120 text yyyy-mm-dd hh:mi:ss, which sorts in date order.
            if (req.StatisticsTimeType != StatisticsTimeTypeEnum.None)
            {
                string marketplaceId = string.Empty;
                Amazon_AdAccount model = null;
                if (StringHelper.IsNotNull(req.ProfileId))
                {
                    model = GetModelByProfileId(req.ProfileId);
                    if (!Equals(model, null))
                    {
                        marketplaceId = model.MarketplaceId;
                    }
                }
                DateTime nowTime = Convert.ToDateTime(GetSiteDateTimeByMarketPlaceId(marketplaceId, DateTime.Now));
                DateTime weekFirstDay = GetWeekFirstDayMon(nowTime);
                switch (req.StatisticsTimeType)
                {
                    case StatisticsTimeTypeEnum.ToDay:
                        querywhereList.Add("Convert(varchar,ReportDate,120) =''" + nowTime.Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.YesterDay:
                        querywhereList.Add("Convert(varchar,ReportDate,120) =''" + nowTime.AddDays(-1).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    // Ranges include today. With site day D, Last3Days starts at D-2 and so covers
                    // D-2, D-1 and D; Last7/14/30 subtract 6, 13 and 29 in the same way.
                    case StatisticsTimeTypeEnum.Last3Days:
                        querywhereList.Add("Convert(varchar,ReportDate,120) >=''" + nowTime.AddDays(-2).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Last7Days:
                        querywhereList.Add("Convert(varchar,ReportDate,120) >=''" + nowTime.AddDays(-6).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Last14Days:
                        querywhereList.Add("Convert(varchar,ReportDate,120) >=''" + nowTime.AddDays(-13).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Last30Days:
                        querywhereList.Add("Convert(varchar,ReportDate,120) >=''" + nowTime.AddDays(-29).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    // Previous full week: from weekFirstDay-7 through weekFirstDay-1, the seven
                    // days before the current week begins.
                    case StatisticsTimeTypeEnum.LastWeek:
                        querywhereList.Add("Convert(varchar,ReportDate,120) >=''" + weekFirstDay.AddDays(-7).Date.ToString("yyyy-MM-dd") + " 00:00:00'' and Convert(varchar,ReportDate,120) <= ''" + weekFirstDay.AddDays(-1).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.ThisMonth:
                        // AddDays(1 - Day) moves to the first of the current month: on day 15 it
                        // subtracts 14.
                        querywhereList.Add("Convert(varchar,ReportDate,120) >=''" + nowTime.AddDays(1 - nowTime.Day).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.LastMonth:
                        // The start is the first of the previous month. The end, AddDays(1 - Day -
                        // 1), equals AddDays(-Day), which on day 15 goes back 15 days to the last
                        // day of the previous month.
                        querywhereList.Add("Convert(varchar,ReportDate,120) >=''" + nowTime.AddDays(1 - System.Convert.ToInt32(nowTime.Day)).AddMonths(-1).Date.ToString("yyyy-MM-dd") + " 00:00:00'' and Convert(varchar,ReportDate,120) <=''" + nowTime.AddDays((1 - System.Convert.ToInt32(nowTime.Day) - 1)).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Weekuntil:
                        querywhereList.Add("Convert(varchar,ReportDate,120) >=''" + weekFirstDay.Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Monthuntil:
                        querywhereList.Add("Convert(varchar,ReportDate,120) >=''" + nowTime.AddDays(1 - System.Convert.ToInt32(nowTime.Day)).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Yeatuntil:
                        querywhereList.Add("Convert(varchar,ReportDate,120) >=''" + new DateTime(nowTime.Year, 1, 1).Date.ToString("yyyy-MM-dd") + " 00:00:00''");
                        break;
                    case StatisticsTimeTypeEnum.Custom:
                        // Custom bounds are optional date text with midnight appended; leaving
                        // either one out gives an open-ended range.
                        if (StringHelper.IsNotNull(req.StartStatisticsTime))
                        {
                            querywhereList.Add("Convert(varchar,ReportDate,120) >=''" + EscapeNestedSqlValue(req.StartStatisticsTime) + " 00:00:00'' ");
                        }
                        if (StringHelper.IsNotNull(req.EndStatisticsTime))
                        {
                            querywhereList.Add("Convert(varchar,ReportDate,120) <=''" + EscapeNestedSqlValue(req.EndStatisticsTime) + " 00:00:00'' ");
                        }
                        break;
                    default:
                        break;
                }
            }
            #endregion
            // The profile filter is always added, so the where clause below is never empty.
            querywhereList.Add("b.ProfileId " + (req.ProfileId.Contains(",") ? "in (''" + profileIdSql.Replace(",", "'',''") + "'')" : " = ''" + profileIdSql + "''"));
            if (querywhereList.Count > 0)
            {
                sqlsb.Append(" where " + string.Join(" and ", querywhereList.ToArray()) + " \n");
            }
            // The inner select is aliased g and grouped, giving one #Summary row per placement.
            sqlsb.Append(")as g group by g.ProfileId,g.KeyID,g.placement  \n");
            // The ratios are guarded against division by zero and rounded to two places. For
            // example, Cost 12.50, Clicks 5, Orders 1, Impressions 200 and Sales 50 give CPC 2.50,
            // CvRate 20.00, CTR 2.50 and ACoS 25.00.
            sqlsb.Append("update #Summary set CPC=cast(case ISNULL(s.Clicks,0) when 0 then 0.00 else s.Cost/cast(S.Clicks  as decimal(18,4))  end as decimal(18,2)),\n");
            sqlsb.Append("CvRate=cast(case ISNULL(s.Clicks,0) when 0 then 0.00 else s.Orders/cast(S.Clicks  as decimal(18,4)) end*100 as decimal(18,2)), \n");
            sqlsb.Append("CTR=cast(case ISNULL(s.Impressions,0) when 0 then 0.00 else s.Clicks/cast(S.Impressions  as decimal(18,4))  end*100 as decimal(18,2)),   \n");
            sqlsb.Append("ACoS=cast(case ISNULL(s.Sales,0) when 0 then 0.00 else s.Cost/cast(S.Sales  as decimal(18,4)) end*100 as decimal(18,2))     \n");
            sqlsb.Append("from #Summary s  \n");
            // Page query: PageNum 0 means no TOP, so all rows are returned. Otherwise the literal
            // is closed so that str(PageSize) can be spliced in as the TOP count.
            sb.Append("set @ExecSql = '" + sqlsb.ToString() + string.Format(sql, req.PageNum == 0 ? "" : "top ' + str(" + req.PageSize + ") + '", sqlfield) + "'\n");
            if (req.PageNum <= 1)
            {
                // First page: the filtered rows, sorted and capped by the TOP above.
                sb.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + orderBy + "'\n");
            }
            else
            {
                // Later pages skip earlier rows by excluding the IDs of the first
                // (PageNum-1)*PageSize rows under the same filter and order. For example, PageNum
                // 3 with PageSize 20 excludes the first 40 IDs and takes the next 20.
                sb.Append("set @ExecSql = @ExecSql + ' and  c.ID not in (" + string.Format(sql, "top ' + str((" + req.PageNum + " - 1) * " + req.PageSize + ") + '", "c.ID") + "' + @SqlCondition + '" + orderBy + ")' + @SqlCondition + '" + orderBy + "'\n");
            }
            // Second result set: the total number of filtered rows, unpaged.
            sb.Append(" set @ExecSql = @ExecSql + ' " + string.Format(sql, "", "count(1)") + "' + @SqlCondition \n");
            // Third result set: totals over all filtered rows, with the ratios recomputed from the
            // sums rather than by adding up per-row ratios.
            sb.Append(" set @ExecSql = @ExecSql + ' " + string.Format(sql, "", @"sum(Impressions)as TotalImpressions,sum(Clicks)as TotalClicks,sum(Cost)as TotalCost,cast(case ISNULL(sum(Impressions),0) when 0 then 0.00 else sum(Clicks)/cast(sum(Impressions)  as decimal(18,4))  end*100 as decimal(18,2)) as TotalCTR,cast(case ISNULL(sum(Clicks),0) when 0 then 0.00 else sum(Cost)/cast(sum(Clicks)  as decimal(18,4))  end as decimal(18,2)) as TotalCPC,sum(Orders)as TotalOrders,sum(Sales)as TotalSales,cast(case ISNULL(sum(Clicks),0) when 0 then 0.00 else sum(Orders)/cast(sum(Clicks)  as decimal(18,4)) end*100 as decimal(18,2)) as TotalCvRate,cast(case ISNULL(sum(Sales),0) when 0 then 0.00 else sum(Cost)/cast(sum(Sales)  as decimal(18,4)) end*100 as decimal(18,2)) as TotalACOS ") + "' + @SqlCondition \n");
            sb.Append("exec(@ExecSql)\n");
            try
            {
                // The table order follows the selects in @ExecSql: 0 is the page, 1 the count and
                // 2 the totals.
                DataSet dataSet = dal.GetDataSetAll(sb.ToString());
                // count(1) has no alias, so ADO.NET names the column Column1; DataTable column
                // lookup by name falls back to case-insensitive matching.
                result.Total = (int)dataSet.Tables[1].Rows[0]["column1"];
                result.List = dataSet.Tables[0].ToDataList<QueryPlacementsResponse>();
                result.TotalData = dataSet.Tables[2].ToDataDto<TotalReportBaseResponse>();
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新广告位竞价调整比例
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public AdvertBaseBussinessResponse OperatePlacements(OperatePlacementsReq req)
        {
            // IsSuccess starts true, so Add, which does nothing, reports success.
            AdvertBaseBussinessResponse response = new AdvertBaseBussinessResponse();
            BaseBLL<Amazon_AdAdjustments> dal = new BaseBLL<Amazon_AdAdjustments>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            response.IsSuccess = true;
            // Resolves the account and service endpoint used by the API call.
            Amazon_AdAccount adAccountReq = GetAccountAndServiceUrlByProfileId(req.ProfileId);
            switch (req.OperateType)
            {
                case OperateTypeEnum.Add:
                    break;
                case OperateTypeEnum.Update:
                    // A JSON array with one campaign whose bidding.adjustments holds one predicate
                    // and percentage pair. campaignId and percentage are written unquoted, so they
                    // must be numeric text. Braces are doubled to escape them in the interpolated
                    // string.
                    string percentage = $"[{{\"campaignId\":{req.CampaignId},\"bidding\":{{\"adjustments\":[{{\"predicate\":\"{req.predicate}\",\"percentage\":{req.percentage}}}]}}}}]";
                    // Sends a partial update to the sponsored-products campaigns endpoint.
                    APIResponseBase responseKeywords = AdvertAPIBussiness.UpdatePartAdvert<APIResponseBase>(adAccountReq, percentage, AdvertApiTypeEnum.campaigns, CampaignTypeEnum.sp);
                    // The local row is changed only after the API reports SUCCESS, compared
                    // case-insensitively, which keeps local data in step with the remote side.
                    if (responseKeywords.code.ToUpper() == "SUCCESS")
                    {
                        string oldPercentage = string.Empty;
                        // Read before UpdateAmazon_AdAdjustments so the previous percentage can be
                        // passed along; oldPercentage stays empty when no local row exists.
                        // long.Parse throws on a non-numeric CampaignId.
                        Amazon_AdAdjustments responseModdifyModel = dal.GetObject(w => w.ProfileId == req.ProfileId && w.CampaignId == long.Parse(req.CampaignId) && w.Predicate == req.predicate);
                        if (!Equals(responseModdifyModel, null))
                        {
                            oldPercentage = responseModdifyModel.Percentage.ToString();
                        }
                        UpdateAmazon_AdAdjustments(req.ProfileId, req.CampaignId, req.percentage, req.predicate, tokenResponse.UserID, oldPercentage, req.platformType);
                        response.IsSuccess = true;
                    }
                    else
                    {
                        response.IsSuccess = false;
                        // The message uses the API's description, with details passed as the
                        // fallback value.
                        response.MessageData = "亚马逊广告组失败:" + StringHelper.NullToString(responseKeywords.description, StringHelper.NullToString(responseKeywords.details));
                    }
                    break;
                default:
                    // Any other operation type is rejected.
                    response.IsSuccess = false;
                    response.MessageData = "操作广告位类型参数不符合";
                    break;
            }
            return response;
        }
        public Amazon_AdKeywords GetAdKeywordsDetail(OperateTargetsReq req)
        {
            BaseBLL<Amazon_AdKeywords> dal = new BaseBLL<Amazon_AdKeywords>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            try
            {
                // Matches on profile, campaign and keyword ID. Any exception, including long.Parse
                // failing on non-numeric IDs, is logged and turned into a null result, so callers
                // must check for null.
                return dal.GetObject(w => w.ProfileId == req.ProfileId && w.CampaignId == long.Parse(req.CampaignId) && w.KeywordId == long.Parse(req.keywordId));
            }
            catch (Exception ex)
            {
                // The log module follows the caller's platform: AppAdvert for the app, Advert
                // otherwise.
                bool isMobilePlatformOper = req.platformType == OperPlatformTypeEnum.APP;
                LogHelper.LogError("", tokenResponse, isMobilePlatformOper ? ModuNameTypeEnum.AppAdvert : ModuNameTypeEnum.Advert, "AdvertBussiness->GetAdKeywordsDetail", Newtonsoft.Json.JsonConvert.SerializeObject(req), ex, req.platformType); return null;
            }
        }
        public List<Amazon_AdTargetExpression> GetAdTargetExpressionList(OperateTargetsReq req)
        {
            BaseBLL<Amazon_AdTargetExpression> dal = new BaseBLL<Amazon_AdTargetExpression>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            try
            {
                // Lists target expressions whose targetId equals req.keywordId for the given
                // profile and campaign. Errors are logged in the same way and return null rather
                // than an empty list.
                return dal.GetObjectList(w => w.ProfileId == req.ProfileId && w.CampaignId == long.Parse(req.CampaignId) && w.targetId == long.Parse(req.keywordId));
            }
            catch (Exception ex)
            {
                bool isMobilePlatformOper = req.platformType == OperPlatformTypeEnum.APP;
                LogHelper.LogError("GetAdTargetExpressionList", tokenResponse, isMobilePlatformOper ? ModuNameTypeEnum.AppAdvert : ModuNameTypeEnum.Advert, "AdvertBussiness->GetAdKeywordsDetail", Newtonsoft.Json.JsonConvert.SerializeObject(req), ex, req.platformType); return null;
            }
        }
        #endregion
    }
}
