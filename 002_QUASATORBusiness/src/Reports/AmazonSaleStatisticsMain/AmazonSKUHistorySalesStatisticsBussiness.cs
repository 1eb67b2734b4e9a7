/*
 * Builds a paged pivot report of historical Amazon SKU sales, with one row per seller and SKU and
 * one column per day, week or month in the chosen range. GetDataTable sends one SQL batch that
 * aggregates order stats into temp tables and returns four result sets: the total row count,
 * per-period totals, the page of SKU rows, and per-period quantities for those rows. It then
 * pivots these into a DataTable and builds the dynamic column and footer descriptions. GetList
 * calls it, turns the tables into dynamic rows and replaces currency codes and comma-separated
 * codes with display names. Period keys from DateConvert must equal the PurchaseDate strings the
 * SQL produces, because cells are matched by string equality.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUHistorySalesStatistics;
using QUASATOR.Model.Response;
using System.Data;
using System.Data.SqlClient;
using LumenWorks.Framework.IO.Csv;
using System.Globalization;
using QUASATOR.Common;
using System.Text.RegularExpressions;
using QUASATOR.Model.CommonUtils;

namespace QUASATOR.Business.Reports.AmazonSaleStatisticsMain
{
    /// <summary>
    /// Works through the tokenResponse inherited from BaseBussiness; its DBconnstr decides which
    /// database is queried and its CompanyID decides which users GetList uses for name lookups.
    /// </summary>
    public class AmazonSKUHistorySalesStatisticsBussiness : BaseBussiness
    {
        #region 构造函数

        /// <summary>
        /// Without a token, only the connection string of the inherited tokenResponse is set, to
        /// MainDBConn.
        /// </summary>
        public AmazonSKUHistorySalesStatisticsBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }

        public AmazonSKUHistorySalesStatisticsBussiness(TokenResponse token)
        {
            // Replaces the inherited token as a whole, so both the connection string and the
            // CompanyID used for user lookups come from the caller.
            tokenResponse = token;
        }
        #endregion

        #region  获取列表
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public AllDataListResponse<dynamic, OtherDataNewDto> GetList(InputDto input)
        {
            // Paging is taken from input unchanged, because GetDataTable is called with IsReport
            // false; PageNum and PageSize pick which ranked rows come back.
            AllDataListResponse<dynamic, OtherDataNewDto> response = new AllDataListResponse<dynamic, OtherDataNewDto>();
            try
            {
                //获取DataTable
                var dataTableDto = GetDataTable(input, false);

                //转换为列表
                response.List = CommonMethed.TransformDataTableToDynamicObject(dataTableDto.TableData);
                // DetailList gets the same conversions below as List when it has rows.
                response.DetailList = CommonMethed.TransformDataTableToDynamicObject(dataTableDto.DetailTableData);


                //lister转名称
                var alllist = new SystemBussiness().GetAllUserByCompanyID(tokenResponse.CompanyID);
                if (response.List != null && response.List.Count > 0)
                {
                    response.List.ForEach(x =>
                    {
                        // The stored currency code is replaced in place by the symbol from
                        // CommonMethed.GetSymbolOfCurrency.
                        x.Currency = CommonMethed.GetSymbolOfCurrency(x.Currency);
                    });

                    //汇总
                    foreach (dynamic item in response.List.Where(x => !string.IsNullOrEmpty(x.Lister)).ToList())
                    {
                        // Lister holds comma-separated user IDs; each is compared after trimming
                        // with UserID, a match is replaced by its user name and a miss is kept as
                        // written, all joined again by commas. Example: "u1, x9" with only u1
                        // known gives u1's user name followed by ", x9", the leading space kept
                        // because only the comparison trims.
                        List<string> listerIds = ((string)item.Lister).Split(',').ToList();
                        var listerNames = "";
                        foreach (var itemListerName in listerIds)
                        {
                            // When the user list is null or empty nothing is appended, so the row
                            // keeps its original IDs.
                            if (alllist != null && alllist.Count > 0)
                            {
                                var data = alllist.Where(x => x.UserID.Trim() == itemListerName.Trim()).FirstOrDefault();
                                if (data != null)
                                {
                                    listerNames += string.IsNullOrEmpty(listerNames) ? data.UserName : "," + data.UserName;
                                }
                                else
                                {
                                    listerNames += string.IsNullOrEmpty(listerNames) ? itemListerName : "," + itemListerName;
                                }
                            }
                        }
                        // The field is overwritten only when at least one name or ID was appended.
                        if (!string.IsNullOrEmpty(listerNames))
                        {
                            item.Lister = listerNames;
                        }
                    }

                    //部门转名称
                    foreach (dynamic item in response.List.Where(x => !string.IsNullOrEmpty(x.DeptCode)).ToList())
                    {
                        // DeptCode values are split and resolved the same way, against the same
                        // user list by UserID.
                        List<string> codes = ((string)item.DeptCode).Split(',').ToList();
                        var feeDelNames = "";
                        foreach (var itemFeeDelName in codes)
                        {
                            if (alllist != null && alllist.Count > 0)
                            {
                                var data = alllist.Where(x => x.UserID.Trim() == itemFeeDelName.Trim()).FirstOrDefault();
                                if (data != null)
                                {
                                    feeDelNames += string.IsNullOrEmpty(feeDelNames) ? data.UserName : "," + data.UserName;
                                }
                                else
                                {
                                    feeDelNames += string.IsNullOrEmpty(feeDelNames) ? itemFeeDelName : "," + itemFeeDelName;
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(feeDelNames))
                        {
                            item.DeptCode = feeDelNames;
                        }
                    }

                }

                if (response.DetailList != null && response.DetailList.Count > 0)
                {
                    // Detail rows get the same currency, lister and department conversions as the
                    // summary rows.
                    response.DetailList.ForEach(x =>
                    {
                        x.Currency = CommonMethed.GetSymbolOfCurrency(x.Currency);
                    });

                    //明细汇总
                    foreach (dynamic item in response.DetailList.Where(x => !string.IsNullOrEmpty(x.Lister)).ToList())
                    {
                        List<string> listerIds = ((string)item.Lister).Split(',').ToList();
                        var listerNames = "";
                        foreach (var itemListerName in listerIds)
                        {
                            if (alllist != null && alllist.Count > 0)
                            {
                                var data = alllist.Where(x => x.UserID.Trim() == itemListerName.Trim()).FirstOrDefault();
                                if (data != null)
                                {
                                    listerNames += string.IsNullOrEmpty(listerNames) ? data.UserName : "," + data.UserName;
                                }
                                else
                                {
                                    listerNames += string.IsNullOrEmpty(listerNames) ? itemListerName : "," + itemListerName;
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(listerNames))
                        {
                            item.Lister = listerNames;
                        }
                    }

                    //部门转名称
                    foreach (dynamic item in response.DetailList.Where(x => !string.IsNullOrEmpty(x.DeptCode)).ToList())
                    {
                        List<string> codes = ((string)item.DeptCode).Split(',').ToList();
                        var feeDelNames = "";
                        foreach (var itemFeeDelName in codes)
                        {
                            if (alllist != null && alllist.Count > 0)
                            {
                                var data = alllist.Where(x => x.UserID.Trim() == itemFeeDelName.Trim()).FirstOrDefault();
                                if (data != null)
                                {
                                    feeDelNames += string.IsNullOrEmpty(feeDelNames) ? data.UserName : "," + data.UserName;
                                }
                                else
                                {
                                    feeDelNames += string.IsNullOrEmpty(feeDelNames) ? itemFeeDelName : "," + itemFeeDelName;
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(feeDelNames))
                        {
                            item.DeptCode = feeDelNames;
                        }
                    }
                }

                // Column, footer and count metadata pass straight through from GetDataTable so the
                // client can lay out the pivot.
                response.OtherData = dataTableDto.OtherDataNew;
                response.Total = dataTableDto.TotalCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return response;
        }
        #endregion

        #region 获取数据dataTable
        /// <summary>
        /// 获取数据dataTable
        /// </summary>
        public ExportDataTableDto GetDataTable(InputDto input, bool IsReport)
        {
            ExportDataTableDto response = new ExportDataTableDto();
            // The stored connection string goes through DefaultFunction.ToDBConneactionDESDecrype
            // before BaseBLL uses it.
            BaseBLL<dynamic> basebll = new BaseBLL<dynamic>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            try
            {
                string yearWeek = string.Empty;
                // yearWeek is the SQL expression that turns CurDay into the period key: day gives
                // yyyy-mm-dd through style 23, week gives the year, a hyphen and datepart(week)
                // without padding, and any other value gives yyyy-mm through style 120 cut to 7
                // characters. Each has to format the same way as DateConvert with showAll set for
                // cells to match.
                if (input.DayOrMonth == "day")
                {
                    yearWeek = "Convert(varchar(20),CurDay,23)";
                }
                else if (input.DayOrMonth == "week")
                {
                    yearWeek = "cast(datepart(yyyy,CurDay) as varchar(4))+'-'+cast(datepart(week,CurDay) as varchar(2))";
                }
                else
                {
                    yearWeek = "CONVERT(varchar(7),CurDay, 120)";
                }
                // PageNum and PageSize become the inclusive rank range of the page in the SQL
                // below; PageNum 3 with PageSize 20 selects ranks 41 to 60.
                if (IsReport)
                {
                    // Report exports ask for page 1 with a page size of 10,000,000, so the whole
                    // result lands on one page.
                    input.PageNum = 1;
                    input.PageSize = Convert.ToInt32(10000000);
                }
                // Sort field and type are written into the SQL text, so they are normalized first:
                // null becomes empty, a field with anything but word characters, dots and hyphens
                // is dropped, and a type other than asc or desc in any letter case is dropped.
                input.SortField = string.IsNullOrEmpty(input.SortField) ? "" : input.SortField;
                input.SortType = string.IsNullOrEmpty(input.SortType) ? "" : input.SortType;
                input.SortField = Regex.IsMatch(input.SortField, @"^[\w\.\-]*$") ? input.SortField : "";
                input.SortType = input.SortType.ToLower() == "asc" || input.SortType.ToLower() == "desc" ? input.SortType : "";
                // Seller IDs become a quoted list for the IN clause; a null or empty value passes
                // through unchanged.
                string sellerIds = string.IsNullOrEmpty(input.SellerID) ? input.SellerID : QuoteSellerIds(input.SellerID);


                //获取表格数据
                var result_sqlAll = $@"if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#HistorySkuSaleData')) drop table #HistorySkuSaleData
                                        select N.SellerID,N.MerchantSKU SellerSKU,{yearWeek} PurchaseDate,sum(N.Quantity) SaleQty,max(isnull(L.asin1,'')) ASIN,max(isnull(L.PASIN,'')) PASIN,
                                         max(isnull(P.ProductCode,'')) ProductCode,max(isnull(P.EName,'')) ProductCName,
                                         max(isnull(c.CName,'')) ProductTypeName,max(isnull(L.Lister,'')) Lister,max(isnull(L.Currency,'')) Currency,
                                         max(isnull(p.DeptCode,'')) DeptCode, max(isnull(bgcolor,'')) bgcolor,max(L.SmallImageUrl) SmallImageUrl,max(ac.MarketPlaceName) MarketPlaceName,
                                         max(isnull(L.Price,0)) CurrentPrice,max(isnull(F.FlagName,'')) FlagName
                                         into #HistorySkuSaleData
                                        from Amazon_HistoryOrderStat N
                                        left join Amazon_Account ac on N.SellerID = ac.SellerID
                                        left join Amazon_Listing L on N.SellerID = L.SellerID and N.MerchantSKU COLLATE Chinese_PRC_CS_AS = L.SellerSKU  
                                        left join Flag F on L.Flagged = F.FlagCode 
                                        left join ListingSkuRelational R on N.SellerID = R.SellerID and N.MerchantSKU COLLATE Chinese_PRC_CI_AS = R.SKU and R.site = 'amazon' and R.ItemIndex = 1 
                                        left join BizProductItem P on isnull(R.ProductCode, N.MerchantSKU) = P.ProductCode
                                        left join CodeProductType c on c.Code = P.ProductTypeCode 
                                        where 1=1
                                        and N.SellerID in ({sellerIds}) 
                                        and CurDay between '{input.StartTime.ToString("yyyy-MM-dd 00:00:00")}' and '{input.EndTime.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'
                                        group by N.SellerID,N.MerchantSKU,{yearWeek}

                                        if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#TotalPageData')) drop table #TotalPageData
                                        select ROW_NUMBER() over(order by {(string.IsNullOrEmpty(input.SortField) || input.SortField.Contains("-") || input.SortField.Contains("SumQty") ? "sum(SaleQty)" : ($"max({input.SortField})"))} {(!string.IsNullOrEmpty(input.SortType) ? input.SortType : "desc")} ) as rows,SellerID,SellerSKU
                                        ,max(ASIN) ASIN,max(PASIN) PASIN,
                                        max(ProductCode) ProductCode,max(ProductCName) ProductCName,
                                        max(ProductTypeName) ProductTypeName,max(Lister) Lister,max(Currency) Currency,
                                        max(DeptCode) DeptCode, max(bgcolor) bgcolor,max(MarketPlaceName) MarketPlaceName,max(SmallImageUrl) SmallImageUrl,
                                        max(CurrentPrice) CurrentPrice,max(FlagName) FlagName
                                        into #TotalPageData
                                        from #HistorySkuSaleData h
                                       {(input.SortField.Contains("-") ? " where h.PurchaseDate = '" + input.SortField + "' " : "")}
                                        group by SellerID,SellerSKU


                                        select count(*) TotalCount from #TotalPageData

                                        select PurchaseDate,sum(SaleQty) SaleQty
                                        from #HistorySkuSaleData
                                        group by PurchaseDate

                                        if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#ThisPageData')) drop table #ThisPageData
                                        select * 
                                        into #ThisPageData
                                        from #TotalPageData p
                                        where p.rows between {((input.PageNum - 1) * input.PageSize + 1).ToString()} and {(input.PageNum * input.PageSize).ToString()}

                                        select * from #ThisPageData
                                        select h.SellerID,h.SellerSKU,h.PurchaseDate,h.SaleQty 
                                        from #ThisPageData p
                                        inner join #HistorySkuSaleData h on p.SellerID = h.SellerID and p.SellerSKU = h.SellerSKU
                ";

                // innerKey is the period key of the current day and innnerKeyOldVal that of the
                // previous day; a new column is added only when the key changes.
                string innnerKeyOldVal = "",innerKey = "";
                // These columns are copied as they are from the page result set into each output
                // row, ahead of the period columns.
                List<string> fixedColumns = new List<string> { "SellerID", "SellerSKU", "ASIN", "PASIN", "ProductCode", "ProductCName", "ProductTypeName", "Lister", "DeptCode", "bgcolor", "CurrentPrice", "FlagName", "Currency",
                            "MarketPlaceName", "SmallImageUrl" };
                List<string> dateColumnNames = new List<string>();
                //先循环声明表结构，后面需要用到用到
                DataTable dt = new DataTable();
                foreach (string columnName in fixedColumns)
                {
                    dt.Columns.Add(columnName);
                }

                // dtTotal carries only the period columns and SumQty and is used only to drive the
                // footer loop.
                DataTable dtTotal = new DataTable();
                //需要展示的动态列
                OtherDataNewDto otherDataDto = new OtherDataNewDto();
                otherDataDto.DynamicColumns = new List<DynamicColumnDto>();
                DateTime dtTmp;
                //根据时间范围的天数循环列表
                for (DateTime time = input.StartTime.Date; time.Date <= input.EndTime.Date; time = time.AddDays(1))
                {
                    //根据搜索类型获取特定的字符串
                    innnerKeyOldVal = innerKey;
                    innerKey = DateConvert(input.DayOrMonth, time, true);
                    if (string.IsNullOrEmpty(innnerKeyOldVal) || innnerKeyOldVal != innerKey)
                    {
                        dateColumnNames.Add(innerKey);
                        dt.Columns.Add(innerKey);
                        dtTotal.Columns.Add(innerKey);

                        // Period columns are sortable and rendered through the slotValue slot;
                        // keys that parse as a date are titled in MM/dd form, others show as they
                        // are.
                        DynamicColumnDto dtoCommon = new DynamicColumnDto { dataIndex = innerKey, slotName = "slotValue", sorter = 1, title = DateTime.TryParse(innerKey, out dtTmp) ? DateTime.Parse(innerKey).ToString("MM/dd") : innerKey, width = 90 };
                        otherDataDto.DynamicColumns.Add(dtoCommon);
                    }
                }
                // SumQty comes last in both tables and in the column list, and holds each row's
                // total across the period columns.
                dt.Columns.Add("SumQty");
                dtTotal.Columns.Add("SumQty");
                DynamicColumnDto dtoSum = new DynamicColumnDto { dataIndex = "SumQty", slotName = "slotValue", sorter = 1, title = "合计", width = 90 };
                otherDataDto.DynamicColumns.Add(dtoSum);

                // Result sets arrive in the order of the SELECTs that return rows: 0 is the total
                // count, 1 the per-period totals, 2 the page rows, 3 the per-period quantities of
                // the page rows; drops and SELECT INTO return none.
                DataSet allDs = basebll.GetDataSetAll(result_sqlAll);
                //返回的数据集
                DataTable DsAll = allDs.Tables[0];
                List<SumDataDto> listSumData = new List<SumDataDto>();
                listSumData = allDs.Tables[1].ToDataList<SumDataDto>();
                DataTable DsLister = allDs.Tables[2];
                List<SellerSKUDataDto> sellerSKUData = new List<SellerSKUDataDto>();
                sellerSKUData = allDs.Tables[3].ToDataList<SellerSKUDataDto>();

                //把数据填充列好，并且把查询到的每个列的值填充
                #region 填充数据
                //匹配注入的值
                if (DsLister != null && DsLister.Rows.Count > 0)
                {
                    // Each page row produces one output row; with no page rows the table keeps its
                    // columns but has no rows.
                    foreach (DataRow dataRow in DsLister.Rows)
                    {
                        DataRow dr = dt.NewRow();
                        foreach (string columnName in fixedColumns)
                        {
                            dr[columnName] = dataRow[columnName];
                        }

                        int totalLister = 0;
                        foreach (string InnerColumnName in dateColumnNames)
                        {
                            // Each cell is found by exact string match on SellerID, SellerSKU and
                            // period key, scanning the quantity list for every cell. Example:
                            // three period columns holding 2, nothing and 5 give cells 2, 0 and 5
                            // and a SumQty of 7.
                            var InnerRow = sellerSKUData.Where(x => x.SellerID == dataRow["SellerID"].ToString()
                                                                && x.SellerSKU == dataRow["SellerSKU"].ToString()
                                                                && x.PurchaseDate == InnerColumnName).FirstOrDefault();
                            int InnerVal = InnerRow != null ? InnerRow.SaleQty : 0;
                            dr[InnerColumnName] = InnerVal;
                            totalLister += InnerVal;
                        }
                        dr["SumQty"] = totalLister;
                        dt.Rows.Add(dr);
                    }
                }
                response.TableData = dt;

                //填页脚数据
                otherDataDto.FooterColumns = new List<FooterSumColumnDto>();
                // Footer entries follow dtTotal's column order: one per period key, then SumQty.
                foreach (DataColumn item in dtTotal.Columns)
                {
                    FooterSumColumnDto footerSumColumnDtoDetail = new FooterSumColumnDto();
                    if (item.ColumnName != "SumQty")
                    {
                        SumDataDto slData = new SumDataDto();
                        // Period totals come from result set 1, which covers every matching row
                        // rather than only the page; a period with no sales shows 0.
                        slData = listSumData.Where(x => x.PurchaseDate == item.ColumnName).FirstOrDefault();
                        footerSumColumnDtoDetail.ColumnName = item.ColumnName;
                        footerSumColumnDtoDetail.SumValue = slData != null ? slData.SaleQty.ToString() : "0";
                    }
                    else
                    {
                        footerSumColumnDtoDetail.ColumnName = "SumQty";
                        // The grand total adds every per-period total returned, so totals of 120
                        // and 80 give 200.
                        footerSumColumnDtoDetail.SumValue = listSumData.Sum(x => x.SaleQty).ToString();
                    }
                    otherDataDto.FooterColumns.Add(footerSumColumnDtoDetail);
                }

                //填总页数
                int addCount = 0;
                // TotalCount stays 0 when result set 0 is empty, lacks the column, or holds a
                // value that does not parse as an int.
                if (DsAll != null && DsAll.Rows.Count > 0 && DsAll.Columns.Contains("TotalCount") && int.TryParse(DsAll.Rows[0]["TotalCount"].ToString(), out addCount))
                {
                    response.TotalCount = int.Parse(DsAll.Rows[0]["TotalCount"].ToString());
                }
                else
                {
                    response.TotalCount = 0;
                }

                response.OtherDataNew = otherDataDto; 
                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }
        #endregion

        /// <summary>
        /// 将逗号分隔的店铺ID转换为带引号的SQL列表
        /// </summary>
        private static string QuoteSellerIds(string sellerId)
        {
            // Each comma-separated part keeps only word characters and spaces, is trimmed, dropped
            // if empty and otherwise wrapped in single quotes. Example: "A1, B-2,," becomes
            // 'A1','B2'.
            var ids = sellerId.Split(',')
                .Select(x => Regex.Replace(x, @"[^\w ]", "").Trim())
                .Where(x => x.Length > 0)
                .Select(x => "'" + x + "'");
            return string.Join(",", ids);
        }

        #region 日期转换
        /// <summary>
        /// 日期转换
        /// </summary>
        /// <param name="dayOrMonth"></param>
        /// <param name="time"></param>
        /// <param name="showAll"></param>
        /// <returns></returns>
        public static string DateConvert(string dayOrMonth, DateTime time, bool showAll = false)
        {
            // Produces the period key: yyyy-MM for month, the year, a hyphen and an unpadded week
            // number for week, and for any other value a day key, yyyy-MM-dd when showAll is set
            // or MM-dd otherwise.
            if (dayOrMonth == "month")
            {
                return time.ToString("yyyy-MM");
            }
            else if (dayOrMonth == "week")
            {
                GregorianCalendar gc = new GregorianCalendar();
                // Weeks start on Monday and week 1 begins on January 1, so days before the first
                // Monday of a year are still week 1.
                int weekOfYear = gc.GetWeekOfYear(time, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
                return $"{time.ToString("yyyy-")}{weekOfYear}";
            }
            else
            {
                if (!showAll)
                {
                    return time.ToString("MM-dd");
                }
                else
                {
                    return time.ToString("yyyy-MM-dd");
                }
            }
        }
        #endregion

        #region 获取数据范围：开始-结束
        public DateRangeOutputDto GetDateRange()
        {
            DateRangeOutputDto response = new DateRangeOutputDto();
            try
            {
                var baseBLL = new BaseBLL<DateRangeOutputDto>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
                // One batch returns two result sets, the earliest CurDay in the first and the
                // latest in the second.
                var result_sql = $@"select top 1 CurDay from Amazon_HistoryOrderStat order by  CurDay asc 
                                        select top 1 CurDay from Amazon_HistoryOrderStat order by  CurDay desc
                ";
                DataSet DsAll = baseBLL.GetDataSetAll(result_sql);

                // A missing or unparsable value becomes DateTime.MinValue, which the check below
                // reads as no history.
                response.StartTime = DsAll.Tables[0].Rows.Count > 0 && DateTime.TryParse(DsAll.Tables[0].Rows[0]["CurDay"].ToString(), out DateTime startTime) ? DateTime.Parse(DsAll.Tables[0].Rows[0]["CurDay"].ToString()) : DateTime.MinValue;
                response.EndTime = DsAll.Tables[1].Rows.Count > 0 && DateTime.TryParse(DsAll.Tables[0].Rows[0]["CurDay"].ToString(), out DateTime endTime) ? DateTime.Parse(DsAll.Tables[1].Rows[0]["CurDay"].ToString()) : DateTime.MinValue;
                // If either bound is DateTime.MinValue the response reports no history orders;
                // otherwise the tooltip shows both days as yyyy-MM-dd.
                if (response.StartTime == DateTime.MinValue || response.EndTime == DateTime.MinValue)
                {
                    response.ToolTip = "暂无历史订单";
                    response.IsHasHistoryOrder = false;
                }
                else
                {
                    response.ToolTip = $"有历史订单的时间范围：{response.StartTime.ToString("yyyy-MM-dd")} ~ {response.EndTime.ToString("yyyy-MM-dd")}";
                    response.IsHasHistoryOrder = true;
                }
     
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }

        #endregion
    }
}
