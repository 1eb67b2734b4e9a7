/*
 * Builds a per-seller, per-day Amazon sales report of quantities and order amounts over a date
 * range. GetDataTable runs one SQL batch that returns four result sets: per-seller daily
 * quantities, per-seller daily amounts, and all-seller daily totals of each. It pivots them into a
 * table with a quantity column and an amount column for every day, plus a single totals row that
 * becomes footer data. GetList calls it for screen display, turns the rows into dynamic objects
 * and swaps currency codes for symbols. Day column names come from
 * DateConvertForProductSaleDataStatistic, and the column builder and the row filler must call it
 * with the same arguments so that their names match.
 */
using Newtonsoft.Json;
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSellerSalesStatistics;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Remoting.Contexts;
using SqlSugar;

namespace QUASATOR.Business.Reports.AmazonSaleStatisticsMain
{
    /// <summary>
    /// 卖家销售统计
    /// </summary>
    public class AmazonSellerSalesStatisticsBussiness : BaseBussiness
    {
        #region 构造
        public AmazonSellerSalesStatisticsBussiness()
        {
            // With no token given, the main database connection string is used; GetDataTable
            // decrypts it with ToDBConneactionDESDecrype before connecting.
            tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }
        public AmazonSellerSalesStatisticsBussiness(TokenResponse token)
        {
            // The supplied token carries the connection string that GetDataTable will decrypt and
            // use.
            tokenResponse = token;
        }
        #endregion

        #region 卖家销售统计
        /// <summary>
        /// 卖家销售统计
        /// </summary>
        public AllDataListResponse<dynamic, OtherDataNewDto> GetList(InputDto input)
        {
            // The result carries the per-seller rows, the footer and dynamic column data in
            // OtherData, and the row count in Total.
            AllDataListResponse<dynamic, OtherDataNewDto> res = new AllDataListResponse<dynamic, OtherDataNewDto>();
            try
            {
                // IsReport is false here, so day columns get display labels such as "MM/dd<br>"
                // followed by the weekday, not the plain report format.
                ExportDataTableDto obj = GetDataTable(input, false);
                res.List = CommonMethed.TransformDataTableToDynamicObject(obj.TableData);
                res.DetailList = CommonMethed.TransformDataTableToDynamicObject(obj.DetailTableData);
                if(res.List != null&&res.List.Count > 0)
                {
                    // Each row's Currency field holds a currency code from the SQL results and is
                    // replaced by its symbol for display.
                    res.List.ForEach(x=> { x.Currency = CommonMethed.GetSymbolOfCurrency(x.Currency); });
                }
                if (res.DetailList != null && res.DetailList.Count > 0)
                {
                    res.DetailList.ForEach(x => { x.Currency = CommonMethed.GetSymbolOfCurrency(x.Currency); });
                }
                res.OtherData = obj.OtherDataNew;
                res.Total = obj.TotalCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return res;
        }


        /// <summary>
        /// IsReport chooses the column-label format and the footer layout; the export path passes
        /// true, while GetList passes false.
        /// </summary>
        public ExportDataTableDto GetDataTable(InputDto input, bool IsReport)
        {
            ExportDataTableDto result = new ExportDataTableDto();
            BaseBLL<dynamic> dal = new BaseBLL<dynamic>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(),false);
            try
            {
                // Each seller ID gets its own numbered parameter (@SellerID0, @SellerID1, …), so
                // three sellers produce "@SellerID0,@SellerID1,@SellerID2" for the IN lists in the
                // SQL.
                List<SugarParameter> parameters = new List<SugarParameter>();
                List<string> sellerParamNames = new List<string>();
                if (input.SellerIDList != null)
                {
                    foreach (string id in input.SellerIDList)
                    {
                        string paramName = "@SellerID" + sellerParamNames.Count;
                        sellerParamNames.Add(paramName);
                        parameters.Add(new SugarParameter(paramName, id ?? ""));
                    }
                }
                // With no sellers the IN list becomes IN (NULL), which matches no row, so every
                // result set comes back empty instead of the SQL failing to parse.
                string sellerIn = sellerParamNames.Count > 0 ? string.Join(",", sellerParamNames) : "NULL";
                if (!string.IsNullOrEmpty(input.Fulfillment))
                {
                    parameters.Add(new SugarParameter("@Fulfillment", input.Fulfillment));
                }

                #region sql
                // Canceled orders are always excluded; Pending orders are excluded unless
                // IncludePending is set; Pending Refund and Refunded orders are excluded unless
                // IncludeRefunded is set. The upper bound is the day after EndTime at midnight,
                // exclusive, so the whole end day is counted. Dates are grouped via CONVERT style
                // 23 (yyyy-mm-dd text). In the last result set, amounts are converted to USD when
                // the sellers span more than one currency: SaleMoney 200 with Rate 1.5 and @usRate
                // 1.0 gives 300.00, labelled 'USD'.
                string sql = $@" if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#SaleQtyData'))  drop table  #SaleQtyData
                                select ao.SellerID,SUM(aoi.OrderedQuantity) SaleQty,Convert(varchar(20),ao.PurchaseDate,23) PurchaseDate
                                into #SaleQtyData
                                from Amazon_OrderItems as aoi  WITH(NOLOCK)
                                inner join Amazon_Orders as ao  WITH(NOLOCK) on aoi.OrderID=ao.OrderId 
                                where 1=1
                                and ao.SellerID in ({sellerIn}) 
                                and ao.OrderStatus != 'Canceled'
                                and ao.PurchaseDate >= '{input.StartTime.ToString("yyyy-MM-dd 00:00:00")}' and ao.PurchaseDate < '{input.EndTime.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'
                                {(!string.IsNullOrEmpty(input.Fulfillment) ? " and ao.FulfillmentChannel = @Fulfillment " : "")}
                                {(!input.IncludePending ? $" and ao.OrderStatus != 'Pending'" : "")}
                              {(!input.IncludeRefunded ? $" and ao.OrderStatus != 'Pending Refund'" : "")}
                              {(!input.IncludeRefunded ? $" and ao.OrderStatus != 'Refunded'" : "")}
                                group by ao.SellerID,Convert(varchar(20),ao.PurchaseDate,23) 
                               
                                 if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#CurrencyData'))  drop table  #CurrencyData
                             select ac.SellerID,t.CCurrency Currency
											into #CurrencyData
											from Amazon_Account ac
                            left join CodeDeclaredCountry t on t.MarketplaceId = ac.MarketplaceId
                                  where SellerID in ({sellerIn})

                                  declare @CurrencyCount int 
                                  select @CurrencyCount = count(distinct Currency) from #CurrencyData

                                  declare @usRate decimal(18, 4)
                                  select @usRate = Rate from CodeCurrency where CName = 'USD'

                                if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#SaleMoneyData'))  drop table  #SaleMoneyData
                                select ao.SellerID,SUM(ao.OrderAmount) SaleMoney,Convert(varchar(20),ao.PurchaseDate,23) PurchaseDate,(select max(Currency) from #CurrencyData M where M.SellerID = ao.SellerID) Currency
                                into #SaleMoneyData
                                from Amazon_Orders ao  WITH(NOLOCK)
                                where 1=1
                                and ao.SellerID in ({sellerIn}) 
                                and ao.OrderStatus != 'Canceled'
                                and ao.PurchaseDate >= '{input.StartTime.ToString("yyyy-MM-dd 00:00:00")}' and ao.PurchaseDate < '{input.EndTime.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'
                                {(!string.IsNullOrEmpty(input.Fulfillment) ? " and ao.FulfillmentChannel = @Fulfillment " : "")}
                                {(!input.IncludePending ? $" and ao.OrderStatus != 'Pending'" : "")}
                              {(!input.IncludeRefunded ? $" and ao.OrderStatus != 'Pending Refund'" : "")}
                              {(!input.IncludeRefunded ? $" and ao.OrderStatus != 'Refunded'" : "")}
                                group by ao.SellerID,Convert(varchar(20),ao.PurchaseDate,23) 


                                select * from #SaleQtyData

                                select * from #SaleMoneyData

                                select PurchaseDate,sum(SaleQty) SaleQty 
								from #SaleQtyData
								group by PurchaseDate

								select PurchaseDate,sum((case when @CurrencyCount>1 then convert(decimal(18,2),SaleMoney*c.Rate/@usRate) else SaleMoney end)) SaleMoney, (case when @CurrencyCount>1 then 'USD' else max(s.Currency) end) Currency
								from #SaleMoneyData s
								left join CodeCurrency c  WITH(NOLOCK) on c.CName = s.Currency
								group by PurchaseDate
                ";
                #endregion
                // The table indexes follow the order of the four final SELECTs in the batch, so
                // reordering those statements changes what each variable holds.
                var dataSet = dal.GetDataSetAll(sql, parameters.ToArray());
                DataTable sqldata = dataSet.Tables[0];
                DataTable moneydata = dataSet.Tables[1];
                DataTable totalsqldata = dataSet.Tables[2];
                DataTable totalmoneydata = dataSet.Tables[3];

                // The range counts as over a year once EndTime falls on or after the same day one
                // year after StartTime; labels then include the year so that days from different
                // years don't collide.
                bool overYear = input.StartTime.Date.AddYears(1) <= input.EndTime.Date;

                // exportDt holds one row per seller and totalDt holds the single all-seller row;
                // "合计" receives the quantity total and "合计金额" the amount total.
                DataTable exportDt = new DataTable();
                DataTable totalDt = new DataTable();
                exportDt.Columns.Add("SellerID");
                exportDt.Columns.Add("Sort", typeof(int));
                totalDt.Columns.Add("SellerID");
                totalDt.Columns.Add("Sort");
                exportDt.Columns.Add("合计", typeof(decimal));
                exportDt.Columns.Add("合计金额", typeof(decimal));
                totalDt.Columns.Add("合计", typeof(decimal));
                totalDt.Columns.Add("合计金额", typeof(decimal));

                OtherDataNewDto other = new OtherDataNewDto();
                other.DynamicColumns = new List<DynamicColumnDto>();

                // Each day adds a quantity column named by its label and an amount column named by
                // that label plus "金额", to both tables; only the quantity column is announced as a
                // dynamic grid column.
                for (DateTime t = input.StartTime.Date; t <= input.EndTime.Date; t = t.AddDays(1))
                {
                    // This must produce the same name as the call in the row-filling loop below,
                    // because cells are addressed by column name.
                    string columnName = DateConvertForProductSaleDataStatistic("day", t, overYear, false, IsReport);
                    exportDt.Columns.Add(columnName, typeof(decimal));
                    exportDt.Columns.Add(columnName + "金额", typeof(decimal));
                    totalDt.Columns.Add(columnName, typeof(decimal));
                    totalDt.Columns.Add(columnName + "金额", typeof(decimal));
                    DynamicColumnDto dto = new DynamicColumnDto();
                    dto.dataIndex = columnName;
                    dto.slotName = "Amount";
                    dto.sorter = 1;
                    dto.title = columnName;
                    dto.width = 90;
                    other.DynamicColumns.Add(dto);
                   
                }
                // Currency is added after the day columns, so it is the last column in both
                // tables.
                exportDt.Columns.Add("Currency", typeof(string));
                totalDt.Columns.Add("Currency", typeof(string));


                // amount is only the out target of TryParse; the stored values come from a second
                // decimal.Parse of the same text.
                decimal amount = 0;

                DataRow allrow = totalDt.NewRow();
                string allrowCurrency = "";

                // sort records each seller's position in SellerIDList; it is the default row
                // order, and a sort on SellerID is redirected to it. Its zero value also marks the
                // first seller's pass.
                int sort = 0;
                decimal qtytotal = 0;
                decimal moneytotal = 0;
                // A null SellerIDList is treated as an empty list here, as above.
                foreach (string sellerid in input.SellerIDList ?? Enumerable.Empty<string>())
                {
                    DataRow row = exportDt.NewRow();
                    row["SellerID"] = sellerid;
                    row["Sort"] = sort;
                    // Single quotes are doubled so that the seller ID stays a valid string literal
                    // inside the DataTable.Select filter expressions below.
                    string sellerFilter = (sellerid ?? "").Replace("'", "''");
                    string currency = "";
                    decimal sqltotal = 0;
                    decimal mnetotal = 0;
                    for (DateTime t = input.StartTime.Date; t <= input.EndTime.Date; t = t.AddDays(1))
                    {
                        string rowName = DateConvertForProductSaleDataStatistic("day", t, overYear, false, IsReport);
                        // The all-seller totals row is filled only during the first seller's pass
                        // over the days; with no sellers its day cells stay DBNull.
                        if (sort == 0)
                        {
                            // The PurchaseDate values are yyyy-MM-dd text from the SQL, so each
                            // day is matched by the same format; a day with no sales gets 0 rather
                            // than DBNull.
                            DataRow[] alldatarow = totalsqldata.Select("PurchaseDate='" + t.ToString("yyyy-MM-dd") + "'");
                            if (alldatarow != null && alldatarow.Length > 0 && !string.IsNullOrEmpty(alldatarow[0]["SaleQty"].ToString()) && decimal.TryParse(alldatarow[0]["SaleQty"].ToString(), out amount))
                            {
                                var temp = decimal.Parse(alldatarow[0]["SaleQty"].ToString());
                                allrow[rowName] = temp;
                                qtytotal = qtytotal + temp;
                            }
                            else
                            {
                                allrow[rowName] = 0;
                            }

                            DataRow[] alldatarow2 = totalmoneydata.Select("PurchaseDate='" + t.ToString("yyyy-MM-dd") + "'");
                            if (alldatarow2 != null && alldatarow2.Length > 0 && !string.IsNullOrEmpty(alldatarow2[0]["SaleMoney"].ToString()) && decimal.TryParse(alldatarow2[0]["SaleMoney"].ToString(), out amount))
                            {
                                var temp2 = decimal.Parse(alldatarow2[0]["SaleMoney"].ToString());
                                allrow[rowName + "金额"] = temp2;
                                moneytotal = moneytotal + temp2;
                                // The totals currency is taken from the first day that has an
                                // amount; it is 'USD' when amounts were converted, otherwise the
                                // single shared currency.
                                if (string.IsNullOrEmpty(allrowCurrency))
                                {
                                    allrowCurrency = alldatarow2[0]["Currency"].ToString();
                                }
                            }
                            else
                            {
                                allrow[rowName + "金额"] = 0;
                            }
                        }
                        // Per-seller lookups filter on both the seller and the day; each (seller,
                        // day) pair appears at most once because the SQL groups by both.
                        DataRow[] datarow = sqldata.Select("SellerID='" + sellerFilter + "' and PurchaseDate='" + t.ToString("yyyy-MM-dd") + "'");
                        if (datarow != null && datarow.Length > 0 && !string.IsNullOrEmpty(datarow[0]["SaleQty"].ToString()) && decimal.TryParse(datarow[0]["SaleQty"].ToString(), out amount))
                        {
                            var temp = decimal.Parse(datarow[0]["SaleQty"].ToString());
                            row[rowName] = temp;
                            sqltotal = sqltotal + temp;
                        }
                        else
                        {
                            row[rowName] = 0;
                        }

                        DataRow[] datarow2 = moneydata.Select("SellerID='" + sellerFilter + "' and PurchaseDate='" + t.ToString("yyyy-MM-dd") + "'");
                        // These per-seller amounts come from the unconverted result set, so each
                        // seller's row stays in its own currency.
                        if (datarow2 != null && datarow2.Length > 0 && !string.IsNullOrEmpty(datarow2[0]["SaleMoney"].ToString()) && decimal.TryParse(datarow2[0]["SaleMoney"].ToString(), out amount))
                        {
                            var temp2 = decimal.Parse(datarow2[0]["SaleMoney"].ToString());
                            row[rowName + "金额"] = temp2;
                            mnetotal = mnetotal + temp2;
                            // A seller's currency is taken from the first day that has an amount;
                            // a seller with no sales in the range gets an empty Currency.
                            if (string.IsNullOrEmpty(currency))
                            {
                                currency = datarow2[0]["Currency"].ToString();
                            }
                        }
                        else
                        {
                            row[rowName + "金额"] = 0;
                        }
                    }
                    // The totals accumulated across the days become the seller's 合计 and 合计金额.
                    row["Currency"] = currency;
                    row["合计"] = sqltotal;
                    row["合计金额"] = mnetotal;
                    exportDt.Rows.Add(row);
                    sort = sort + 1;
                }

                allrow["Currency"] = allrowCurrency;
                allrow["合计"] = qtytotal;
                allrow["合计金额"] = moneytotal;
                totalDt.Rows.Add(allrow);

                // SortField and SortType are joined with no space, and the direction word is then
                // stripped to recover the column name. For example, "SellerID" with "desc" becomes
                // "Sortdesc", which gives the column "Sort" and reverses the input order.
                string dataSortStr = !string.IsNullOrEmpty(input.SortField) ? (input.SortField.Replace("SellerID","Sort") + input.SortType) : "Sort asc";
                string fileter = dataSortStr.Replace("desc", "").Replace("asc", "").Trim();
                // An unknown sort column falls back to the input order of SellerIDList.
                if (!exportDt.Columns.Contains(fileter))
                {
                    dataSortStr = "Sort asc";
                }
                if (exportDt.Rows.Count > 0 && dataSortStr.Contains("desc"))
                {
                    // CopyToDataTable throws when there are no rows, so an empty table is left
                    // as it is.
                    exportDt = exportDt.Rows.Cast<DataRow>().OrderByDescending(r => r[dataSortStr.Replace("desc", "").Trim()]).CopyToDataTable();
                }
                else if (exportDt.Rows.Count > 0)
                {
                    // Ordering compares the cell objects; every cell in a sortable column holds
                    // the same type (int for Sort, decimal elsewhere), because missing days were
                    // written as 0.
                    exportDt = exportDt.Rows.Cast<DataRow>().OrderBy(r => r[dataSortStr.Replace("asc", "").Trim()]).CopyToDataTable();
                }
                result.TableData = exportDt;


                // Footer entries are made for 合计 and for each day's quantity column; names
                // containing 金额, Currency, SellerID or Sort are skipped, and each entry's amount
                // is read from the matching 金额 column.
                other.FooterColumns = new List<FooterSumColumnDto>();
                foreach (DataColumn column in totalDt.Columns)
                {
                    if (totalDt.Rows != null && totalDt.Rows.Count > 0 && !column.ColumnName.Contains("金额") && !column.ColumnName.Contains("Currency") && !column.ColumnName.Contains("SellerID") && !column.ColumnName.Contains("Sort"))
                    {
                        FooterSumColumnDto dynamicColumn = new FooterSumColumnDto();
                        dynamicColumn.ColumnName = column.ColumnName;
                        dynamicColumn.SumValue = totalDt.Rows[0][column.ColumnName]?.ToString();
                        // Reports keep the amount and the currency code in separate fields, while
                        // the screen version puts the currency symbol in front of the amount text.
                        if (IsReport)
                        {
                            dynamicColumn.OtherSumValue = totalDt.Rows[0][column.ColumnName + "金额"]?.ToString();
                            dynamicColumn.Currency = totalDt.Rows[0]["Currency"]?.ToString();
                        }
                        else
                        {
                            dynamicColumn.OtherSumValue = CommonMethed.GetSymbolOfCurrency(totalDt.Rows[0]["Currency"]?.ToString()) + totalDt.Rows[0][column.ColumnName +"金额"]?.ToString();
                        }
                        other.FooterColumns.Add(dynamicColumn);
                    }
                }
                result.OtherDataNew = other;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        #endregion

        #region 转换时间的统一方法（销售日通用）
        /// <summary>
        /// 转换时间的统一方法（销售日通用）
        /// </summary>
        /// <param name="dayOrMonth">day代表日，week代表周，month代表月</param>
        /// <param name="time"></param>
        /// <param name="IsGetColumn">是否是获取列名</param>
        /// <returns></returns>
        public static string DateConvertForProductSaleDataStatistic(string dayOrMonth, DateTime time,bool IsOverYear = false, bool IsGetColumn = false,bool IsReport = false)
        {
            // "month" gives "M月<br>yyyy" for display and "yyyy-MM" for reports or column keys.
            if (dayOrMonth == "month")
            {
                if (IsReport) { return time.ToString("yyyy-MM"); }
                if (!IsGetColumn)
                {
                    return (time.Month).ToString() + "月" + "<br>" + (time.Year).ToString();
                }
                else
                {
                    return time.ToString("yyyy-MM");
                }
            }
            else if (dayOrMonth == "week")
            {
                // Weeks start on Monday, and week 1 is the week that contains January 1; the
                // report and key format appends the week number unpadded after "yyyy-".
                int currentWeekNum = new GregorianCalendar().GetWeekOfYear(time, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
                if (IsReport) { return time.ToString("yyyy-") + currentWeekNum.ToString(); }
                if (!IsGetColumn)
                {
                    return (currentWeekNum).ToString() + "周" + "<br>" + (time.Year).ToString();
                }
                else
                {
                    return time.ToString("yyyy-") + currentWeekNum.ToString();
                }
            }
            else
            {
                // Report day labels have no weekday and include the year only when the range is
                // over a year.
                if (IsReport) {
                    if (!IsOverYear)
                    {
                        return (time.ToString("MM/dd"));
                    }
                    else
                    {
                        return (time.ToString("yyyy/MM/dd"));
                    }
                }

                // The weekday name is computed only for display labels; column keys don't use it.
                string Week = "";
                if (!IsGetColumn)
                {
                    DayOfWeek currentWeekNum = new GregorianCalendar().GetDayOfWeek(time);
                    if (currentWeekNum == DayOfWeek.Monday)
                    {
                        Week = "周一";
                    }
                    else if (currentWeekNum == DayOfWeek.Tuesday)
                    {
                        Week = "周二";
                    }
                    else if (currentWeekNum == DayOfWeek.Wednesday)
                    {
                        Week = "周三";
                    }
                    else if (currentWeekNum == DayOfWeek.Thursday)
                    {
                        Week = "周四";
                    }
                    else if (currentWeekNum == DayOfWeek.Friday)
                    {
                        Week = "周五";
                    }
                    else if (currentWeekNum == DayOfWeek.Saturday)
                    {
                        Week = "周六";
                    }
                    else if (currentWeekNum == DayOfWeek.Sunday)
                    {
                        Week = "周日";
                    }
                }

                if (!IsGetColumn)
                {
                    if (!IsOverYear)
                    {
                        return (time.ToString("MM/dd") + "<br>" + Week);
                    }
                    else
                    {
                        return (time.ToString("yyyy/MM/dd") + "<br>" + Week);
                    }
                }
                else
                {
                    // Column keys use yyyy-MM-dd, the same format as the dates the SQL returns.
                    return time.ToString("yyyy-MM-dd");
                }
            }
        }
        #endregion



    }
}
