/*
 * Builds per-seller advertising reports in SQL Server by assembling a T-SQL batch as text and
 * running it in a single BaseBLL call. GetList wraps GetDataTable, which pivots cost, sales,
 * orders and Acos into one column per day plus a total. GetExportDetailTable returns flat
 * per-record rows with derived click and cost rates instead. Both queries first map each seller to
 * its ad profiles and currency in a temp table, and both bind the comma-separated SellerID input
 * as numbered parameters through BuildInParameters. The connection string comes from
 * tokenResponse, which a constructor must fill, and it is passed through
 * DefaultFunction.ToDBConneactionDESDecrype on every query.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Response;
using QUASATOR.Model.Reports.Dto.AdReports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using SqlSugar;

namespace QUASATOR.Business.Reports.AdReports
{
    public class AdReportBussiness : BaseBussiness
    {

        public AdReportBussiness()
        {
            // Sets a property on the existing tokenResponse object, so this constructor depends on
            // the base class having already created it, and it points queries at MainDBConn.
            tokenResponse.DBconnstr = MainDBConn;
        }

        public AdReportBussiness(TokenResponse token)
        {
            // Queries then run against the DBconnstr carried by the caller's token.
            tokenResponse = token;
        }

        /// <summary>
        /// 获取数据展示的list
        /// </summary>
        public AllDataListResponse<dynamic, OtherDataDto> GetList(InputDto input)
        {
            AllDataListResponse<dynamic, OtherDataDto> result = new AllDataListResponse<dynamic, OtherDataDto>();

            try
            {
                var dataModel = GetDataTable(input);
                // GetList returns one dynamic object per row of the DataTable; the day column
                // descriptors are passed through unchanged for the client grid.
                result.List = CommonMethed.TransformDataTableToDynamicObject(dataModel.TableData);
                result.OtherData = dataModel.OtherData;

            }
            catch (Exception e)
            {

                throw e;
            }

            return result;
        }

        /// <summary>
        /// 获取数据展示的list
        /// </summary>
        public ExportDataTableDto GetDataTable(InputDto input)
        {
            ExportDataTableDto result = new ExportDataTableDto();
            BaseBLL<object> _dal = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            try
            {
                // The default order groups rows by seller and then by the fixed metric sort key, 1
                // to 4.
                string sortfiled = "SellerID asc, sort asc";
                if (!string.IsNullOrEmpty(input.SortField) && !string.IsNullOrEmpty(input.SortType))
                {
                    // Any SortType other than a trimmed, case-insensitive "desc" becomes "asc", so
                    // only these two keywords reach the ORDER BY.
                    string sortType = string.Equals(input.SortType.Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc";
                    // Day columns named yyyy-MM-dd contain '-', so they are bracket-quoted on the
                    // derived table alias s and placed after sort, which keeps each metric's rows
                    // together; any other field sorts first, with sort as the tiebreaker.
                    if (input.SortField.Contains("-") || input.SortField.Contains("总计"))
                    {
                        sortfiled = "sort asc,s.[" + input.SortField + "] " + sortType;
                    }
                    else
                    {
                        sortfiled = input.SortField + " " + sortType + ",sort asc";
                    }


                }
                List<SugarParameter> parameterList = new List<SugarParameter>();
                // A SellerID such as "'A', 'B'" becomes "@SellerID0,@SellerID1" with two
                // parameters, and both IN lists below reuse this text.
                string sellerIdList = BuildInParameters(input.SellerID, "@SellerID", parameterList);
                StringBuilder sbSql = new StringBuilder();
                // Existing temp tables are dropped first, so the batch can run again on a
                // connection where they still exist.
                sbSql.Append(@" if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#Amazon_AdAccount'))");
                sbSql.Append(@" drop table #Amazon_AdAccount ");
                sbSql.Append(@" if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#Amazon_AdReport'))");
                sbSql.Append(@" drop table #Amazon_AdReport");



                // Only valid accounts are used, matched on MerchantId plus MarketplaceId; distinct
                // keeps one row per seller, profile and currency.
                sbSql.Append(@" select distinct a.SellerID,b.ProfileId,b.CurrencyCode ");
                sbSql.Append(@" into #Amazon_AdAccount");
                sbSql.Append(@" from Amazon_Account a inner join Amazon_AdAccount b on a.MerchantId=b.MerchantId and a.MarketplaceId=b.MarketplaceId");
                sbSql.Append(@" where a.IsValid='1' and b.IsValid='1'");

                // The outer query merges the two branches into one row per seller, day and
                // currency; Acos starts as a zero placeholder and is filled in by the currency
                // update.
                sbSql.Append(@" select SellerID,ReportDate,CurrencyCode,SUM(cost) cost,SUM(sales) sales,SUM(Orders) Orders,MIN(acos) acos into #Amazon_AdReport  from  (");
                // In the product-ad branch, vcpm campaigns use the 14-day view-attributed figures;
                // all others use 7-day attribution and fall back to 14-day when the 7-day value is
                // null.
                sbSql.Append(@" select ad.SellerID SellerID,convert(varchar(10),a.ReportDate,120) ReportDate,sum(cost) cost,SUM(case when c.costType = 'vcpm' then isnull(a.viewAttributedSales14d,0)else isnull(a.attributedSales7d, a.attributedSales14d) end) Sales,sum(case when c.costType = 'vcpm' then isnull(a.viewAttributedConversions14d, 0) else isnull(a.attributedConversions7d, a.attributedConversions14d) end) as Orders,CONVERT(decimal(18,4), 0) Acos,ad.CurrencyCode CurrencyCode ");
                sbSql.Append(@" From Amazon_AdReport a inner join #Amazon_AdAccount ad on a.ProfileId=ad.ProfileId " +
                    @"inner join Amazon_AdProduct g on g.adId =a.KeyID and a.KeyType ='productAds' " +
                    @"inner join Amazon_AdCampaign c on c.campaignId =g.campaignId ");
                // The range is half-open, up to midnight after EndDate, so the whole of EndDate is
                // included: StartDate day 3 and EndDate day 5 give ">= day 3 00:00" and "< day 6
                // 00:00".
                sbSql.Append(@" where ad.SellerID in (" + sellerIdList + ") and  a.ReportDate>='" + input.StartDate.Date.ToString("yyyy-MM-dd 00:00:00") + "' and a.ReportDate<'" + input.EndDate.AddDays(1).Date.ToString("yyyy-MM-dd 00:00:00") + "' ");
                sbSql.Append(@" group by a.ProfileId,ad.SellerID,ad.CurrencyCode,convert(varchar(10),a.ReportDate,120) ");
                sbSql.Append(@" union all ");
                // The sponsored-brand branch reads campaign-level rows of valid campaigns and has
                // no vcpm case.
                sbSql.Append(@" select ad.SellerID SellerID,convert(varchar(10),a.ReportDate,120) ReportDate,sum(cost) cost,SUM(isnull(a.attributedSales7d,a.attributedSales14d)) Sales,sum(isnull(a.attributedConversions7d,a.attributedConversions14d)) as Orders,CONVERT(decimal(18,4), 0) Acos,ad.CurrencyCode CurrencyCode  ");
                sbSql.Append(@" From Amazon_AdReport a inner join #Amazon_AdAccount ad on a.ProfileId=ad.ProfileId inner join Amazon_AdCampaign c on c.campaignId =a.KeyID and a.KeyType ='campaigns' and a.adtype='sb' and c.IsValid='1' ");
                sbSql.Append(@" where ad.SellerID in (" + sellerIdList + ") and  a.ReportDate>='" + input.StartDate.Date.ToString("yyyy-MM-dd 00:00:00") + "' and a.ReportDate<'" + input.EndDate.AddDays(1).Date.ToString("yyyy-MM-dd 00:00:00") + "' ");
                sbSql.Append(@" group by a.ProfileId,ad.SellerID,ad.CurrencyCode,convert(varchar(10),a.ReportDate,120) ");
                sbSql.Append(@" ) T  ");
                sbSql.Append(@" group by SellerID,ReportDate,CurrencyCode ");

                // Cost and Sales are first multiplied by their own currency's rate. For RMB that
                // product is the final value; otherwise it is divided by the target currency's
                // rate, so cost 10 at rate 2 with a target rate of 4 gives 5. Rows whose
                // CurrencyCode has no CodeCurrency match are not updated and keep Acos 0.
                sbSql.Append(@" if(@Currency='RMB') begin");
                sbSql.Append(@" update #Amazon_AdReport set Sales=Sales*b.Rate,Cost=Cost*b.Rate,Acos=(case when isnull(Sales,0) >0 then cast(Cost/Sales as decimal(18,4)) else 0 end) From #Amazon_AdReport a inner join CodeCurrency b on a.CurrencyCode=b.EName end");
                sbSql.Append(@" else begin");
                sbSql.Append(@" declare @USDRate decimal(18,5)");
                // If @Currency has no CodeCurrency row, @USDRate stays null and the converted Cost
                // and Sales become null.
                sbSql.Append(@" select @USDRate=Rate from CodeCurrency where EName=@Currency");
                sbSql.Append(@" update #Amazon_AdReport set Sales=Sales*b.Rate/@USDRate,Cost=Cost*b.Rate/@USDRate,Acos=(case when isnull(Sales,0) >0 then cast(Cost/Sales as decimal(18,4)) else 0 end) From #Amazon_AdReport a inner join CodeCurrency b on a.CurrencyCode=b.EName end");

                // Each metric query gives one row per seller, with a label and a sort key that
                // fixes the metric's position within the seller.
                string sqlcost = @" select SellerID,'广告费' ReportType,1 sort ";
                string sqlSales = @" select SellerID,'广告销售额' ReportType,2 sort ";
                string sqlOrders = @" select SellerID,'广告订单量' ReportType,3 sort ";
                string sqlAcos = @" select SellerID,'广告Acos' ReportType,4 sort ";

                OtherDataDto otherData = new OtherDataDto();
                otherData.addColumns = new List<ColumnDto>();

                // columns is the outer select list, and sortColumns collects the only names later
                // accepted as SortField.
                string columns = "SellerID,ReportType";
                HashSet<string> sortColumns = new HashSet<string> { "SellerID", "ReportType", "TotalData" };
                // The loop adds one column per calendar day, inclusive at both ends, so a
                // three-day range gives three day columns.
                for (DateTime dTime = input.StartDate.Date; dTime <= input.EndDate.Date; dTime = dTime.AddDays(1))
                {
                    sortColumns.Add(dTime.ToString("yyyy-MM-dd"));
                    // Every output column is converted to varchar; Acos values are rounded to two
                    // decimals and given a '%' suffix, and other values are only cast.
                    columns += ",(case when ReportType = '广告Acos' then convert(varchar(20),convert(decimal(18,2),[" + dTime.ToString("yyyy-MM-dd") + "]))+'%' else convert(varchar(20),[" + dTime.ToString("yyyy-MM-dd") + "]) end) '" + dTime.ToString("yyyy-MM-dd") + "'";

                    sqlcost = sqlcost + ",(select sum(isnull(cost, 0)) from #Amazon_AdReport ad where ad.sellerid=a.sellerid and ad.reportDate= '" + dTime.ToString("yyyy-MM-dd") + "') as '" + dTime.ToString("yyyy-MM-dd") + "'";
                    sqlSales = sqlSales + ",(select  sum(isnull(Sales,0))  from #Amazon_AdReport ad where ad.sellerid=a.sellerid and ad.reportDate= '" + dTime.ToString("yyyy-MM-dd") + "') as '" + dTime.ToString("yyyy-MM-dd") + "'";
                    sqlOrders = sqlOrders + ",(select  sum(isnull(Orders,0))  from #Amazon_AdReport ad where ad.sellerid=a.sellerid and ad.reportDate= '" + dTime.ToString("yyyy-MM-dd") + "') as '" + dTime.ToString("yyyy-MM-dd") + "'";
                    // Acos is stored as a fraction, so it is multiplied by 100 here; max yields a
                    // single value when a seller has rows for the day in more than one currency.
                    sqlAcos = sqlAcos + ",(select  max(isnull(Acos,0)*100)  from #Amazon_AdReport ad where ad.sellerid=a.sellerid and ad.reportDate= '" + dTime.ToString("yyyy-MM-dd") + "') as '" + dTime.ToString("yyyy-MM-dd") + "'";
                    // addColumns tells the client which day columns to render, each 110px wide.
                    otherData.addColumns.Add(new ColumnDto() { title = dTime.ToString("yyyy-MM-dd"), dataIndex = dTime.ToString("yyyy-MM-dd"), width = "110px" });
                }
                columns += ",(case when ReportType = '广告Acos' then convert(varchar(20),convert(decimal(18,2),TotalData))+'%' else convert(varchar(20),TotalData) end) TotalData";
                // TotalData sums the seller's rows over the whole range, and group by a.sellerid
                // leaves one row per seller.
                sqlcost = sqlcost + ",(select  sum(isnull(cost,0)) from #Amazon_AdReport ad where ad.sellerid=a.sellerid) as TotalData  from #Amazon_AdReport a  group by a.sellerid ";
                sqlSales = sqlSales + ",(select  sum(isnull(Sales,0))  from #Amazon_AdReport ad where ad.sellerid=a.sellerid) as TotalData  from #Amazon_AdReport a  group by a.sellerid ";
                sqlOrders = sqlOrders + ",(select  sum(isnull(Orders,0))  from #Amazon_AdReport ad where ad.sellerid=a.sellerid) as TotalData  from #Amazon_AdReport a  group by a.sellerid ";
                // The Acos total is the plain mean of the row percentages, so days at 10% and 30%
                // give 20% whatever their cost or sales.
                sqlAcos = sqlAcos + ",(select  sum(isnull(Acos,0)*100)/count(*) from #Amazon_AdReport ad where ad.sellerid=a.sellerid) as TotalData  from #Amazon_AdReport a  group by a.sellerid ";

                // A SortField that is not a known column falls back to the default order, so names
                // outside the generated columns are not used for sorting.
                if (!string.IsNullOrEmpty(input.SortField) && !sortColumns.Contains(input.SortField))
                {
                    sortfiled = "SellerID asc, sort asc";
                }
                string sql = "";
                // A null or empty AdDataType selects all four metrics in their fixed order.
                if (input.AdDataType == null || input.AdDataType.Count == 0)
                {
                    sql = " select " + columns + " from (" + sqlcost + " union all " + sqlSales + " union all " + sqlOrders + " union all " + sqlAcos + ")s order by " + (!string.IsNullOrEmpty(sortfiled) ? sortfiled : "SellerID asc, sort asc");
                }
                else
                {
                    // zd counts iterations so that only the first item is appended without a
                    // leading "union all".
                    int zd = 1;
                    foreach (var r in input.AdDataType)
                    {
                        if (zd == 1)
                        {
                            if (r == "广告费")
                            {
                                sql += sqlcost;
                            }
                            else if (r == "广告销售额")
                            {
                                sql += sqlSales;
                            }
                            else if (r == "广告订单量")
                            {
                                sql += sqlOrders;
                            }
                            else if (r == "广告Acos")
                            {
                                sql += sqlAcos;
                            }
                        }
                        else
                        {
                            if (r == "广告费")
                            {
                                sql += " union all " + sqlcost;
                            }
                            else if (r == "广告销售额")
                            {
                                sql += " union all " + sqlSales;
                            }
                            else if (r == "广告订单量")
                            {
                                sql += " union all " + sqlOrders;
                            }
                            else if (r == "广告Acos")
                            {
                                sql += " union all " + sqlAcos;
                            }
                        }
                        zd++;
                    }

                    // The chosen metric queries are wrapped in the same select list and ordering
                    // as the full report.
                    sql = " select  " + columns + "  from (" + sql + ")s order by " + (!string.IsNullOrEmpty(sortfiled) ? sortfiled : "SellerID asc, sort asc");
                }

                sbSql.Append(sql);
                // @Currency is bound last; a null Currency becomes an empty string and takes the
                // non-RMB branch.
                parameterList.Add(new SugarParameter("@Currency", input.Currency ?? ""));
                SugarParameter[] parameters = parameterList.ToArray();
                // The whole batch runs in one call so the temp tables persist between its
                // statements; the final select is the only statement that returns rows, so
                // Tables[0] holds the report.
                DataSet ds = _dal.GetDataSetAll(sbSql.ToString(), parameters);
                result.TableData = ds.Tables[0];
                result.OtherData = otherData;

            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }
        /// <summary>
        /// 获取导出数据表
        /// </summary>
        public DataTable GetExportDetailTable(InputDto input)
        {
            BaseBLL<object> _dal = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            try
            {
                List<SugarParameter> parameterList = new List<SugarParameter>();
                string sellerIdList = BuildInParameters(input.SellerID, "@SellerID", parameterList);
                StringBuilder sbSql = new StringBuilder();
                sbSql.Append(" if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#Amazon_AdAccount')) drop table #Amazon_AdAccount \n");
                sbSql.Append(" if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#Summary')) drop table  #Summary \n");
                sbSql.Append(" select distinct a.SellerID,b.ProfileId,b.CurrencyCode \n");
                sbSql.Append(" into #Amazon_AdAccount \n");
                sbSql.Append(" from Amazon_Account a inner join Amazon_AdAccount b on a.MerchantId=b.MerchantId and a.MarketplaceId=b.MarketplaceId \n");
                sbSql.Append("  where a.IsValid='1' and b.IsValid='1' \n");

                // #Summary keeps one row per report record; sponsored-brand rows take 14-day
                // conversions and sales, and the others take 7-day. CPC, CvRate, CTR and ACoS
                // start at zero.
                sbSql.Append(" select ad.SellerID,b.KeyID,b.ReportDate ReportDate ,ad.CurrencyCode,b.Impressions Impressions,b.Clicks Clicks,b.cost Cost,case adtype when 'sb' then b.attributedConversions14d else b.attributedConversions7d end Orders,case adtype when 'sb' then b.attributedSales14d else b.attributedSales7d end Sales, \n");
                sbSql.Append(" cast(0.00 as decimal(18,2)) CPC,cast(0.00 as decimal(18,2)) CvRate,cast(0.00 as decimal(18,2)) CTR,cast(0.00 as decimal(18,2)) ACoS \n");
                sbSql.Append(" into #Summary from Amazon_AdReport b  inner join #Amazon_AdAccount ad on b.ProfileId=ad.ProfileId \n");
                // Dates are compared as style-120 text against StartDate and EndDate at midnight.
                // Only sponsored-brand campaign rows and product-ad rows with a null adtype are
                // kept, and no currency conversion is applied here.
                sbSql.Append(" where ad.SellerID in(" + sellerIdList + ") and Convert(varchar,ReportDate,120) <='" + input.EndDate.ToString("yyyy-MM-dd 00:00:00") + "' and Convert(varchar,ReportDate,120)>='" + input.StartDate.ToString("yyyy-MM-dd") + " 00:00:00'  and  ((KeyType='campaigns' and adtype='sb') or (KeyType='productAds' and adtype is null)) \n");

                // Each rate is zero when its divisor is null or zero and is rounded to two
                // decimals; CPC is Cost/Clicks, so cost 5 over 20 clicks gives 0.25. CvRate, CTR
                // and ACoS are scaled to percentages.
                sbSql.Append(" update #Summary set CPC=cast(case ISNULL(s.Clicks,0) when 0 then 0.00 else s.Cost/cast(S.Clicks  as decimal(18,4))  end as decimal(18,2)), \n");
                sbSql.Append(" CvRate=cast(case ISNULL(s.Clicks,0) when 0 then 0.00 else s.Orders/cast(S.Clicks  as decimal(18,4)) end*100 as decimal(18,2)), \n");
                sbSql.Append(" CTR=cast(case ISNULL(s.Impressions,0) when 0 then 0.00 else s.Clicks/cast(S.Impressions  as decimal(18,4))  end*100 as decimal(18,2)), \n");
                sbSql.Append(" ACoS=cast(case ISNULL(s.Sales,0) when 0 then 0.00 else s.Cost/cast(S.Sales  as decimal(18,4)) end*100 as decimal(18,2)) \n");
                sbSql.Append(" from #Summary s \n");

                // The sku comes from the product-ad join. The campaign is found either through the
                // product's campaignId or directly by KeyID for campaign rows, and the portfolio
                // name is null when there is no match.
                sbSql.Append(" select  s.SellerID,d.sku,convert(varchar(10),s.ReportDate,120) ReportDate,c.name,c.targetingType,c.state,s.CurrencyCode,c.startDate,c.endDate,c.dailyBudget,p.name PortfolioName,s.Impressions,s.Clicks,s.Cost,s.Orders,s.Sales,s.CPC,s.CvRate,s.CTR,s.ACoS \n");
                sbSql.Append(" from #Summary s  left join Amazon_AdProduct d on s.KeyID = d.adId " +
                    " left join Amazon_AdCampaign c  on d.campaignId =c.campaignId or s.KeyID = c.campaignId " +
                    " left join Amazon_AdPortfolio p on c.portfolioId=p.portfolioId " +
                    " where 1=1 and s.KeyID IS NOT NULL order by s.ReportDate desc \n");

                DataSet ds = _dal.GetDataSetAll(sbSql.ToString(), parameterList.ToArray());
                return ds.Tables[0];
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private static string BuildInParameters(string values, string prefix, List<SugarParameter> parameters)
        {
            List<string> names = new List<string>();
            foreach (string item in (values ?? "").Split(','))
            {
                string value = item.Trim();
                if (value.Length >= 2 && value.StartsWith("'") && value.EndsWith("'"))
                {
                    value = value.Substring(1, value.Length - 2);
                }
                if (value.Length == 0)
                {
                    continue;
                }
                string name = prefix + names.Count;
                parameters.Add(new SugarParameter(name, value));
                names.Add(name);
            }
            return names.Count == 0 ? "NULL" : string.Join(",", names);
        }

    }
}
