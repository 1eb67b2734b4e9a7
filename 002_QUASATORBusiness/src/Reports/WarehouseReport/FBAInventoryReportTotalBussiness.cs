/*
 * Builds a per-store inventory summary report over a date range. GetDataTable runs one SQL batch
 * that aggregates FBAInventoryReport rows through temp tables and returns four result sets in
 * order: total count, one page of per-store totals, per-store-and-disposition detail rows, and
 * footer sums. GetList maps those sets to DTOs and computes turnover, inventory days, sales rate
 * and moving-SKU ratio in C#. It then hangs detail rows under their store row by MerchantId.
 * GetSellerStatisticDateList runs a separate query listing each store's first and last covered
 * day. Both data methods shift input.EndDate to a month end before querying, which changes the
 * caller's object.
 */
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Reports.Dto.WarehouseReport.FBAInventoryReportTotal;
using QUASATOR.Model.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace QUASATOR.Business.Reports.WarehouseReport
{

    /// <summary>
    /// FBA库存报表(按店铺汇总)
    /// </summary>
    public class FBAInventoryReportTotalBussiness : BaseBussiness
    {
        /// <summary>
        /// Takes the base class's main connection string; the data methods decrypt it with
        /// ToDBConneactionDESDecrype before connecting.
        /// </summary>
        public FBAInventoryReportTotalBussiness()
        {
            this.tokenResponse.DBconnstr = MainDBConn;
        }

        /// <summary>
        /// Uses the caller's token, so its DBconnstr must be in the encrypted form that
        /// ToDBConneactionDESDecrype expects.
        /// </summary>
        public FBAInventoryReportTotalBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public AllDataListResponse<ListDto, OtherDataDto> GetList(InputDto input)
        {
            AllDataListResponse<ListDto, OtherDataDto> response = new AllDataListResponse<ListDto, OtherDataDto>();
            try
            {
                // GetList reads tables by position: 0 is the count, 1 the page of store rows, 2
                // the detail rows, 3 the footer. Reordering the SELECTs in GetDataTable breaks
                // every index below.
                DataSet ds = this.GetDataTable(input);
                // count(*) comes back as a SQL int, so the direct unbox to int works; the count
                // covers all stores, not just the returned page.
                response.Total = (int)ds.Tables[0].Rows[0]["TotalCount"];

                List<ListDto> list = ds.Tables[1].ToDataList<ListDto>();
                list.ForEach(x =>
                {
                    x.IsShowPrice = input.IsShowPrice;
                    //周转率
                    if (input.InventoryTurnoverType == "1")//周转率（件）
                    {
                        // Unit turnover is sold units over average stock, |OrdersQty| * 2 /
                        // (BeginQty + EndQty). For BeginQty 100, EndQty 60 and OrdersQty -40: 80 /
                        // 160 = 0.5, shown as "50%". The sign of OrdersQty is dropped, and zero
                        // opening plus closing stock gives 0 and "-".
                        x.InventoryTurnover = x.BeginQty + x.EndQty > 0 ? Math.Round(((Math.Abs(x.OrdersQty)) * 2) / (x.BeginQty + x.EndQty), 4) : 0;
                        x.InventoryTurnoverStr = x.BeginQty + x.EndQty > 0 ? Math.Round(x.InventoryTurnover * 100, 2) + "%" : "-";
                    }
                    else //周转率（$）
                    {
                        // Value turnover is |OrdersQty| * EndBuyPrice over the average of opening
                        // and closing goods value. For OrdersQty 40, EndBuyPrice 2.5, values 300
                        // and 200: 100 / 250 = 0.4, shown as "40%". This runs before the prices
                        // are zeroed below, so hidden prices still yield a real turnover.
                        x.InventoryTurnover = x.BeginGoodsValue + x.EndGoodsValue > 0 ? Math.Round(((Math.Abs(x.OrdersQty)) * x.EndBuyPrice) / ((x.BeginGoodsValue + x.EndGoodsValue) / 2), 4) : 0;
                        x.InventoryTurnoverStr = x.BeginGoodsValue + x.EndGoodsValue > 0 ? Math.Round(x.InventoryTurnover * 100, 2) + "%" : "-";
                    }
                    //库存天数 库存天数=（库存的最后一天-库存的第一天）/周转率
                    x.InventoryDay = x.InventoryTurnover > 0 ? Math.Round(Convert.ToDecimal((x.EndDay - x.BeginDay).Days + 1) / x.InventoryTurnover, 2) : 0;

                    //库存销售率
                    x.InventorySalesRate = Math.Abs(x.OrdersQty) > 0 ? Math.Round(x.EndQty / Math.Abs(x.OrdersQty), 4) : 0;
                    // The day span above counts both ends, so a 31-day range with turnover 0.5
                    // gives 62 days; zero turnover gives 0. The sales rate is closing stock over
                    // units sold, e.g. EndQty 60 and |OrdersQty| 40 give 1.5, shown as "150%".
                    // With no orders the result is 0 and "-".
                    x.InventorySalesRateStr = Math.Abs(x.OrdersQty) > 0 ? Math.Round(x.InventorySalesRate * 100, 2) + "%" : "-";
                    //动销SKU占比
                    x.DynamicSalesRate = x.TotleSku > 0 ? Math.Round(x.OrderSku / x.TotleSku, 4) : 0;
                    // OrderSku and TotleSku come from SQL as counts of report rows in the range
                    // with non-zero OrdersQty and of all rows; no rows gives 0 and "-".
                    x.DynamicSalesRateStr = x.TotleSku > 0 ? Math.Round(x.DynamicSalesRate * 100, 2) + "%" : "-";

                    // The first-transfer figures are rounded to 4 places in both branches below,
                    // so they stay visible even when prices are hidden.
                    x.BeginAvgFirstTranPrice = Math.Round(x.BeginAvgFirstTranPrice, 4);
                    x.EndAvgFirstTranPrice = Math.Round(x.EndAvgFirstTranPrice, 4);
                    // When IsShowPrice is false, buy prices and goods values are set to 0 so they
                    // don't reach the client. It has to come after the turnover step, which reads
                    // them.
                    if (input.IsShowPrice)
                    {
                        x.BeginBuyPrice = Math.Round(x.BeginBuyPrice, 4);
                        x.EndBuyPrice = Math.Round(x.EndBuyPrice, 4);
                        x.BeginGoodsValue = Math.Round(x.BeginGoodsValue, 4);
                        x.EndGoodsValue = Math.Round(x.EndGoodsValue, 4);
                    }
                    else
                    {
                        x.BeginBuyPrice = 0;
                        x.EndBuyPrice = 0;
                        x.BeginGoodsValue = 0;
                        x.EndGoodsValue = 0;
                    }                  
                });
                // Detail rows repeat the store-row calculations per disposition; a change to one
                // formula has to be made in both lambdas.
                var details = ds.Tables[2].ToDataList<OutputDto>();
                details.ForEach(x =>
                {
                    x.IsShowPrice = input.IsShowPrice;
                    // Only the exact value "SELLABLE" maps to the sellable label; any other value,
                    // including null, becomes the not-sellable label.
                    x.ProductDisposition = x.ProductDisposition == "SELLABLE" ? "可售" : "不可售";
                    //周转率
                    if (input.InventoryTurnoverType == "1")//周转率（件）
                    {
                        // Same unit-turnover formula as the store rows, applied to one
                        // disposition's quantities.
                        x.InventoryTurnover = x.BeginQty + x.EndQty > 0 ? Math.Round(((Math.Abs(x.OrdersQty)) * 2) / (x.BeginQty + x.EndQty), 4) : 0;
                        x.InventoryTurnoverStr = x.BeginQty + x.EndQty > 0 ? Math.Round(x.InventoryTurnover * 100, 2) + "%" : "-";
                    }
                    else //周转率（$）
                    {
                        // Same value-turnover formula as the store rows, again computed before the
                        // price fields are zeroed.
                        x.InventoryTurnover = x.BeginGoodsValue + x.EndGoodsValue > 0 ? Math.Round(((Math.Abs(x.OrdersQty)) * x.EndBuyPrice) / ((x.BeginGoodsValue + x.EndGoodsValue) / 2), 4) : 0;
                        x.InventoryTurnoverStr = x.BeginGoodsValue + x.EndGoodsValue > 0 ? Math.Round(x.InventoryTurnover * 100, 2) + "%" : "-";
                    }
                    //库存天数 库存天数=（库存的最后一天-库存的第一天）/周转率
                    x.InventoryDay = x.InventoryTurnover > 0 ? Math.Round(Convert.ToDecimal((x.EndDay - x.BeginDay).Days + 1) / x.InventoryTurnover, 2) : 0;

                    //库存销售率
                    x.InventorySalesRate = Math.Abs(x.OrdersQty) > 0 ? Math.Round(x.EndQty / Math.Abs(x.OrdersQty), 4) : 0;
                    // Same sales-rate rule as the store rows; the inventory-day line above uses
                    // the inclusive day span and treats zero turnover as 0 days.
                    x.InventorySalesRateStr = Math.Abs(x.OrdersQty) > 0 ? Math.Round(x.InventorySalesRate * 100, 2) + "%" : "-";
                    //动销SKU占比
                    x.DynamicSalesRate = x.TotleSku > 0 ? Math.Round(x.OrderSku / x.TotleSku, 4) : 0;
                    // Same moving-SKU ratio, on the disposition's own row counts.
                    x.DynamicSalesRateStr = x.TotleSku > 0 ? Math.Round(x.DynamicSalesRate * 100, 2) + "%" : "-";

                    x.BeginAvgFirstTranPrice = Math.Round(x.BeginAvgFirstTranPrice, 4);
                    x.EndAvgFirstTranPrice = Math.Round(x.EndAvgFirstTranPrice, 4);
                    // Hides or rounds the detail price fields by the same IsShowPrice rule as the
                    // store rows.
                    if (input.IsShowPrice)
                    {
                        x.BeginBuyPrice = Math.Round(x.BeginBuyPrice, 4);
                        x.EndBuyPrice = Math.Round(x.EndBuyPrice, 4);
                        x.BeginGoodsValue = Math.Round(x.BeginGoodsValue, 4);
                        x.EndGoodsValue = Math.Round(x.EndGoodsValue, 4);
                    }
                    else
                    {
                        x.BeginBuyPrice = 0;
                        x.EndBuyPrice = 0;
                        x.BeginGoodsValue = 0;
                        x.EndGoodsValue = 0;
                    }
                });
                foreach (var item in list)
                {
                    item.DetailList = new List<OutputDto>();
                    // Each store row gets every detail row with its MerchantId, one per
                    // disposition found in range; a store with no matching details gets an empty
                    // list.
                    item.DetailList = details.Where(x => x.MerchantId == item.MerchantId).ToList();
                };
                response.List = list;

                //构造合计行
                OtherDataDto otherDataDto = new OtherDataDto();
                // The list starts empty, so the client still receives a footerColumns array when
                // the footer table has no rows.
                otherDataDto.footerColumns = new List<FooterColumnDto>();
                DataTable dtFooter = ds.Tables[3];
                if (dtFooter != null && dtFooter.Rows != null && dtFooter.Rows.Count > 0)
                {
                    foreach (DataColumn dc in dtFooter.Columns)
                    {
                        FooterColumnDto fc = new FooterColumnDto();
                        fc.dataIndex = dc.ColumnName;
                        // Each column of the single footer row becomes a pair of column name and
                        // value string; a SQL NULL sum arrives as DBNull, whose ToString is an
                        // empty string.
                        fc.sumValue = dtFooter.Rows[0][dc.ColumnName].ToString();
                        otherDataDto.footerColumns.Add(fc);
                    }
                }
                response.OtherData = otherDataDto;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return response;
        }

        /// <summary>
        /// 获取报表明细
        /// </summary>
        /// <returns></returns>
        public DataSet GetDataTable(InputDto input)
        {
            // Every call opens the helper on the decrypted connection string held in the token.
            BaseBLL<ListDto> bll = new BaseBLL<ListDto>(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), false);
            try
            {
                string sortColumn = " MerchantId DESC";
                // A client sort is used only when both parts are present and pass IsSafeSort;
                // otherwise the ROW_NUMBER ordering stays MerchantId DESC.
                if (!string.IsNullOrEmpty(input.SortField) && !string.IsNullOrEmpty(input.SortType) && IsSafeSort(input.SortField, input.SortType))
                {
                    sortColumn = input.SortField + " " + input.SortType;
                }
                // For a first-of-month EndDate this yields that month's last day, e.g. day 1 of a
                // 30-day month becomes day 30. A mid-month date lands one day short of the same
                // date next month. Because input itself is modified, calling twice with one object
                // shifts the end again.
                input.EndDate = input.EndDate.AddMonths(1).AddDays(-1);//月结报表统计并没有统计到自然月的最后一天，人工修改

                List<SugarParameter> parameters = new List<SugarParameter>();
                // Fills parameters with @Store0, @Store1, … and returns their names for the IN
                // lists; the same list is passed to GetDataSetAll below.
                string storeIn = BuildStoreInClause(input.Store, parameters);

                // #MinBeginDataData takes each store's rows at its earliest BeginDay in range and
                // sums opening quantity and value per disposition, with a quantity-weighted buy
                // price: 10 at 2 plus 30 at 4 gives 140 / 40 = 3.5, and 0 when quantity sums to 0.
                // #MaxBeginDataData does the same at the latest BeginDay for closing, road and
                // inbound quantities. #TotalDetailData sums movements per store and disposition
                // and left-joins both. #TotalData folds dispositions into one '全部' row per store.
                // Dates are embedded as yyyy-MM-dd text, while store ids are bound as parameters.
                string sql = " if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#MinBeginDataData'))  drop table  #MinBeginDataData\r\n                                        SELECT T.*,SUM(ISNULL(A.BeginQty,0)) BeginQty,SUM(ISNULL(BeginQty,0) * ISNULL(BeginBuyPrice,0)) BeginGoodsValue,\r\n                                        CASE WHEN SUM(ISNULL(BeginQty,0)) = 0 THEN 0 ELSE SUM(ISNULL(BeginQty,0) * ISNULL(BeginBuyPrice,0)) / SUM(ISNULL(BeginQty,0)) END BeginBuyPrice\t\t\r\n                                        ,SUM(ISNULL(A.BeginQty,0) * ISNULL(A.BeginAvgFirstTranPrice,0)) BeginAvgFirstTranPrice,A.ProductDisposition\t\r\n                                        into #MinBeginDataData\r\n                                        FROM (SELECT MerchantId,MIN(BeginDay) BeginDay\tFROM FBAInventoryReport\r\n                                        WHERE 1 = 1 AND BeginDay >= '" + input.StartDate.ToString("yyyy-MM-dd") + "'  AND EndDay <= '" + input.EndDate.ToString("yyyy-MM-dd") + "'  AND MerchantId IN (" + storeIn + @")  
                                        GROUP BY MerchantId ) T 
                                        INNER JOIN FBAInventoryReport A ON T.MerchantId = A.MerchantId AND A.BeginDay = T.BeginDay
                                        GROUP BY T.MerchantId,T.BeginDay,A.ProductDisposition

                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#MaxBeginDataData'))  drop table  #MaxBeginDataData
                                        SELECT T.*,SUM(ISNULL(A.EndQty,0)) EndQty,SUM(ISNULL(EndQty,0) * ISNULL(EndBuyPrice,0)) EndGoodsValue,
                                        CASE WHEN SUM(ISNULL(EndQty,0)) = 0 THEN 0 ELSE SUM(ISNULL(EndQty,0) * ISNULL(EndBuyPrice,0)) / SUM(ISNULL(EndQty,0)) END EndBuyPrice		
                                        ,SUM(ISNULL(A.RoadQty,0)) RoadQty,SUM(ISNULL(A.InboundQty,0)) InboundQty,SUM(ISNULL(A.EndQty,0) * ISNULL(A.EndAvgFirstTranPrice,0)) EndAvgFirstTranPrice,A.ProductDisposition	
                                        into #MaxBeginDataData
                                        FROM (SELECT MerchantId,MAX(BeginDay) BeginDay	FROM FBAInventoryReport 
                                        WHERE 1 = 1 AND BeginDay >= '" + input.StartDate.ToString("yyyy-MM-dd") + "'  AND EndDay <= '" + input.EndDate.ToString("yyyy-MM-dd") + "'  AND MerchantId IN (" + storeIn + @") 
                                        GROUP BY MerchantId) T 
                                        INNER JOIN FBAInventoryReport A ON T.MerchantId = A.MerchantId AND A.BeginDay = T.BeginDay
                                        GROUP BY T.MerchantId,T.BeginDay,A.ProductDisposition	

                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalDetailData'))  drop table  #TotalDetailData
                                        SELECT T.*,TB.BeginQty,TB.BeginBuyPrice,TB.BeginGoodsValue,TB.BeginAvgFirstTranPrice,TE.EndQty,TE.EndBuyPrice,TE.EndGoodsValue,TE.EndAvgFirstTranPrice,TE.RoadQty,TE.InboundQty
                                        into #TotalDetailData
                                        FROM (SELECT A.MerchantId,A.ProductDisposition,SUM(ISNULL(A.ReceivedQty,0)) ReceivedQty,SUM(ISNULL(A.OrdersQty,0)) OrdersQty,SUM(ISNULL(A.CustomerReturns,0)) CustomerReturns,SUM(ISNULL(A.Adjustments,0)) Adjustments
                                        ,SUM(ISNULL(A.VendorReturns,0)) VendorReturns,SUM(ISNULL(A.Difference,0)) Difference,(SELECT TOP 1 AC.FBAStoreAnother FROM Amazon_Account AC WHERE AC.MerchantId = A.MerchantId) FBAStoreAnother,MIN(A.BeginDay) BeginDay
                                        ,MAX(A.EndDay) EndDay,(SELECT COUNT(1) FROM FBAInventoryReport B WHERE B.MerchantId = A.MerchantId and B.ProductDisposition = A.ProductDisposition AND OrdersQty <> 0  AND BeginDay >= '" + input.StartDate.ToString("yyyy-MM-dd") + "'  AND EndDay <= '" + input.EndDate.ToString("yyyy-MM-dd") + "') OrderSku\r\n                                        ,(SELECT COUNT(1) FROM FBAInventoryReport B WHERE B.MerchantId = A.MerchantId and B.ProductDisposition = A.ProductDisposition AND BeginDay >= '" + input.StartDate.ToString("yyyy-MM-dd") + "'  AND EndDay <= '" + input.EndDate.ToString("yyyy-MM-dd") + "') TotleSku\t\t\r\n                                        FROM FBAInventoryReport A\r\n                                        WHERE  1 = 1 \r\n                                        AND BeginDay >= '" + input.StartDate.ToString("yyyy-MM-dd") + "'  AND EndDay <= '" + input.EndDate.ToString("yyyy-MM-dd") + "'  AND MerchantId IN (" + storeIn + @")
                                        GROUP BY A.MerchantId,A.ProductDisposition
                                        ) T
                                        LEFT JOIN #MinBeginDataData TB ON TB.MerchantId = T.MerchantId and TB.ProductDisposition = T.ProductDisposition 
                                        LEFT JOIN #MaxBeginDataData TE ON TE.MerchantId = T.MerchantId and TE.ProductDisposition = T.ProductDisposition

                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalData'))  drop table  #TotalData
                                        select MerchantId,'全部' ProductDisposition,SUM(ReceivedQty) ReceivedQty,SUM(OrdersQty) OrdersQty,SUM(CustomerReturns) CustomerReturns,SUM(Adjustments) Adjustments,
                                        max(FBAStoreAnother) FBAStoreAnother,MIN(BeginDay) BeginDay,MAX(EndDay) EndDay,sum(OrderSku) OrderSku,sum(TotleSku) TotleSku,
                                        SUM(VendorReturns) VendorReturns,SUM(Difference) Difference,
                                        sum(BeginQty) BeginQty,sum(BeginGoodsValue) BeginGoodsValue,CASE WHEN SUM(ISNULL(BeginQty,0)) = 0 THEN 0 ELSE sum(BeginGoodsValue) / SUM(ISNULL(BeginQty,0)) END BeginBuyPrice,
                                        SUM(ISNULL(BeginAvgFirstTranPrice,0)) BeginAvgFirstTranPrice,sum(EndQty) EndQty,sum(EndGoodsValue) EndGoodsValue,
                                        CASE WHEN SUM(ISNULL(EndQty,0)) = 0 THEN 0 ELSE sum(EndGoodsValue) / SUM(ISNULL(EndQty,0)) END EndBuyPrice,
                                        SUM(isnull(EndAvgFirstTranPrice,0)) EndAvgFirstTranPrice,sum(RoadQty) RoadQty,sum(InboundQty) InboundQty
                                        into #TotalData
                                        from #TotalDetailData
                                        group by MerchantId

                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#AllPageData'))  drop table  #AllPageData
                                        select ROW_NUMBER() over(order by  " + sortColumn + " ) as RowNum,*\r\n                                        into #AllPageData\r\n                                        from #TotalData\r\n\r\n                                        select count(*) TotalCount from #AllPageData\r\n\r\n                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#PageData'))  drop table  #PageData\r\n                                        select s.* \r\n                                        into #PageData\r\n                                        from #AllPageData s \r\n                                       " + (!input.IsExport ? " where s.RowNum BETWEEN " + ((input.PageNum - 1) * input.PageSize + 1) + " and " + (input.PageNum * input.PageSize) + "" : "") + @"

                                        select * from #PageData

                                        select d.* from #PageData p
                                        left join #TotalDetailData d on d.MerchantId = p.MerchantId

                                        select sum(BeginQty) BeginQty,sum(BeginAvgFirstTranPrice) BeginAvgFirstTranPrice,sum(BeginGoodsValue) BeginGoodsValue,sum(ReceivedQty) ReceivedQty,sum(CustomerReturns) CustomerReturns,sum(OrdersQty) OrdersQty,sum(VendorReturns) VendorReturns,
                                        sum(Adjustments) Adjustments,sum(Difference) Difference,sum(EndQty) EndQty,sum(RoadQty) RoadQty,sum(InboundQty) InboundQty,sum(EndAvgFirstTranPrice) EndAvgFirstTranPrice,sum(EndGoodsValue) EndGoodsValue
                                        from #TotalData
                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#MinBeginDataData'))  drop table  #MinBeginDataData
                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#MaxBeginDataData'))  drop table  #MaxBeginDataData
                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalData'))  drop table  #TotalData
                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#AllPageData'))  drop table  #AllPageData
                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#PageData'))  drop table  #PageData
                                        ";
                // The batch returns four SELECTs: total count, page rows, their detail rows, and
                // footer sums over all stores in #TotalData rather than just the page. For a
                // non-export call with PageNum 3 and PageSize 20, rows 41 to 60 are kept; export
                // keeps every row.
                DataSet ds = bll.GetDataSetAll(sql, parameters.ToArray());
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 将店铺列表转换为参数化的IN条件
        /// </summary>
        private static string BuildStoreInClause(string store, List<SugarParameter> parameters)
        {
            List<string> names = new List<string>();
            if (!string.IsNullOrEmpty(store))
            {
                foreach (string part in store.Split(','))
                {
                    // Strips spaces and single quotes around each comma-separated entry, so "'A',
                    // 'B'" binds @Store0 = A and @Store1 = B.
                    string value = part.Trim().Trim('\'').Trim();
                    // Empty entries such as the one in "A,,B" are skipped; names are numbered from
                    // names.Count, so skipped entries leave no gaps.
                    if (value.Length == 0)
                    {
                        continue;
                    }
                    string name = "@Store" + names.Count;
                    parameters.Add(new SugarParameter(name, value));
                    names.Add(name);
                }
            }
            // With no usable store the clause becomes IN (NULL), which matches no rows, so the
            // report comes back with a zero count and no data.
            return names.Count > 0 ? string.Join(",", names) : "NULL";
        }

        /// <summary>
        /// 校验排序字段与排序方式
        /// </summary>
        private static bool IsSafeSort(string sortField, string sortType)
        {
            // The field must start with a letter or underscore and hold only letters, digits,
            // underscores and dots. The type must be ASC or DESC in any letter case, so "desc"
            // passes.
            return Regex.IsMatch(sortField, @"^[A-Za-z_][A-Za-z0-9_.]*$")
                && (string.Equals(sortType, "ASC", StringComparison.OrdinalIgnoreCase) || string.Equals(sortType, "DESC", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// 获取列表(卖家月度统计表)
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public DataListResponse<SellerStatisticDateOutputDto> GetSellerStatisticDateList(SellerStatisticDateInputDto input)
        {
            DataListResponse<SellerStatisticDateOutputDto> response = new DataListResponse<SellerStatisticDateOutputDto>();
            try
            {
                // Only the first table of the returned set is read; the query produces a single
                // result set.
                var list = GetSellerStatisticDateDataTable(input).Tables[0].ToDataList<SellerStatisticDateOutputDto>();
                response.List = list;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return response;
        }
        /// <summary>
        /// 获取报表明细
        /// </summary>
        /// <returns></returns>
        public DataSet GetSellerStatisticDateDataTable(SellerStatisticDateInputDto input)
        {
            BaseBLL<SellerStatisticDateOutputDto> bll = new BaseBLL<SellerStatisticDateOutputDto>(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), false);
            try
            {
                // Applies the same month-end shift as GetDataTable, and likewise changes the
                // caller's input object.
                input.EndDate = input.EndDate.AddMonths(1).AddDays(-1);//月结报表统计并没有统计到自然月的最后一天，人工修改
                // Lists each store having rows in range, with its earliest BeginDay and latest
                // EndDay and the FBAStoreAnother of the first matching account row, sorted by that
                // value. Here both dates are bound as parameters rather than embedded as text.
                string sql = @" SELECT  *,(SELECT TOP 1 AC.FBAStoreAnother FROM Amazon_Account AC WHERE AC.MerchantId = T.MerchantId) FBAStoreAnother
                                FROM (SELECT MerchantId,MIN(BeginDay) BeginDay,MAX(EndDay) EndDay FROM FBAInventoryReport WHERE BeginDay >= @BeginDay AND EndDay <= @EndDay GROUP BY MerchantId) T
                                ORDER BY FBAStoreAnother ASC
                    ";


                SugarParameter[] parameters =
      {
                        new SugarParameter("@BeginDay", input.StartDate),
                        new SugarParameter("@EndDay", input.EndDate)
                    };

                DataSet ds = bll.GetDataSetAll(sql, parameters);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


    }
}
