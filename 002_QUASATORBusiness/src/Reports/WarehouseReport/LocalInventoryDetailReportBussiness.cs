/*
 * Builds a paged local inventory report per warehouse and product for a date range, with a
 * breakdown by inventory attribute and a footer of column totals. GetList calls GetDataTable,
 * which runs one SQL batch whose four result sets must come back in a fixed order: the total row
 * count, the page of warehouse/product rows, their per-attribute detail rows, and a one-row
 * summary. GetList then computes turnover, days-in-stock and sales-rate figures on each row in
 * memory. It attaches detail rows to their parent through a WarehouseID_ProductCode key and turns
 * the summary row into footer columns. ToSqlInList formats the comma-separated store list for the
 * SQL IN clause, and the connection string comes from the tokenResponse field the constructors
 * set.
 */
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Reports.Dto.WarehouseReport.LocalInventoryDetailReport;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace QUASATOR.Business.Reports.WarehouseReport
{
     /// <summary>
     /// Inherits tokenResponse from BaseBussiness; GetDataTable reads its DBconnstr, so a
     /// constructor must leave it set before GetList or GetDataTable runs.
     /// </summary>
     public class LocalInventoryDetailReportBussiness : BaseBussiness
    {
        /// <summary>
        /// Keeps the tokenResponse created by the base and points its connection string at
        /// BaseBussiness.MainDBConn.
        /// </summary>
        public LocalInventoryDetailReportBussiness() : base()
        {
            this.tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }
        /// <summary>
        /// Replaces the whole tokenResponse with the caller's token, so the report runs against
        /// that token's DBconnstr rather than the main one.
        /// </summary>
        public LocalInventoryDetailReportBussiness(TokenResponse token) : base()
        {
            this.tokenResponse = token;
        }

        /// <summary>
        /// Returns one page of report rows, or every row when input.IsExport is set, each carrying
        /// its detail rows. Total supports paging and OtherData holds the footer sums. The sums
        /// cover every matching row, not only the page shown.
        /// </summary>
        public AllDataListResponse<Model.Reports.Dto.WarehouseReport.LocalInventoryDetailReport.ListDto, OtherDataDto> GetList(Model.Reports.Dto.WarehouseReport.LocalInventoryDetailReport.InputDto input)
        {
            AllDataListResponse<ListDto, OtherDataDto> output = new AllDataListResponse<ListDto, OtherDataDto>();
            try
            {
                // The table indexes below depend on the select order in GetDataTable's batch;
                // adding or moving a select there shifts them.
                DataSet dt = GetDataTable(input);
                // count(*) yields a SQL int, so the direct cast holds. The count is taken before
                // paging, so it is the number of all matching warehouse/product rows.
                output.Total = (int)dt.Tables[0].Rows[0]["TotalCount"];
                List<Model.Reports.Dto.WarehouseReport.LocalInventoryDetailReport.ListDto> LstResult = dt.Tables[1].ToDataList<Model.Reports.Dto.WarehouseReport.LocalInventoryDetailReport.ListDto>();
                LstResult.ForEach(x =>
                {
                    // This key links a page row to its detail rows. Both lists build it the same
                    // way so that the match in the loop below works.
                    x.ParentId = x.WarehouseID + "_" + x.ProductCode;
                    // Turnover is outflow over average stock: the absolute FBA outflow plus the
                    // absolute FBM outflow, divided by the mean of opening and closing quantity
                    // and rounded to 4 places. Example: start 100, end 300, FBA out -150 and FBM
                    // out -50 give 200 / 200 = 1. With no stock at either end the value is 0
                    // instead of a division by zero.
                    x.InventoryTurnover = (x.StartInventoryQuantity + x.EndInventoryQuantity) > 0 ? Math.Round((Math.Abs(x.FbaExwarehouse) + Math.Abs(x.FbmExwarehouse)) / ((x.StartInventoryQuantity + x.EndInventoryQuantity) / 2), 4) : 0;
                    // The example's turnover of 1 shows as "100%"; rows with neither opening nor
                    // closing stock show "-".
                    x.InventoryTurnoverStr = (x.StartInventoryQuantity + x.EndInventoryQuantity) > 0 ? Math.Round(x.InventoryTurnover * 100, 2) + "%" : "-";
                    // Days in stock is the inclusive day count of the range divided by turnover. A
                    // range from the 1st to the 30th gives 29 + 1 = 30 days, so a turnover of 1
                    // yields 30 and a turnover of 2 yields 15. Zero turnover gives 0.
                    x.InventoryDay = x.InventoryTurnover > 0 ? Math.Round(Convert.ToDecimal(input.EndDate.Subtract(input.StartDate).Days + 1) / x.InventoryTurnover, 2) : 0;
                    // Sales rate is closing stock over outflow, rounded to 4 places. Unlike
                    // turnover it uses the signed sum of the two outflows, so when that sum is
                    // zero or negative the rate stays 0 and the string below shows "-". Example:
                    // end 300 with outflows 100 and 50 gives 2.
                    x.InventorySalesRate = (x.FbaExwarehouse + x.FbmExwarehouse) > 0 ? Math.Round(x.EndInventoryQuantity / (x.FbaExwarehouse + x.FbmExwarehouse), 4) : 0;
                    x.InventorySalesRateStr = (x.FbaExwarehouse + x.FbmExwarehouse) > 0 ? Math.Round(x.InventorySalesRate * 100, 2) + "%" : "-";

                });
                // Detail rows are one per warehouse, product and inventory attribute, and SQL
                // limits them to products on the current page. The same metrics are computed on
                // them so that each attribute line shows its own figures.
                List<Model.Reports.Dto.WarehouseReport.LocalInventoryDetailReport.OutputDto> LstDetailResult = dt.Tables[2].ToDataList<Model.Reports.Dto.WarehouseReport.LocalInventoryDetailReport.OutputDto>();
                LstDetailResult.ForEach(x =>
                {
                    x.ParentId = x.WarehouseID + "_" + x.ProductCode;
                    x.InventoryTurnover = (x.StartInventoryQuantity + x.EndInventoryQuantity) > 0 ? Math.Round((Math.Abs(x.FbaExwarehouse) + Math.Abs(x.FbmExwarehouse)) / ((x.StartInventoryQuantity + x.EndInventoryQuantity) / 2), 4) : 0;
                    x.InventoryTurnoverStr = (x.StartInventoryQuantity + x.EndInventoryQuantity) > 0 ? Math.Round(x.InventoryTurnover * 100, 2) + "%" : "-";
                    x.InventoryDay = x.InventoryTurnover > 0 ? Math.Round(Convert.ToDecimal(input.EndDate.Subtract(input.StartDate).Days + 1) / x.InventoryTurnover, 2) : 0;
                    x.InventorySalesRate = (x.FbaExwarehouse + x.FbmExwarehouse) > 0 ? Math.Round(x.EndInventoryQuantity / (x.FbaExwarehouse + x.FbmExwarehouse), 4) : 0;
                    x.InventorySalesRateStr = (x.FbaExwarehouse + x.FbmExwarehouse) > 0 ? Math.Round(x.InventorySalesRate * 100, 2) + "%" : "-";
                });

                // Scans the whole detail list for each page row; a page row whose key matches no
                // detail gets an empty list.
                foreach (Model.Reports.Dto.WarehouseReport.LocalInventoryDetailReport.ListDto item in LstResult)
                {
                    item.DetailList = new List<OutputDto>();
                    item.DetailList = LstDetailResult.Where(x => x.ParentId == item.ParentId).ToList();
                }
                output.List = LstResult;
                //统计数据
                OtherDataDto entity = new OtherDataDto();
                // The footer list starts empty, so OtherData carries a list even when the summary
                // table has no rows.
                entity.footerColumns = new List<FooterColumnDto>();
                DataTable SummaryDt = dt.Tables[3];
                // The SQL summary has no GROUP BY, so it returns one row even when nothing
                // matched. Its sums are then database nulls, which ToString turns into empty
                // strings.
                if (SummaryDt != null && SummaryDt.Rows != null && SummaryDt.Rows.Count > 0)
                {
                    // Adds one footer entry per summary column, keyed by column name so that the
                    // client can line it up with the same-named list column.
                    foreach (DataColumn column in SummaryDt.Columns)
                    {
                        FooterColumnDto firstEntity = new FooterColumnDto();
                        firstEntity.dataIndex = column.ColumnName;
                        firstEntity.sumValue = SummaryDt.Rows[0][column.ColumnName].ToString();
                        entity.footerColumns.Add(firstEntity);
                    }
                }
                output.OtherData = entity;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return output;
        }

        /// <summary>
        /// Runs the report batch through BaseBLL.GetDataSetAll and returns its result sets
        /// unchanged. GetList relies on them arriving as count, page rows, detail rows and summary,
        /// in that order.
        /// </summary>
        public DataSet GetDataTable(Model.Reports.Dto.WarehouseReport.LocalInventoryDetailReport.InputDto input)
        {
            // The stored connection string is passed through ToDBConneactionDESDecrype before
            // BaseBLL uses it.
            BaseBLL<Model.Reports.Dto.WarehouseReport.LocalInventoryDetailReport.ListDto> content = new BaseBLL<Model.Reports.Dto.WarehouseReport.LocalInventoryDetailReport.ListDto>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            try
            {
                // This default order applies when no usable sort is given. It also fixes RowNum,
                // so that paging stays stable from one page to the next.
                string OrderStr = " WarehouseID ASC,ProductCode ASC ";
                // The sort text is spliced into the SQL. A field is accepted only if it consists
                // of letters, digits and underscores, and a direction only if it consists of
                // letters; anything else falls back to the default order.
                if (!string.IsNullOrEmpty(input.SortField) && !string.IsNullOrEmpty(input.SortType)
                    && System.Text.RegularExpressions.Regex.IsMatch(input.SortField, "^[A-Za-z0-9_]+$")
                    && System.Text.RegularExpressions.Regex.IsMatch(input.SortType, "^[A-Za-z]+$"))
                {
                    OrderStr = input.SortField + " " + input.SortType;
                }

                // Each temp table is dropped first if it exists, so a rerun on the same connection
                // does not fail on SELECT INTO. Opening stock is the snapshot dated the day before
                // StartDate, and closing stock is the snapshot dated EndDate. Movements are summed
                // from StartDate up to, but not including, the day after EndDate. The store and
                // product filters apply only to the movement table, so the left joins keep only
                // combinations with rows in the range and count missing opening or closing stock
                // as 0.
                string sqlParame = @"  if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#StartInventoryTemp'))  drop table  #StartInventoryTemp
                                        select ProductCode,WarehouseID,InventoryAttribute,sum(InventoryQuantity) StartInventoryQuantity,min(TransferFee) StartTransferFee,min(UnitPrice) StartUnitPrice 
                                        into #StartInventoryTemp 
                                        from LocalInventoryDetail 
                                        where StatisticsOfDate= '" + input.StartDate.AddDays(-1).ToString("yyyy-MM-dd 00:00:00") + @"'
                                        group by ProductCode,WarehouseID,InventoryAttribute

                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#EndInventoryTemp'))  drop table  #EndInventoryTemp
                                        select ProductCode, WarehouseID,InventoryAttribute, sum(InventoryQuantity) EndInventoryQuantity,min(TransferFee) EndTransferFee,min(UnitPrice) EndUnitPrice 
                                        into #EndInventoryTemp 
                                        from LocalInventoryDetail 
                                        where StatisticsOfDate= '" + input.EndDate.ToString("yyyy-MM-dd 00:00:00") + @"'
                                        group by ProductCode,WarehouseID,InventoryAttribute

                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#MiddleData'))  drop table  #MiddleData
                                        select  ProductCode, WarehouseID,InventoryAttribute,sum(PurchaseWarehousing) PurchaseWarehousing, 
                                        sum(TransferWarehousing) TransferWarehousing, sum(ProfitAndLossWarehousing) ProfitAndLossWarehousing, sum(InventoryAdjustment) InventoryAdjustment, sum(AdjustmentWarehousing) AdjustmentWarehousing,
                                        sum(FbaCancelWarehousing) FbaCancelWarehousing, sum(OtherWarehousing) OtherWarehousing, sum(FbmExwarehouse) FbmExwarehouse, sum(TransferExwarehouse) TransferExwarehouse, sum(PurchaseReturn) PurchaseReturn,
                                        sum(InventoryLossExwarehouse) InventoryLossExwarehouse, sum(InventoryAdjustmentExwarehouse) InventoryAdjustmentExwarehouse, sum(AdjustmentExwarehouse) AdjustmentExwarehouse, sum(FbaExwarehouse) FbaExwarehouse, 
                                        sum(OtherExwarehouse) OtherExwarehouse, sum(TransferOnTheWay) TransferOnTheWay 
                                        into #MiddleData
                                        from LocalInventoryDetail 
                                        where StatisticsOfDate>='" + input.StartDate.ToString("yyyy-MM-dd 00:00:00") + "' and StatisticsOfDate<'" + input.EndDate.AddDays(1).ToString("yyyy-MM-dd 00:00:00") + @"'
                                        and WarehouseID  in (" + ToSqlInList(input.Store) + @")
                                        " + (!string.IsNullOrEmpty(input.ProductCode) ? " and ProductCode  like '%" + input.ProductCode.Replace("'", "''") + "%' " : "") + @"
                                        group by ProductCode,WarehouseID,InventoryAttribute

                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalDetailData'))  drop table  #TotalDetailData
                                        select a.ProductCode,a.WarehouseID,a.InventoryAttribute,isnull(b.StartInventoryQuantity,0) StartInventoryQuantity,isnull(b.StartUnitPrice,0) StartUnitPrice,isnull(b.StartInventoryQuantity,0)*isnull(b.StartTransferFee,0) StartTransferFee,isnull(b.StartInventoryQuantity,0)*isnull(b.StartUnitPrice,0) StartGoodsTotalValueFee
                                        ,a.PurchaseWarehousing,a.TransferWarehousing,a.ProfitAndLossWarehousing ,a.InventoryAdjustment,a.AdjustmentWarehousing,a.FbaCancelWarehousing ,a.OtherWarehousing,a.FbmExwarehouse,a.TransferExwarehouse,a.PurchaseReturn ,a.InventoryLossExwarehouse,a.InventoryAdjustmentExwarehouse,a.AdjustmentExwarehouse,a.FbaExwarehouse,a.OtherExwarehouse,a.TransferOnTheWay
                                        ,isnull(c.EndInventoryQuantity,0) EndInventoryQuantity,isnull(c.EndUnitPrice,0) EndUnitPrice,isnull(c.EndInventoryQuantity,0)*isnull(c.EndTransferFee,0) EndTransferFee,isnull(c.EndInventoryQuantity,0)*isnull(c.EndUnitPrice,0) EndGoodsTotalValueFee
                                        into #TotalDetailData
                                        from #MiddleData a 
                                        left join #StartInventoryTemp b on a.WarehouseID=b.WarehouseID and a.ProductCode=b.ProductCode and a.InventoryAttribute=b.InventoryAttribute
                                        left join #EndInventoryTemp c on a.WarehouseID=c.WarehouseID and a.ProductCode=c.ProductCode and a.InventoryAttribute=c.InventoryAttribute

                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalData'))  drop table  #TotalData
                                        select ProductCode, WarehouseID,'总计' InventoryAttribute, 
                                        sum(StartInventoryQuantity) StartInventoryQuantity,min(StartUnitPrice) StartUnitPrice,sum(StartTransferFee) StartTransferFee, sum(StartGoodsTotalValueFee) StartGoodsTotalValueFee,
                                        sum(PurchaseWarehousing) PurchaseWarehousing, 
                                        sum(TransferWarehousing) TransferWarehousing, sum(ProfitAndLossWarehousing) ProfitAndLossWarehousing, sum(InventoryAdjustment) InventoryAdjustment, sum(AdjustmentWarehousing) AdjustmentWarehousing,
                                        sum(FbaCancelWarehousing) FbaCancelWarehousing, sum(OtherWarehousing) OtherWarehousing, sum(FbmExwarehouse) FbmExwarehouse, sum(TransferExwarehouse) TransferExwarehouse, sum(PurchaseReturn) PurchaseReturn,
                                        sum(InventoryLossExwarehouse) InventoryLossExwarehouse, sum(InventoryAdjustmentExwarehouse) InventoryAdjustmentExwarehouse, sum(AdjustmentExwarehouse) AdjustmentExwarehouse, sum(FbaExwarehouse) FbaExwarehouse, 
                                        sum(OtherExwarehouse) OtherExwarehouse, sum(TransferOnTheWay) TransferOnTheWay,
                                        sum(EndInventoryQuantity) EndInventoryQuantity,min(EndUnitPrice) EndUnitPrice,sum(EndTransferFee) EndTransferFee, sum(EndGoodsTotalValueFee) EndGoodsTotalValueFee
                                        into #TotalData
                                        from #TotalDetailData
                                        group by ProductCode,WarehouseID

                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#AllPageData'))  drop table  #AllPageData
                                        select ROW_NUMBER() over(order by " + OrderStr + @") as RowNum,*
                                        into #AllPageData
                                        from #TotalData

                                        select count(*) TotalCount from #AllPageData

                                         if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#PageData'))  drop table  #PageData
                                        select s.* 
                                        into #PageData
                                        from #AllPageData s 
                                       " + (!input.IsExport ? " where s.RowNum BETWEEN " + ((input.PageNum - 1) * input.PageSize + 1) + (" and " + input.PageNum * input.PageSize) : "") + @"

                                        select * from #PageData

                                        select d.* from #PageData p
                                        left join #TotalDetailData d on d.WarehouseID = p.WarehouseID and d.ProductCode = p.ProductCode

                                        select sum(StartInventoryQuantity) StartInventoryQuantity,sum(StartTransferFee) StartTransferFee, sum(StartGoodsTotalValueFee) StartGoodsTotalValueFee,
                                        sum(PurchaseWarehousing) PurchaseWarehousing, 
                                        sum(TransferWarehousing) TransferWarehousing, sum(ProfitAndLossWarehousing) ProfitAndLossWarehousing, sum(InventoryAdjustment) InventoryAdjustment, sum(AdjustmentWarehousing) AdjustmentWarehousing,
                                        sum(FbaCancelWarehousing) FbaCancelWarehousing, sum(OtherWarehousing) OtherWarehousing, sum(FbmExwarehouse) FbmExwarehouse, sum(TransferExwarehouse) TransferExwarehouse, sum(PurchaseReturn) PurchaseReturn,
                                        sum(InventoryLossExwarehouse) InventoryLossExwarehouse, sum(InventoryAdjustmentExwarehouse) InventoryAdjustmentExwarehouse, sum(AdjustmentExwarehouse) AdjustmentExwarehouse, sum(FbaExwarehouse) FbaExwarehouse, 
                                        sum(OtherExwarehouse) OtherExwarehouse, sum(TransferOnTheWay) TransferOnTheWay,
                                        sum(EndInventoryQuantity) EndInventoryQuantity,sum(EndTransferFee) EndTransferFee, sum(EndGoodsTotalValueFee) EndGoodsTotalValueFee
                                        from #TotalData

                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#StartInventoryTemp'))  drop table  #StartInventoryTemp
                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#EndInventoryTemp'))  drop table  #EndInventoryTemp
                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#MiddleData')) drop table #MiddleData
                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalDetailData'))  drop table  #TotalDetailData
                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalData'))  drop table  #TotalData
                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#AllPageData'))  drop table  #AllPageData
                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#PageData'))  drop table  #PageData
                                        ";

                // Opening and closing fees are quantity times the lowest TransferFee, and goods
                // values are quantity times the lowest UnitPrice, per attribute. The per-product
                // rows carry a fixed label in InventoryAttribute. The page filter keeps RowNum
                // from (PageNum - 1) * PageSize + 1 to PageNum * PageSize, so page 3 of size 20
                // gives rows 41 to 60; an export skips this filter. The detail select joins back
                // on warehouse and product only.
                DataSet ds = content.GetDataSetAll(sqlParame);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Turns a comma-separated list into SQL Unicode literals for an IN clause. Each item is
        /// trimmed, and an item already wrapped in single quotes loses those quotes and has its
        /// doubled quotes undone. Every remaining quote is then doubled and the item is wrapped in
        /// N'...'. Example: "W1, 'W2'" becomes N'W1',N'W2'. Null or empty input is returned as it
        /// is.
        /// </summary>
        private static string ToSqlInList(string values)
        {
            if (string.IsNullOrEmpty(values)) return values;
            return string.Join(",", values.Split(',')
                .Select(v => v.Trim())
                .Select(v => v.Length >= 2 && v.StartsWith("'") && v.EndsWith("'") ? v.Substring(1, v.Length - 2).Replace("''", "'") : v)
                .Select(v => "N'" + v.Replace("'", "''") + "'"));
        }
    }
}
