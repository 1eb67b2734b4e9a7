/*
 * Builds an FBA inventory report. GetList calls GetDataTable, which puts one SQL batch together
 * from the request's stores, date range, filters, sort and paging, and reads back four result
 * sets. GetList then reads the total count and maps the page rows and their per-disposition detail
 * rows to DTOs. It derives turnover, inventory days and a stock-to-sales ratio for each row, and
 * zeroes the price columns when prices are hidden. It attaches each detail row to its parent by a
 * merchant-and-SKU key and turns the one-row totals set into footer columns. ToStoreList
 * normalises the comma-separated store ids for the SQL IN list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SqlSugar;
using System.Data;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using QUASATOR.Model.Reports.Dto;
using QUASATOR.Common;
using QUASATOR.Model.Enum;
using QUASATOR.Model.CommonUtils;
using System.Linq.Expressions;
using QUASATOR.Model.Reports.Dto.WarehouseReport.FBAInventoryReportList;

namespace QUASATOR.Business.Reports.WarehouseReport
{
    /// <summary>
    /// FBA库存报告
    /// </summary>
    public class FBAInventoryReportListBussiness : BaseBussiness
    {
        /// <summary>
        /// Uses the base class's main connection string, which GetDataTable later passes through
        /// DefaultFunction.ToDBConneactionDESDecrype.
        /// </summary>
        public FBAInventoryReportListBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }

        /// <summary>
        /// The token's DBconnstr decides which database GetDataTable queries, so it must hold a
        /// value that DefaultFunction.ToDBConneactionDESDecrype accepts.
        /// </summary>
        public FBAInventoryReportListBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }

        /// <summary>
        /// Returns the page rows with their detail rows, the unpaged row count and the footer sums.
        /// It reads the DataSet by fixed index, so the order of the SELECT statements in
        /// GetDataTable's batch must stay in step with the Tables[0..3] reads here.
        /// </summary>
        public AllDataListResponse<ListDto, OtherDataDto> GetList(InputDto input)
        {
            AllDataListResponse<ListDto, OtherDataDto> output = new AllDataListResponse<ListDto, OtherDataDto>();
            try
            {
                DataSet ds = GetDataTable(input);
                // Table 0 is the single count(*) row taken over every filtered merchant-and-SKU
                // row before paging.
                output.Total = (int)(ds.Tables[0].Rows[0]["TotalCount"]);


                // Table 1 holds the requested page: one row per merchant and SKU, with all
                // dispositions rolled together.
                List<ListDto> OutputPageList = ds.Tables[1].ToDataList<ListDto>();

                OutputPageList.ForEach(x=> 
                {
                    // The merchant id gets "_" plus the SKU appended, the same way as the detail
                    // rows, and the DetailList matching below relies on both lists using this
                    // combined key.
                    x.MerchantId += "_" + x.SKU;
                    x.IsShowPrice = input.IsShowPrice;
                    // Quantity-based turnover is twice the absolute orders over opening plus
                    // closing stock. For example, OrdersQty -30, BeginQty 40 and EndQty 20 give 60
                    // / 60 = 1, shown as 100%. A zero or negative stock sum gives 0 and "-".
                    if (input.InventoryTurnoverType == "1")
                    {
                        x.InventoryTurnover = (x.BeginQty + x.EndQty) > 0 ? Math.Round(Math.Abs(x.OrdersQty) * 2 / ((x.BeginQty + x.EndQty)),4) : 0;
                        x.InventoryTurnoverStr = (x.BeginQty + x.EndQty) > 0 ? (Math.Round(x.InventoryTurnover * 100, 2) + "%") : "-";
                    }
                    else
                    {
                        // Value-based turnover is absolute orders times the closing buy price over
                        // the average of opening and closing goods value. For example, 30 orders
                        // at price 5 against values 200 and 100 give 150 / 150 = 1. A zero or
                        // negative value sum gives 0 and "-".
                        x.InventoryTurnover = (x.BeginGoodsValue + x.EndGoodsValue) > 0 ? Math.Round(Math.Abs(x.OrdersQty) * x.EndBuyPrice / (((x.BeginGoodsValue + x.EndGoodsValue) / 2)), 4) : 0;
                        x.InventoryTurnoverStr = (x.BeginGoodsValue + x.EndGoodsValue) > 0 ? (Math.Round(x.InventoryTurnover * 100, 2) + "%") : "-";
                    }

                    // Inventory days are the inclusive day span divided by turnover. For example,
                    // a span where Subtract gives 29 days counts as 30, and with turnover 1.5 that
                    // is 20 days. A turnover of zero yields 0 instead of dividing.
                    x.InventoryDay = x.InventoryTurnover > 0 ? Math.Round( Convert.ToDecimal(x.EndDay.Subtract(x.BeginDay).Days + 1) / x.InventoryTurnover, 2) : 0;
                    // The ratio is closing stock over absolute orders. For example, EndQty 60 and
                    // OrdersQty -30 give 2, shown as 200%. With no orders it is 0 and "-".
                    x.InventorySalesRate = Math.Abs(x.OrdersQty) > 0 ?  Math.Round(x.EndQty / Math.Abs(x.OrdersQty), 4) : 0;
                    x.InventorySalesRateStr = Math.Abs(x.OrdersQty) > 0 ? (Math.Round(x.InventorySalesRate * 100, 2) + "%") : "-";

                    x.BeginAvgFirstTranPrice = Math.Round(x.BeginAvgFirstTranPrice, 4);
                    x.EndAvgFirstTranPrice = Math.Round(x.EndAvgFirstTranPrice, 4);

                    // This step runs after the turnover formulas, so value-based turnover still
                    // uses the real prices even when IsShowPrice is false and the price fields are
                    // then sent back as 0.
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

                // Table 2 holds the detail rows for the page's merchant-and-SKU pairs, one per
                // disposition. Each gets the same key and derivations as the page rows.
                List<OutputDto> OutputPageDetaiList = ds.Tables[2].ToDataList<OutputDto>();
                OutputPageDetaiList.ForEach(x => {
                    x.MerchantId += "_" + x.SKU;
                    x.IsShowPrice = input.IsShowPrice;
                    // Only the exact value "SELLABLE" maps to the sellable label. Any other value,
                    // null included, gets the not-sellable label.
                    x.ProductDisposition = x.ProductDisposition == "SELLABLE" ? "可售" : "不可售";
                    if (input.InventoryTurnoverType == "1")
                    {
                        x.InventoryTurnover = (x.BeginQty + x.EndQty) > 0 ? Math.Round(Math.Abs(x.OrdersQty) * 2 / ((x.BeginQty + x.EndQty)), 4) : 0;
                        x.InventoryTurnoverStr = (x.BeginQty + x.EndQty) > 0 ? (Math.Round(x.InventoryTurnover * 100, 2) + "%") : "-";
                    }
                    else
                    {
                        x.InventoryTurnover = (x.BeginGoodsValue + x.EndGoodsValue) > 0 ? Math.Round(Math.Abs(x.OrdersQty) * x.EndBuyPrice / (((x.BeginGoodsValue + x.EndGoodsValue) / 2)), 4) : 0;
                        x.InventoryTurnoverStr = (x.BeginGoodsValue + x.EndGoodsValue) > 0 ? (Math.Round(x.InventoryTurnover * 100, 2) + "%") : "-";
                    }

                    x.InventoryDay = x.InventoryTurnover > 0 ? Math.Round(Convert.ToDecimal(x.EndDay.Subtract(x.BeginDay).Days + 1) / x.InventoryTurnover, 2) :0;
                    x.InventorySalesRate = Math.Abs(x.OrdersQty) > 0 ?  Math.Round(x.EndQty / Math.Abs(x.OrdersQty), 4) : 0;
                    x.InventorySalesRateStr = Math.Abs(x.OrdersQty) > 0 ? (Math.Round(x.InventorySalesRate * 100, 2) + "%") : "-";

                    x.BeginAvgFirstTranPrice = Math.Round(x.BeginAvgFirstTranPrice, 4);
                    x.EndAvgFirstTranPrice = Math.Round(x.EndAvgFirstTranPrice, 4);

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

                foreach (var item in OutputPageList)
                {
                    item.DetailList = new List<OutputDto>();
                    // Detail rows are matched on the combined merchant-and-SKU key built above. A
                    // page row with no matching details gets an empty list.
                    item.DetailList = OutputPageDetaiList.Where(x => x.MerchantId == item.MerchantId).ToList();
                }
                output.List = OutputPageList;

                OtherDataDto o2 = new OtherDataDto();
                o2.footerColumns = new List<FooterColumnDto>();
                // Table 3 is the single row of sums over all filtered rows, not just the page.
                // Each column becomes a footer entry named after the column, and a database null
                // becomes an empty string through ToString. When the table has no rows, the footer
                // list stays empty.
                DataTable dtfooter = ds.Tables[3];
                if (dtfooter != null && dtfooter.Rows != null && dtfooter.Rows.Count > 0)
                {
                    foreach (DataColumn item in dtfooter.Columns)
                    {
                        FooterColumnDto o3 = new FooterColumnDto();
                        o3.dataIndex = item.ColumnName;
                        o3.sumValue = dtfooter.Rows[0][item.ColumnName].ToString();
                        o2.footerColumns.Add(o3);
                    }
                }
                output.OtherData = o2;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return output;
        }

        /// <summary>
        /// Builds and runs the whole report as one SQL batch on the token's database, using temp
        /// tables that are created and then dropped within it. It returns the result sets in the
        /// order count, page rows, detail rows, totals.
        /// </summary>
        public DataSet GetDataTable(InputDto input)
        {
            BaseBLL<ListDto> ListerBLL = new BaseBLL<ListDto>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            try
            {
                // This default order applies unless both SortField and SortType are given.
                string str_order = " SKU DESC ";

                if (!string.IsNullOrEmpty(input.SortField) && !string.IsNullOrEmpty(input.SortType))
                {
                    // Any SortType other than "desc" (case-insensitive) sorts ascending.
                    string sortDirection = input.SortType.Trim().Equals("desc", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
                    // The field is wrapped in brackets with "]" doubled, so the text stays one
                    // bracketed column name in the ROW_NUMBER ordering.
                    str_order = "[" + input.SortField.Trim().Replace("]", "]]") + "] " + sortDirection;
                }
                // The result goes straight into every MerchantId IN (...) clause in the batch.
                string storeList = ToStoreList(input.Store);
                string strwhere = "";
                // Moves the end date forward one month less a day, so a first-of-month end date
                // becomes the last day of that month. Because input is changed in place, each call
                // shifts it again.
                input.EndDate = input.EndDate.AddMonths(1).AddDays(-1);
                if (input.ListerList != null && input.ListerList.Count > 0)
                {
                    int i = 0;
                    foreach (var item in input.ListerList)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            string lister = item.Replace("'", "''");
                            // Each non-empty lister becomes a charindex test for ",name," inside
                            // the Lister column, so it matches only where the name sits between
                            // commas there. The tests are OR-ed inside one parenthesised group,
                            // and quotes are doubled to keep the name inside its literal.
                            strwhere += i == 0 ? " and (  charindex('," + lister + ",', isnull(L.Lister, '')) > 0 " : " or charindex('," + lister + ",', isnull(L.Lister, '')) > 0 ";
                            i++;
                        }
                    }

                    // The group is closed only if at least one term opened it, so a list of empty
                    // names adds no clause.
                    if (i > 0)
                        strwhere += " ) ";
                }
                // The batch runs in stages. #Listing gives one row per seller and SKU with listing
                // and product attributes. #MinBeginDataData takes each SKU's earliest BeginDay in
                // range and sums opening stock and value per disposition, and it alone applies the
                // lister, ASIN, SKU and FNSKU filters. #MaxBeginDataData does the same for the
                // latest BeginDay and closing stock. #TotalDetailData sums the period's movements
                // and inner-joins the opening data, so the filters reach it. #TotalData rolls the
                // dispositions up under the all label. #AllPageData numbers the rows by the chosen
                // order.
                string strSql1 = @$"  if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#Listing'))  drop table  #Listing
                                        select L.SellerID,L.SellerSKU,max(L.Asin1) ASIN,
                                        max(isnull(L.Lister,'')) Lister,
                                        max(isnull(c.CName,'')) ProductTypeName,
										max(isnull(P.EName,'')) ProductCName,
										max(isnull(P.Brand,'')) Brand
                                        into #Listing
                                        from Amazon_Account ac  
                                        inner join Amazon_Listing L on L.SellerID = ac.SellerID
                                        left join ListingSkuRelational R on R.SellerID = L.SellerID and R.SKU collate Chinese_PRC_CI_AS = L.SellerSKU and R.site = 'amazon'
                                        left join BizProductItem P on P.ProductCode = R.ProductCode
                                        left join CodeProductType c on c.Code = P.ProductTypeCode
                                        group by L.SellerID,L.SellerSKU


                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#MinBeginDataData'))  drop table  #MinBeginDataData
                                        SELECT T.*,max(L.ASIN) ASIN,max(A.FNSKU) FNSKU,max(L.Brand) Brand,max(L.ProductCName) ProductCName,max(L.ProductTypeName) ProductTypeName,max(L.Lister) Lister,
                                        SUM(ISNULL(A.BeginQty,0)) BeginQty,SUM(ISNULL(BeginQty,0) * ISNULL(BeginBuyPrice,0)) BeginGoodsValue,
                                        CASE WHEN SUM(ISNULL(BeginQty,0)) = 0 THEN 0 ELSE SUM(ISNULL(BeginQty,0) * ISNULL(BeginBuyPrice,0)) / SUM(ISNULL(BeginQty,0)) END BeginBuyPrice		
                                        ,SUM(ISNULL(A.BeginQty,0) * ISNULL(A.BeginAvgFirstTranPrice,0)) BeginAvgFirstTranPrice,A.ProductDisposition	
                                        into #MinBeginDataData
                                        FROM (SELECT MerchantId,SKU,MIN(BeginDay) BeginDay	FROM FBAInventoryReport
                                        WHERE 1 = 1 AND BeginDay >= '{input.StartDate.ToString("yyyy-MM-dd")}'  AND EndDay <= '{input.EndDate.ToString("yyyy-MM-dd")}'  AND MerchantId IN ({storeList})  
                                        GROUP BY MerchantId,SKU ) T 
                                        INNER JOIN FBAInventoryReport A ON T.MerchantId = A.MerchantId AND T.SKU = A.SKU  AND A.BeginDay = T.BeginDay
                                        left join #Listing L on L.SellerID = A.SellerID and L.SellerSKU collate Chinese_PRC_CS_AS= A.SKU
                                        where 1=1
                                        {strwhere}
                                        {(!string.IsNullOrEmpty(input.ASIN) ? " and L.ASIN like '%" + input.ASIN.Replace("'", "''") + "%'" : "")}
                                         {(!string.IsNullOrEmpty(input.SKU) ? " and L.SellerSKU like '%" + input.SKU.Replace("'", "''") + "%'" : "")}
                                        {(!string.IsNullOrEmpty(input.FNSKU) ? " and A.FNSKU like '%" + input.FNSKU.Replace("'", "''") + "%'" : "")}
                                        GROUP BY T.MerchantId,T.BeginDay,A.ProductDisposition,T.SKU

                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#MaxBeginDataData'))  drop table  #MaxBeginDataData
                                        SELECT T.*,SUM(ISNULL(A.EndQty,0)) EndQty,SUM(ISNULL(EndQty,0) * ISNULL(EndBuyPrice,0)) EndGoodsValue,
                                        CASE WHEN SUM(ISNULL(EndQty,0)) = 0 THEN 0 ELSE SUM(ISNULL(EndQty,0) * ISNULL(EndBuyPrice,0)) / SUM(ISNULL(EndQty,0)) END EndBuyPrice		
                                        ,SUM(ISNULL(A.RoadQty,0)) RoadQty,SUM(ISNULL(A.InboundQty,0)) InboundQty,SUM(ISNULL(A.EndQty,0) * ISNULL(A.EndAvgFirstTranPrice,0)) EndAvgFirstTranPrice,A.ProductDisposition	
                                        into #MaxBeginDataData
                                        FROM (SELECT MerchantId,SKU,MAX(BeginDay) BeginDay	FROM FBAInventoryReport 
                                        WHERE 1 = 1 AND BeginDay >= '{input.StartDate.ToString("yyyy-MM-dd")}'  AND EndDay <= '{input.EndDate.ToString("yyyy-MM-dd")}'  AND MerchantId IN ({storeList}) 
                                        GROUP BY MerchantId,SKU) T 
                                        INNER JOIN FBAInventoryReport A ON T.MerchantId = A.MerchantId AND T.SKU = A.SKU  AND A.BeginDay = T.BeginDay
                                        GROUP BY T.MerchantId,T.BeginDay,A.ProductDisposition,T.SKU

                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalDetailData'))  drop table  #TotalDetailData
                                        SELECT T.*,TB.ASIN,TB.FNSKU,TB.ProductCName,TB.ProductTypeName,TB.Brand,TB.Lister,
                                        TB.BeginQty,TB.BeginBuyPrice,TB.BeginGoodsValue,TB.BeginAvgFirstTranPrice,TE.EndQty,TE.EndBuyPrice,TE.EndGoodsValue,TE.EndAvgFirstTranPrice,TE.RoadQty,TE.InboundQty
                                        into #TotalDetailData
                                        FROM (SELECT A.MerchantId,A.SKU,A.ProductDisposition,SUM(ISNULL(A.ReceivedQty,0)) ReceivedQty,SUM(ISNULL(A.OrdersQty,0)) OrdersQty,SUM(ISNULL(A.CustomerReturns,0)) CustomerReturns,SUM(ISNULL(A.Adjustments,0)) Adjustments
                                        ,SUM(ISNULL(A.VendorReturns,0)) VendorReturns,SUM(ISNULL(A.Difference,0)) Difference,(SELECT TOP 1 AC.FBAStoreAnother FROM Amazon_Account AC WHERE AC.MerchantId = A.MerchantId) FBAStoreAnother,MIN(A.BeginDay) BeginDay
                                        ,MAX(A.EndDay) EndDay
                                        FROM FBAInventoryReport A
                                        WHERE  1 = 1 
                                        AND BeginDay >= '{input.StartDate.ToString("yyyy-MM-dd")}'  AND EndDay <= '{input.EndDate.ToString("yyyy-MM-dd")}'  AND MerchantId IN ({storeList})
                                        GROUP BY A.MerchantId,A.ProductDisposition,A.SKU
                                        ) T
                                        inner JOIN #MinBeginDataData TB ON TB.MerchantId = T.MerchantId  and TB.SKU = T.SKU and TB.ProductDisposition = T.ProductDisposition 
                                        LEFT JOIN #MaxBeginDataData TE ON TE.MerchantId = TB.MerchantId  and TE.SKU = TB.SKU and TE.ProductDisposition = TB.ProductDisposition

                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalData'))  drop table  #TotalData
                                        select MerchantId,SKU,max(ASIN) ASIN,max(FNSKU) FNSKU,max(ProductCName) ProductCName,max(ProductTypeName) ProductTypeName,max(Brand) Brand,max(Lister) Lister,'全部' ProductDisposition,SUM(ReceivedQty) ReceivedQty,SUM(OrdersQty) OrdersQty,SUM(CustomerReturns) CustomerReturns,SUM(Adjustments) Adjustments,
                                        max(FBAStoreAnother) FBAStoreAnother,MIN(BeginDay) BeginDay,MAX(EndDay) EndDay,
                                        SUM(VendorReturns) VendorReturns,SUM(Difference) Difference,
                                        sum(BeginQty) BeginQty,sum(BeginGoodsValue) BeginGoodsValue,CASE WHEN SUM(ISNULL(BeginQty,0)) = 0 THEN 0 ELSE sum(BeginGoodsValue) / SUM(ISNULL(BeginQty,0)) END BeginBuyPrice,
                                        SUM(ISNULL(BeginAvgFirstTranPrice,0)) BeginAvgFirstTranPrice,sum(EndQty) EndQty,sum(EndGoodsValue) EndGoodsValue,
                                        CASE WHEN SUM(ISNULL(EndQty,0)) = 0 THEN 0 ELSE sum(EndGoodsValue) / SUM(ISNULL(EndQty,0)) END EndBuyPrice,
                                        SUM(isnull(EndAvgFirstTranPrice,0)) EndAvgFirstTranPrice,sum(RoadQty) RoadQty,sum(InboundQty) InboundQty
                                        into #TotalData
                                        from #TotalDetailData
                                        group by MerchantId,SKU

                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#AllPageData'))  drop table  #AllPageData
                                        select ROW_NUMBER() over(order by  {str_order} ) as RowNum,*
                                        into #AllPageData
                                        from #TotalData

                                        select count(*) TotalCount from #AllPageData

                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#PageData'))  drop table  #PageData
                                        select s.* 
                                        into #PageData
                                        from #AllPageData s 
                                       {(!input.IsExport ? @$" where s.RowNum BETWEEN " + ((input.PageNum - 1) * input.PageSize + 1) + " and " + (input.PageNum * input.PageSize) : "")}

                                        select * from #PageData

                                        select d.* from #PageData p
                                        left join #TotalDetailData d on d.MerchantId = p.MerchantId and d.SKU = p.SKU

                                        select sum(BeginQty) BeginQty,sum(BeginAvgFirstTranPrice) BeginAvgFirstTranPrice,sum(BeginGoodsValue) BeginGoodsValue,sum(ReceivedQty) ReceivedQty,sum(CustomerReturns) CustomerReturns,sum(OrdersQty) OrdersQty,sum(VendorReturns) VendorReturns,
                                        sum(Adjustments) Adjustments,sum(Difference) Difference,sum(EndQty) EndQty,sum(RoadQty) RoadQty,sum(InboundQty) InboundQty,sum(EndAvgFirstTranPrice) EndAvgFirstTranPrice,sum(EndGoodsValue) EndGoodsValue
                                        from #TotalData
										if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#Listing'))  drop table  #Listing
                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#MinBeginDataData'))  drop table  #MinBeginDataData
                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#MaxBeginDataData'))  drop table  #MaxBeginDataData
                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalData'))  drop table  #TotalData
                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#AllPageData'))  drop table  #AllPageData
                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#PageData'))  drop table  #PageData
                                        ";

                // Page N of size S keeps RowNum (N-1)*S+1 through N*S; for example, page 3 of 20
                // keeps rows 41 to 60. An export keeps every row. The four SELECTs come back as
                // Tables[0..3] in the order GetList reads them.
                return ListerBLL.GetDataSetAll(strSql1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Splits on commas, trims spaces and surrounding single quotes, drops empty entries and
        /// re-quotes each id with inner quotes doubled. For example, "a, 'b',," becomes 'a','b'. A
        /// null or empty input returns an empty string.
        /// </summary>
        private static string ToStoreList(string store)
        {
            IEnumerable<string> ids = (store ?? "")
                .Split(',')
                .Select(s => s.Trim().Trim('\''))
                .Where(s => s.Length > 0)
                .Select(s => "'" + s.Replace("'", "''") + "'");
            return string.Join(",", ids);
        }
    }
}
