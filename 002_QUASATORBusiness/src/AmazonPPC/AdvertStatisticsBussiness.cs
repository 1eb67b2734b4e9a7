/*
 * Builds T-SQL batches that total advertising sales amount, sales quantity and cost per report
 * date for a chosen set of valid seller ad accounts, runs them against the user's database and
 * returns the result sets. Each method first loads seller, ad profile and currency rows into a
 * temp table through a dynamic exec, narrowed by seller IDs or profile IDs that
 * EscapeNestedSqlValues quotes for two levels of string literals. It then loads daily figures, may
 * rescale money through CodeCurrency rates, and ends with grouped selects. The connection string
 * comes from the token given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model.AmazonPPC.Request;
using QUASATOR.Model.AmazonPPC.Response;
using QUASATOR.Model.Response;

namespace QUASATOR.Business.AmazonPPC
{
    public class AdvertStatisticsBussiness : BaseBussiness
    {
        /// <summary>
        /// Keeps the token so every query method can decrypt its DBconnstr into a connection
        /// string; with a null token each query method fails when it reaches that property.
        /// </summary>
        public AdvertStatisticsBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }

        #region     首页-广告统计
        /// <summary>
        /// 首页-广告统计
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="SellerIDList"></param>
        /// <param name="OrderCurrency"></param>
        /// <param name="refresh"></param>
        /// <returns></returns>
        public DataSet GetAdsStatistics(string userId, List<string> SellerIDList, string OrderCurrency, bool refresh = false)
        {
            // Returns two tables from one batch: per-date sums of SalesAmount, SalesQty and Cost
            // ordered by date, then one row with the same sums over the whole window.
            StringBuilder strSql = new StringBuilder();
            // With refresh set, Pro_AdsCurveStatistics runs at the head of the same batch, ahead
            // of the selects below; only the user ID comes from the caller and its other arguments
            // are fixed.
            if (refresh)
            {
                strSql.Append("exec Pro_AdsCurveStatistics 1,'',@InputUserID,'' ");
            }
            // The window comes from the web server's local clock: run on day D, it spans D-32
            // through D-2 at midnight, both ends inclusive, which is 31 report dates.
            SqlParameter[] parameters = {
                                            new SqlParameter("@ConvertCurrency", OrderCurrency),
                                            new SqlParameter("@InputUserID", userId),
                                            new SqlParameter("@MinStaSiteTime", DateTime.Now.AddDays(-32).ToString("yyyy-MM-dd")+" 00:00:00"),
                                            new SqlParameter("@MaxShowStaSiteTime", DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd") + " 00:00:00")
                                        };

            // Any leftover copies of the temp tables in this session are dropped before they are
            // created. The account query is kept as text in @sqlaccount so a seller filter can be
            // appended before exec; ''1'' inside that text becomes the literal '1' when it runs.
            strSql.Append(@"
                                if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#HistoryOrderCurveTime'))
	                            drop table #HistoryOrderCurveTime
                                if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#ResultData'))
	                            drop table #ResultData

                                CREATE TABLE #HistoryOrderCurveTime(
	                            SellerID varchar(50) NOT NULL,	
	                            ProfileId varchar(30),
	                            CurrencyCode varchar(10),
	                            )

                                declare @sqlaccount varchar(max)
                                     set @sqlaccount='insert into #HistoryOrderCurveTime(SellerID,ProfileId,CurrencyCode)
                                     select distinct a.SellerID,b.ProfileId,b.CurrencyCode from Amazon_Account a inner join Amazon_AdAccount b on a.MerchantId=b.MerchantId and a.MarketplaceId=b.MarketplaceId
                                     where a.IsValid=''1'' and b.IsValid=''1'' '
                                ");

            // With a null or empty list no filter is appended, so every valid seller and ad
            // account pair in the database is included.
            if (SellerIDList != null && SellerIDList.Count > 0)
            {
                // Sellers A1 and B2 append and a.SellerID in (''A1'',''B2'') to @sqlaccount, which
                // the exec then reads as in ('A1','B2').
                strSql.Append(" set @sqlaccount = @sqlaccount + '  and a.SellerID in (''" + string.Join("'',''", EscapeNestedSqlValues(SellerIDList)) + "'')  '");
            }

            // The pre-aggregated AdsCurvePreStatistics rows are loaded through a second dynamic
            // statement that splices in the window bounds as literals. The parameters are already
            // 'yyyy-MM-dd 00:00:00' strings, so CONVERT to varchar keeps them as they are, and
            // each row takes the currency of its seller's ad account.
            strSql.Append(@"         
                                 exec(@sqlaccount)
  
                                  CREATE TABLE #ResultData(
                                    [ID] bigint,
	                                [SellerID] varchar(50) NOT NULL,
	                                [ReportDate] date ,
	                                [SalesAmount] decimal(18, 2),
	                                [SalesQty] int ,
	                                [Cost] decimal(18, 2),
	                                [ACoS] decimal(18, 4),
	                                [LastUpdteTime] datetime ,
	                                [Currency] [varchar](10) 
                                  )

                                  declare @sql varchar(2000)
                                 set @sql=' insert into #ResultData(ID,SellerID,ReportDate,SalesAmount,SalesQty,Cost,ACoS,LastUpdteTime,Currency)
                                   select a.ID,a.SellerID,a.ReportDate,a.SalesAmount,a.SalesQty,a.Cost,a.ACoS,a.LastUpdteTime,b.CurrencyCode  From AdsCurvePreStatistics a 
                                   inner join #HistoryOrderCurveTime b on a.SellerID=b.SellerID
                                   where a.ReportDate>='''+CONVERT(varchar(50),@MinStaSiteTime)+'''
                                   and  a.ReportDate<='''+CONVERT(varchar(50),@MaxShowStaSiteTime)+'''
                                   '
                                  exec(@sql)");

            // A given currency, and a null one too since null differs from "", rescales each row
            // as amount times its own currency's Rate divided by the target's Rate: 100 at Rate
            // 0.5 with a target Rate of 2 gives 25. Rows whose currency has no CodeCurrency entry
            // are skipped by the inner join and stay unchanged, and if the target name matches no
            // row @USDRate stays null, which makes every converted amount null.
            if (OrderCurrency != "")
            {
                strSql.Append(@"    declare @USDRate decimal(18,5)
                                      select @USDRate=Rate from CodeCurrency where EName=@ConvertCurrency
                                      update #ResultData set SalesAmount=SalesAmount*b.Rate/@USDRate,Cost=Cost*b.Rate/@USDRate From #ResultData a inner join CodeCurrency b on a.Currency=b.EName    ");
            }
            else
            {
                // With no currency given, amounts are put into USD only when more than one seller
                // is listed; for a single seller, or for a null or empty list, they stay in each
                // row's own currency.
                if (SellerIDList != null && SellerIDList.Count > 0 && SellerIDList.Count != 1)
                {
                    strSql.Append(@"    declare @USDRate decimal(18,5)
                                      select @USDRate=Rate from CodeCurrency where EName='USD'
                                      update #ResultData set SalesAmount=SalesAmount*b.Rate/@USDRate,Cost=Cost*b.Rate/@USDRate From #ResultData a inner join CodeCurrency b on a.Currency=b.EName    ");
                }
            }

            // The first select gives one row per ReportDate and the second a single row of totals,
            // so callers read Tables[0] and Tables[1].
            strSql.Append(@"
                                  select ReportDate,SUM(SalesAmount) SalesAmount,SUM(SalesQty) SalesQty,SUM(Cost) Cost  From #ResultData
                                  group by ReportDate
                                  order by ReportDate
   
                                  select SUM(SalesAmount) SalesAmount,SUM(SalesQty) SalesQty,SUM(Cost) Cost from #ResultData");
            try
            {
                // The connection string is decrypted from the token on each call, and all
                // statements above run as one batch with the four parameters.
                return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 获取当前店铺的开始日期至今的按照站点的数据
        /// </summary>
        /// <param name="SellerIDList"></param>
        /// <param name="OrderCurrency"></param>
        /// <returns></returns>
        public DataSet GetAdsStatisticsSiteDay(List<string> SellerIDList, string OrderCurrency)
        {
            // Gives the same two-table shape as GetAdsStatistics, but only for yesterday by the
            // database server's clock, read from the raw Amazon_AdReport rows rather than the
            // pre-aggregated table.
            string strSql = @" if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#HistoryOrderCurveTime'))
                                  drop table  #HistoryOrderCurveTime
                           if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#AdsCurveStaData'))
                                drop table  #AdsCurveStaData
                            CREATE TABLE #HistoryOrderCurveTime(
	                            SellerID varchar(50) NOT NULL,	
	                            ProfileId varchar(30),
	                            CurrencyCode varchar(10),
	                        )

                            declare @sqlaccount varchar(max)
                            --店铺名称，店铺广告id，币种放入临时表
                             set @sqlaccount='
                             insert into #HistoryOrderCurveTime(SellerID,ProfileId,CurrencyCode)
                             select distinct a.SellerID,b.ProfileId,b.CurrencyCode from Amazon_Account a inner join Amazon_AdAccount b on a.MerchantId=b.MerchantId and a.MarketplaceId=b.MarketplaceId
                             where a.IsValid=''1'' and b.IsValid=''1''
                             '";
            // The seller filter works as in GetAdsStatistics, and a null or empty list again keeps
            // every valid account.
            if (SellerIDList != null && SellerIDList.Count > 0)
            {
                strSql += " set @sqlaccount=@sqlaccount+'  and a.SellerID in (''" + string.Join("'',''", EscapeNestedSqlValues(SellerIDList)) + "'')  '";
            }
            // Sponsored-brand rows ('sb') take 14-day attributed sales and conversions and all
            // others take 7-day values; only campaign-level sb rows and product-ad rows with no
            // adtype are summed. The added columns are filled by matching ProfileId, and
            // SalesAmount and SalesQty are copied from Sales and Orders so the final selects have
            // values even when no conversion follows.
            strSql += @"
                            exec(@sqlaccount)

                            --得到站点当天时间报表
                            select a.ProfileId,a.ReportDate,sum(cost) cost,isnull(SUM(case adtype when 'sb' then attributedSales14d else attributedSales7d end),0) Sales
                            ,isnull(SUM(case adtype when 'sb' then attributedConversions14d else attributedConversions7d end),0) Orders
                            into #AdsCurveStaData From Amazon_AdReport a inner join #HistoryOrderCurveTime b on a.ProfileId=b.ProfileId
                            where a.ReportDate=convert(varchar,getdate()-1,23) and ((a.KeyType='campaigns' and adtype='sb') or (a.KeyType='productAds' and adtype is null))
                            group by a.ProfileId,a.ReportDate
  
	                        alter table #AdsCurveStaData add SellerID varchar(50)
	                        alter table #AdsCurveStaData add Currency varchar(10)
                            alter table #AdsCurveStaData add [SalesAmount] decimal(18, 2)
	                        alter table #AdsCurveStaData add [SalesQty] int 
                            
                               --更新临时表的店铺和币种
                              update #AdsCurveStaData set SellerID=b.SellerID,Currency=b.CurrencyCode,SalesAmount=Sales,SalesQty=Orders from #AdsCurveStaData a inner join #HistoryOrderCurveTime b on a.ProfileId=b.ProfileId
                              
                            ";
            // The conversion reads the untouched Sales column rather than SalesAmount, so running
            // it after the copy above does not apply any rate twice.
            if (OrderCurrency != "")
            {
                strSql += @"   declare @USDRate decimal(18,5)
                                  select @USDRate=Rate from CodeCurrency where EName=@ConvertCurrency
                                  update #AdsCurveStaData set SalesAmount=Sales*b.Rate/@USDRate,Cost=Cost*b.Rate/@USDRate From #AdsCurveStaData a inner join CodeCurrency b on a.Currency=b.EName 
                    ";
            }
            else
            {
                // Unlike GetAdsStatistics, a single listed seller is enough here to put amounts
                // into USD when no currency is given.
                if (SellerIDList != null && SellerIDList.Count > 0)
                {
                    strSql += @"   declare @USDRate decimal(18,5)
                                  select @USDRate=Rate from CodeCurrency where EName='USD'
                                  update #AdsCurveStaData set SalesAmount=Sales*b.Rate/@USDRate,Cost=Cost*b.Rate/@USDRate From #AdsCurveStaData a inner join CodeCurrency b on a.Currency=b.EName 
                    ";
                }
            }
            // Returns per-date sums, which is one date at most here, followed by a totals row.
            strSql += @" select ReportDate,SUM(SalesAmount) SalesAmount,SUM(SalesQty) SalesQty,SUM(Cost) Cost from #AdsCurveStaData     group by ReportDate  order by ReportDate
	                            select  SUM(SalesAmount) SalesAmount,SUM(SalesQty) SalesQty,SUM(Cost) Cost from #AdsCurveStaData   ";
            // Only the currency is a parameter, since the report date comes from getdate() inside
            // the SQL.
            SqlParameter[] parameters = {
                                            new SqlParameter("@ConvertCurrency", OrderCurrency),
                                        };
            try
            {
                return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strSql, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 获取自己选择广告账号的碎片化的统计数据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public List<QueryHomeAdvertStatisticsResponse> GetAdsWebHomeStatistics(QueryAdvertStatisticsReq req)
        {
            // Returns one row per report date, newest first, for the sellers that own the
            // requested ad profiles, converted to req.Currency.
            StringBuilder strSql = new StringBuilder();
            if (req.IsRefresh)
            {
                strSql.Append("exec Pro_AdsCurveStatistics 1,'',@InputUserID,'' ");
            }
            // The start and end dates are passed exactly as the request holds them, and the
            // dynamic statement below compares them as text against ReportDate.
            SqlParameter[] parameters = {
                                            new SqlParameter("@ConvertCurrency", req.Currency),
                                            new SqlParameter("@InputUserID", req.UserID),
                                            new SqlParameter("@MinStaSiteTime", req.StartReportDate),
                                            new SqlParameter("@MaxShowStaSiteTime", req.EndReportDate)
                                        };

            // Both temp tables are dropped if left over from an earlier batch in this session, and
            // then created before the account query fills the first one.
            strSql.Append(@"  if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#AdvertAccountDataTemp'))
	                            drop table #AdvertAccountDataTemp
                                if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#ResultData'))
	                            drop table #ResultData

                                CREATE TABLE #AdvertAccountDataTemp(
	                            SellerID varchar(50) NOT NULL,	
	                            ProfileId varchar(30),
	                            CurrencyCode varchar(10),
	                            )

							    CREATE TABLE #ResultData(
                                    [ID] bigint,
	                                [SellerID] varchar(50) NOT NULL,
	                                [ReportDate] date ,
	                                [SalesAmount] decimal(18, 2),
	                                [SalesQty] int ,
	                                [Cost] decimal(18, 2),
	                                [ACoS] decimal(18, 4),
	                                [LastUpdteTime] datetime ,
	                                [Currency] [varchar](10) 
                                  )
                                 declare @sql varchar(max)
                                declare @sqlaccount varchar(max)
                                     set @sqlaccount='insert into #AdvertAccountDataTemp(SellerID,ProfileId,CurrencyCode)
                                     select distinct a.SellerID,b.ProfileId,b.CurrencyCode from Amazon_Account a inner join Amazon_AdAccount b on a.MerchantId=b.MerchantId and a.MarketplaceId=b.MarketplaceId
                                     where a.IsValid=''1'' and b.IsValid=''1'' '");

            // The profile filter is always appended. A null ProfileIdList throws
            // ArgumentNullException from Select before any SQL runs, and an empty list yields in
            // (''), which matches only an empty ProfileID.
            strSql.Append(" set @sqlaccount = @sqlaccount + '  and b.ProfileID in (''" + string.Join("'',''", EscapeNestedSqlValues(req.ProfileIdList)) + "'')  '");

            // REPLACE doubles any quote in the date text before it is spliced into @sql. Rows are
            // matched on SellerID, so the chosen profiles only decide which sellers appear and
            // each such seller brings in all of its pre-aggregated rows. Conversion to
            // @ConvertCurrency always runs here, with the same rate formula as GetAdsStatistics.
            strSql.Append(@"exec(@sqlaccount)  
                                   set @sql = ' insert into #ResultData(ID,SellerID,ReportDate,SalesAmount,SalesQty,Cost,ACoS,LastUpdteTime,Currency)
                                   select a.ID, a.SellerID, a.ReportDate, a.SalesAmount, a.SalesQty, a.Cost, a.ACoS, a.LastUpdteTime, b.CurrencyCode  From AdsCurvePreStatistics a
                                   inner join #AdvertAccountDataTemp b on a.SellerID=b.SellerID
                                   where a.ReportDate >= '''+REPLACE(CONVERT(varchar(50),@MinStaSiteTime),'''','''''')+'''
                                   and  a.ReportDate <= '''+REPLACE(CONVERT(varchar(50),@MaxShowStaSiteTime),'''','''''')+''''
                                   exec(@sql)

                                   declare @USDRate decimal(18, 5)
                                select @USDRate = Rate from CodeCurrency where EName = @ConvertCurrency
                                update #ResultData set SalesAmount=SalesAmount*b.Rate/@USDRate,Cost=Cost*b.Rate/@USDRate From #ResultData a inner join CodeCurrency b on a.Currency=b.EName 

                                  select ReportDate, SUM(SalesAmount) SalesAmount, SUM(SalesQty) SalesQty, SUM(Cost) Cost  From #ResultData
                                  group by ReportDate
                                  order by ReportDate  desc
");
            try
            {
                DataSet datas= UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strSql.ToString(), parameters);
                // Only the first table is read and each row is mapped to a
                // QueryHomeAdvertStatisticsResponse.
                return datas.Tables[0].ToDataList<QueryHomeAdvertStatisticsResponse>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取自己选择广告账号的今天的和昨天的报表（根据站点统计）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public DataSet GetAdsWebHomeStatisticsSiteDay(QueryAdvertStatisticsReq req)
        {
            // Returns one table with a row for each of up to three dates: the end date, the day
            // before it and the same weekday one week earlier, totalled across the requested
            // profiles.
            string strSql = @" if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#AdvertAccountDataTemp'))
                                  drop table  #AdvertAccountDataTemp
                           if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#AdsCurveStaData'))
                                drop table  #AdsCurveStaData
                            CREATE TABLE #AdvertAccountDataTemp(
	                            SellerID varchar(50) NOT NULL,	
	                            ProfileId varchar(30),
	                            CurrencyCode varchar(10),
	                        )

                            declare @sqlaccount varchar(max)
                            --店铺名称，店铺广告id，币种放入临时表
                             set @sqlaccount='
                             insert into #AdvertAccountDataTemp(SellerID,ProfileId,CurrencyCode)
                             select distinct a.SellerID,b.ProfileId,b.CurrencyCode from Amazon_Account a inner join Amazon_AdAccount b on a.MerchantId=b.MerchantId and a.MarketplaceId=b.MarketplaceId
                             where a.IsValid=''1'' and b.IsValid=''1''
                             '";
            // As in GetAdsWebHomeStatistics, the filter is always appended, so a null
            // ProfileIdList throws before any query runs.
            strSql += " set @sqlaccount=@sqlaccount+'  and b.ProfileID in (''" + string.Join("'',''", EscapeNestedSqlValues(req.ProfileIdList)) + "'')  '";
            // Product-ad rows are linked to their campaign through Amazon_AdProduct, and campaigns
            // with costType 'vcpm' use 14-day view-attributed sales and conversions, with null
            // counted as 0. Sponsored-brand campaign rows have no product match, but their adtype
            // branch is taken first anyway. The end date and the day before are loaded by two
            // separate statements, and the week-earlier figures come from AdsCurvePreStatistics
            // summed per profile.
            strSql += @" exec(@sqlaccount)

                            --得到当天时间报表
                            select a.ProfileId,a.ReportDate,sum(cost) cost,
                           isnull(SUM(  case adtype when 'sb'   then attributedSales14d   else case when c.costType='vcpm' then  isnull(a.viewAttributedSales14d, 0) else attributedSales7d 	   end    end),0) Sales,
                           isnull(SUM(case adtype when 'sb' then attributedConversions14d else case when c.costType='vcpm' then  isnull(a.viewAttributedConversions14d, 0) else attributedConversions7d end end),0) Orders
                           into #AdsCurveStaData From Amazon_AdReport a 
                           inner join #AdvertAccountDataTemp b on a.ProfileId=b.ProfileId
                           left join Amazon_AdProduct  ap on a.KeyID=ap.adId  and a.KeyType='productAds'
                           left join Amazon_AdCampaign c on ap.campaignId=c.campaignId
                            where a.ReportDate = @EndReportDate and ((a.KeyType='campaigns' and adtype='sb') or (a.KeyType='productAds' and adtype is null))
                            group by a.ProfileId,a.ReportDate
                            

                            --得到站点昨天时间报表（不用between的原因是15390比较慢，查询一分钟，这样查询10秒）
                             insert #AdsCurveStaData  select a.ProfileId,a.ReportDate,sum(cost) cost,
                           isnull(SUM(  case adtype when 'sb'   then attributedSales14d   else case when c.costType='vcpm' then  isnull(a.viewAttributedSales14d, 0) else attributedSales7d 	   end    end),0) Sales,
                           isnull(SUM(case adtype when 'sb' then attributedConversions14d else case when c.costType='vcpm' then  isnull(a.viewAttributedConversions14d, 0) else attributedConversions7d end end),0) Orders
                            From Amazon_AdReport a 
                           inner join #AdvertAccountDataTemp b on a.ProfileId=b.ProfileId
                           left join Amazon_AdProduct  ap on a.KeyID=ap.adId  and a.KeyType='productAds'
                           left join Amazon_AdCampaign c on ap.campaignId=c.campaignId
                            where a.ReportDate = @StartReportDate  and ((a.KeyType='campaigns' and adtype='sb') or (a.KeyType='productAds' and adtype is null))
                            group by a.ProfileId,a.ReportDate

                           ---环比日期
                           --- insert #AdsCurveStaData   select b.ProfileId,a.ReportDate,sum(cost) cost,sum(SalesAmount) Sales,sum(SalesQty) Orders
                           ---  from AdsCurvePreStatistics a 
                           --- inner join #AdvertAccountDataTemp b on a.SellerID=b.SellerID
                           --- where a.ReportDate=@MonthEndReportDate
                           --- group by b.ProfileId,a.ReportDate

                          ---上周同日
                           insert #AdsCurveStaData   
                           select b.ProfileId,a.ReportDate,sum(cost) cost,sum(SalesAmount) Sales,sum(SalesQty) Orders from AdsCurvePreStatistics a 
                           inner join #AdvertAccountDataTemp b on a.SellerID=b.SellerID
                           where a.ReportDate=@WeekEndReportDate
                           group by b.ProfileId,a.ReportDate
  
	                        alter table #AdsCurveStaData add SellerID varchar(50)
	                        alter table #AdsCurveStaData add Currency varchar(10)
                            alter table #AdsCurveStaData add [SalesAmount] decimal(18, 2)
	                        alter table #AdsCurveStaData add [SalesQty] int 
                            
                               --更新临时表的店铺和币种
                              update #AdsCurveStaData set SellerID=b.SellerID,Currency=b.CurrencyCode,SalesAmount=Sales,SalesQty=Orders from #AdsCurveStaData a inner join #AdvertAccountDataTemp b on a.ProfileId=b.ProfileId
                              
                            ";
                // The conversion to req.Currency runs unconditionally and uses the same rate
                // formula as the other methods.
                strSql += @"   declare @USDRate decimal(18,5)
                                  select @USDRate=Rate from CodeCurrency where EName=@ConvertCurrency
                                  update #AdsCurveStaData set SalesAmount=Sales*b.Rate/@USDRate,Cost=Cost*b.Rate/@USDRate From #AdsCurveStaData a inner join CodeCurrency b on a.Currency=b.EName 
                    ";
            
            // Rows are ordered oldest first, so the week-earlier date leads the result.
            strSql += @" select ReportDate,SUM(SalesAmount) SalesAmount,SUM(SalesQty) SalesQty,SUM(Cost) Cost from #AdsCurveStaData     group by ReportDate  order by ReportDate ";
            // For an EndReportDate on the 10th, @StartReportDate is the 9th and @WeekEndReportDate
            // the 3rd. A value that DateTime.Parse cannot read throws FormatException before the
            // query runs.
            SqlParameter[] parameters = {
                                            new SqlParameter("@ConvertCurrency", req.Currency),
                                            new SqlParameter("@StartReportDate", DateTime.Parse(req.EndReportDate).AddDays(-1).ToString("yyyy-MM-dd")),
                                            new SqlParameter("@EndReportDate", DateTime.Parse(req.EndReportDate).ToString("yyyy-MM-dd")),
                                            new SqlParameter("@MonthEndReportDate", DateTime.Parse(req.EndReportDate).AddMonths(-1).ToString("yyyy-MM-dd")),
                                            new SqlParameter("@WeekEndReportDate", DateTime.Parse(req.EndReportDate).AddDays(-7).ToString("yyyy-MM-dd"))
                                        };
            try
            {
                // The whole batch runs on the user's database with the connection string decrypted
                // from the token.
                return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strSql, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #endregion

        /// <summary>
        /// 转义嵌入动态SQL字符串中的值（外层字面量和exec内层字面量各一次）
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private static IEnumerable<string> EscapeNestedSqlValues(IEnumerable<string> values)
        {
            // Each quote becomes four because the value passes through two literals: O'Brien is
            // written as O''''Brien, the outer set makes @sqlaccount hold O''Brien, and the exec
            // turns that back into O'Brien. A null entry becomes an empty string.
            return values.Select(s => (s ?? string.Empty).Replace("'", "''''"));
        }
    }
}
