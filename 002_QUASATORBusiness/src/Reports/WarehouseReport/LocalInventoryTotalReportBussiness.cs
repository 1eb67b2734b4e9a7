/*
 * Builds the domestic-warehouse inventory summary report. GetDataTable assembles one T-SQL batch
 * that reduces daily LocalInventoryDetail snapshots to one row per warehouse. GetList then turns
 * that batch's results into the response. The batch returns, in order, the total row count, the
 * requested page of rows, and a single row of column sums over every warehouse. GetList reads
 * these by index 0, 1 and 2, so any change to the select order in the SQL must be matched there.
 * GetList also derives turnover, days-of-inventory and stock-to-sales ratios for each row in
 * memory, using the report's date range.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QUASATOR.DAL;
using QUASATOR.Common;
using QUASATOR.Model.Response;
using System.Data.SqlClient;
using QUASATOR.Model;
using System.Data.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QUASATOR.Model.CommonUtils;
using System.Text.RegularExpressions;


namespace QUASATOR.Business.Reports.WarehouseReport
{
    public class LocalInventoryTotalReportBussiness : BaseBussiness
    {
        public LocalInventoryTotalReportBussiness()
        {
            // The parameterless form keeps the inherited token and only points its DBconnstr at
            // BaseBussiness.MainDBConn.
            tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }
        public LocalInventoryTotalReportBussiness(TokenResponse token)
        {
            // Replaces the whole token, so the caller's DBconnstr decides which database the
            // report reads.
            tokenResponse = token;
        }

        /// <summary>
        /// 国内仓库库存统计报表列表
        /// </summary>
        public AllDataListResponse<Model.Reports.Dto.WarehouseReport.LocalInventoryTotalReport.OutputDto, OtherDataDto> GetList(Model.Reports.Dto.WarehouseReport.LocalInventoryTotalReport.InputDto input)
        {
            AllDataListResponse<Model.Reports.Dto.WarehouseReport.LocalInventoryTotalReport.OutputDto, OtherDataDto> re = new AllDataListResponse<Model.Reports.Dto.WarehouseReport.LocalInventoryTotalReport.OutputDto, OtherDataDto>();
            try
            {
                DataSet ds = GetDataTable(input);
                // Table 0 is the single count(*) row over all filtered warehouses, not just the
                // page, so it serves as the paging total.
                re.Total = (int)ds.Tables[0].Rows[0]["TotalCount"];
                List<Model.Reports.Dto.WarehouseReport.LocalInventoryTotalReport.OutputDto> list = ds.Tables[1].ToDataList<Model.Reports.Dto.WarehouseReport.LocalInventoryTotalReport.OutputDto>();
                list.ForEach(x => {                   
                    // Turnover is outbound quantity divided by average stock, where average stock
                    // is (start + end) / 2, and both outbound columns go through Abs. Example:
                    // start 100, end 300, FBA -50 and FBM 30 give 80 / 200 = 0.4, shown as "40%".
                    // When start plus end is not positive, the ratio is 0 and the string is "-",
                    // so no division by zero happens.
                    x.InventoryTurnover = (x.StartInventoryQuantity + x.EndInventoryQuantity) > 0 ?
                    Math.Round((Math.Abs(x.FbaExwarehouse) + Math.Abs(x.FbmExwarehouse)) / ((x.StartInventoryQuantity + x.EndInventoryQuantity)/2),4) : 0;
                    x.InventoryTurnoverStr = (x.StartInventoryQuantity + x.EndInventoryQuantity) > 0 ?
                    Math.Round(x.InventoryTurnover * 100, 2).ToString() + "%" : "-";

                    // Days of inventory is the inclusive day count of the range divided by
                    // turnover. A range from the 1st to the 30th gives 29 + 1 = 30 days, and 30 /
                    // 0.4 = 75. A zero turnover leaves it at 0 instead of dividing.
                    x.InventoryDay = x.InventoryTurnover > 0 ? Math.Round(Convert.ToDecimal((input.EndDate.Subtract(input.StartDate).Days + 1)) / (x.InventoryTurnover), 2) : 0;

                    // Like turnover, the outbound sum uses Abs because outbound columns may be
                    // stored as negatives; with no outbound this ratio is 0 and its display string is "-".
                    x.InventorySalesRate = (Math.Abs(x.FbaExwarehouse) + Math.Abs(x.FbmExwarehouse)) > 0 ? Math.Round(x.EndInventoryQuantity / (Math.Abs(x.FbaExwarehouse) + Math.Abs(x.FbmExwarehouse)), 4) : 0;//结存总数/（fba出仓+fbm出仓）
                    // With end stock 300 and outbound 50 + 30 = 80, the ratio is 3.75, displayed
                    // as "375%".
                    x.InventorySalesRateStr = (Math.Abs(x.FbaExwarehouse) + Math.Abs(x.FbmExwarehouse)) > 0 ?
                    Math.Round(x.InventorySalesRate * 100, 2).ToString() + "%" : "-";
                });
                re.List = list;

                // Each footer entry pairs a column name of the sums table with its value as text,
                // so the client can place totals under the matching columns.
                OtherDataDto other = new OtherDataDto();
                other.footerColumns = new List<FooterColumnDto>();
                // Table 2 aggregates #TotalData without GROUP BY, so it has one row even when no
                // warehouse matched. Its sums are then NULL, and DBNull.ToString() gives empty
                // footer values.
                DataTable sumRow = ds.Tables[2];
                if (sumRow != null && sumRow.Rows != null && sumRow.Rows.Count > 0)
                {
                    foreach (DataColumn col in sumRow.Columns)
                    {
                        FooterColumnDto footer = new FooterColumnDto();
                        footer.dataIndex = col.ColumnName;
                        footer.sumValue = sumRow.Rows[0][col.ColumnName].ToString();
                        other.footerColumns.Add(footer);
                    }
                }
                re.OtherData = other;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return re;
        }

        /// <summary>
        /// 国内仓库库存统计报表列表
        /// </summary>
        public DataSet GetDataTable(Model.Reports.Dto.WarehouseReport.LocalInventoryTotalReport.InputDto input)
        {

            // The stored connection string is passed through ToDBConneactionDESDecrype before it
            // is handed to BaseBLL.
            BaseBLL<Model.Reports.Dto.WarehouseReport.LocalInventoryTotalReport.OutputDto> tableBll = new BaseBLL<Model.Reports.Dto.WarehouseReport.LocalInventoryTotalReport.OutputDto>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            try
            {
                #region sql查询语句
                // The sort column and direction are pasted into the SQL text. They are used only
                // when SortField is letters, digits or underscores and SortType is asc or desc in
                // any case; anything else falls back to warehouse order.
                string order = " WarehouseID ASC ";
                if (!string.IsNullOrEmpty(input.SortField) && !string.IsNullOrEmpty(input.SortType)
                    && Regex.IsMatch(input.SortField, @"^\w+$") && Regex.IsMatch(input.SortType.Trim(), "^(asc|desc)$", RegexOptions.IgnoreCase))
                {
                    order = input.SortField + " " + input.SortType;
                }
               
                // Each temp table is dropped first if it exists, so a rerun on the same session
                // does not fail on SELECT INTO, and all are dropped again at the end. Opening
                // stock comes from the snapshot dated the day before StartDate, and closing stock
                // from the EndDate snapshot. Movements are summed from StartDate up to, but
                // excluding, EndDate plus one day, so the whole end day counts. Only warehouses
                // with movement rows in range and in the store list appear; start and end totals
                // are left-joined onto them, with missing values read as 0.
                string sql = $@"  if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#StartInventoryTemp'))  drop table  #StartInventoryTemp
                                        select WarehouseID,sum(InventoryQuantity) StartInventoryQuantity,sum(InventoryQuantity*TransferFee) StartTransferFee,sum(InventoryQuantity*UnitPrice) StartGoodsTotalValueFee
                                        into #StartInventoryTemp 
                                        from LocalInventoryDetail 
                                        where StatisticsOfDate= '{ input.StartDate.AddDays(-1).ToString("yyyy-MM-dd 00:00:00")}'
                                        group by WarehouseID

                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#EndInventoryTemp'))  drop table  #EndInventoryTemp
                                        select WarehouseID,sum(InventoryQuantity) EndInventoryQuantity,sum(InventoryQuantity*TransferFee) EndTransferFee,sum(InventoryQuantity*UnitPrice) EndGoodsTotalValueFee
                                        into #EndInventoryTemp 
                                        from LocalInventoryDetail 
                                        where StatisticsOfDate= '{ input.EndDate.ToString("yyyy-MM-dd 00:00:00")}'
                                        group by WarehouseID

                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#MiddleData'))  drop table  #MiddleData
                                        select  WarehouseID,sum(PurchaseWarehousing) PurchaseWarehousing, 
                                        sum(TransferWarehousing) TransferWarehousing, sum(ProfitAndLossWarehousing) ProfitAndLossWarehousing, sum(InventoryAdjustment) InventoryAdjustment, sum(AdjustmentWarehousing) AdjustmentWarehousing,
                                        sum(FbaCancelWarehousing) FbaCancelWarehousing, sum(OtherWarehousing) OtherWarehousing, sum(FbmExwarehouse) FbmExwarehouse, sum(TransferExwarehouse) TransferExwarehouse, sum(PurchaseReturn) PurchaseReturn,
                                        sum(InventoryLossExwarehouse) InventoryLossExwarehouse, sum(InventoryAdjustmentExwarehouse) InventoryAdjustmentExwarehouse, sum(AdjustmentExwarehouse) AdjustmentExwarehouse, sum(FbaExwarehouse) FbaExwarehouse, 
                                        sum(OtherExwarehouse) OtherExwarehouse, sum(TransferOnTheWay) TransferOnTheWay 
                                        into #MiddleData
                                        from LocalInventoryDetail 
                                        where StatisticsOfDate>='{ input.StartDate.ToString("yyyy-MM-dd 00:00:00")}' and StatisticsOfDate<'{ input.EndDate.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'
                                        and WarehouseID  in ({SafeInList(input.Store)})
                                        group by WarehouseID

                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalData'))  drop table  #TotalData
                                        select a.WarehouseID,isnull(b.StartInventoryQuantity,0) StartInventoryQuantity,isnull(b.StartTransferFee,0) StartTransferFee,isnull(b.StartGoodsTotalValueFee,0) StartGoodsTotalValueFee
                                        ,a.PurchaseWarehousing,a.TransferWarehousing,a.ProfitAndLossWarehousing ,a.InventoryAdjustment,a.AdjustmentWarehousing,a.FbaCancelWarehousing ,a.OtherWarehousing,a.FbmExwarehouse,a.TransferExwarehouse,a.PurchaseReturn ,a.InventoryLossExwarehouse,a.InventoryAdjustmentExwarehouse,a.AdjustmentExwarehouse,a.FbaExwarehouse,a.OtherExwarehouse,a.TransferOnTheWay
                                        ,isnull(c.EndInventoryQuantity,0) EndInventoryQuantity,isnull(c.EndTransferFee,0) EndTransferFee,isnull(c.EndGoodsTotalValueFee,0) EndGoodsTotalValueFee
                                        into #TotalData
                                        from #MiddleData a 
                                        left join #StartInventoryTemp b on a.WarehouseID=b.WarehouseID
                                        left join #EndInventoryTemp c on a.WarehouseID=c.WarehouseID

                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#AllPageData'))  drop table  #AllPageData
                                        select ROW_NUMBER() over(order by {order}) as RowNum,*
                                        into #AllPageData
                                        from #TotalData

                                        select count(*) TotalCount from #AllPageData

                                         if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#PageData'))  drop table  #PageData
                                        select s.* 
                                        into #PageData
                                        from #AllPageData s 
                                       {(!input.IsExport ? $" where s.RowNum BETWEEN {((input.PageNum - 1) * input.PageSize + 1).ToString()} and {(input.PageNum * input.PageSize).ToString()}" :"")} 

                                        select * from #PageData order by RowNum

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
                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalData'))  drop table  #TotalData
                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#AllPageData'))  drop table  #AllPageData
                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#PageData'))  drop table  #PageData
                                        ";

                #endregion
                // GetList reads the selects as tables: the count, the page sorted by RowNum, then
                // the sums. Paging keeps RowNum (PageNum - 1) * PageSize + 1 through PageNum *
                // PageSize, so page 3 of size 20 is rows 41 to 60. Exports keep every row.
                return tableBll.GetDataSetAll(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 只允许逗号分隔的ID或带引号的值，否则返回不匹配任何记录的NULL
        /// </summary>
        private static string SafeInList(string value)
        {
            // Accepts only a comma-separated list whose items are either runs of word characters
            // and dots or single-quoted text without inner quotes, with spaces allowed around
            // commas; "12, 15" or "'A1','B2'" pass. Anything else, including null or empty, yields
            // "NULL". Because IN (NULL) matches no row, the report then comes back empty rather
            // than failing.
            if (value != null && Regex.IsMatch(value, @"^\s*('[^']*'|[\w.]+)(\s*,\s*('[^']*'|[\w.]+))*\s*$"))
            {
                return value;
            }
            return "NULL";
        }


    }
}
