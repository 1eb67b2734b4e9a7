/*
 * Builds an Amazon sales-amount report with one row per seller and one column per day, plus a
 * footer row of daily totals. A single SQL batch sums non-canceled order amounts per seller and
 * purchase date and returns two result sets: those per-seller rows, and per-day totals converted
 * through CodeCurrency rates into USD when the sellers use more than one currency. GetDataTable
 * pivots both result sets into DataTables, sorts the seller rows and builds the dynamic column and
 * footer descriptors. GetList calls it and replaces currency codes with symbols. Both pivot loops
 * must name day columns with identical DateConvertForProductSaleDataStatistic arguments, or rows
 * will not line up with the declared columns.
 */
using System;
using System.Data;
using System.Linq;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Response;
using QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonAmountStatistics;

namespace QUASATOR.Business.Reports.AmazonSaleStatisticsMain
{
    public class AmazonAmountStatisticsBussiness: BaseBussiness
    {
        public AmazonAmountStatisticsBussiness()
        {
            // GetDataTable passes this connection string through
            // DefaultFunction.ToDBConneactionDESDecrype, so it must be in the form that function
            // accepts.
            tokenResponse.DBconnstr = MainDBConn;
        }
        public AmazonAmountStatisticsBussiness(TokenResponse token)
        {
            // The token's DBconnstr becomes the database that GetDataTable queries.
            this.tokenResponse = token;
        }

        /// <summary>
        /// Uses GetDataTable with IsReport false, so day columns get the display format with a
        /// weekday label, and footer currencies are already symbols when they come back.
        /// </summary>
        public AllDataListResponse<object, OtherDataNewDto> GetList(InputDto input)
        {
            var result = new AllDataListResponse<object, OtherDataNewDto>();
            try
            {
                var data = GetDataTable(input, false);
                // List holds the sorted seller rows; DetailList holds the single footer row of
                // daily totals.
                result.List = CommonMethed.TransformDataTableToDynamicObject(data.TableData);
                result.DetailList = CommonMethed.TransformDataTableToDynamicObject(data.DetailTableData);
                if (result.List != null && result.List.Count > 0)
                {
                    result.List.ForEach(x =>
                    {
                        dynamic item = x;
                        // Overwrites the code in each dynamic row, so the returned rows carry
                        // symbols instead of currency codes.
                        item.Currency = CommonMethed.GetSymbolOfCurrency(item.Currency);
                    });
                }
                if(result.DetailList != null && result.DetailList.Count > 0)
                {
                    result.DetailList.ForEach(x =>
                    {
                        dynamic item = x;
                        item.Currency = CommonMethed.GetSymbolOfCurrency(item.Currency);
                    });
                }
                result.OtherData = data.OtherDataNew;
                result.Total = data.TotalCount;

            }
            catch (Exception e)
            {
                throw e;
            }
            return result;
        }
        /// <summary>
        /// The query returns per-seller daily sums and per-day totals; these are pivoted into a
        /// detail table and a one-row footer table. IsReport selects plain date column names and
        /// keeps raw currency codes in the footer descriptors.
        /// </summary>
        public ExportDataTableDto GetDataTable(InputDto input,bool IsReport)
        {
            var result = new ExportDataTableDto();
            BaseBLL<object> bllBase = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            try
            {
                // An empty seller list becomes '' so the IN clause still parses; it then matches
                // only sellers whose ID is empty.
                var sellerIdList = ToSqlInList(input.SellerIDList);
                #region Sql
                // The end bound is midnight after EndTime's date and is exclusive, so the whole
                // end day is counted. Canceled orders are excluded in every case. Pending is
                // dropped when IncludePending is false, and both Pending Refund and Refunded are
                // dropped when IncludeRefunded is false. Convert style 23 yields yyyy-mm-dd
                // strings, which the DataTable filters below depend on. For mixed currencies, a
                // day's 100 at Rate 7.8 against a USD Rate of 7.2 becomes 100*7.8/7.2 = 108.33
                // USD.
                var sql = @" if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#CurrencyData'))  drop table  #CurrencyData
                            select ac.SellerID,t.CCurrency Currency
							into #CurrencyData
							from Amazon_Account ac
                            left join CodeDeclaredCountry t on t.MarketplaceId = ac.MarketplaceId
                                  where SellerID in (" + sellerIdList + @")

                                  declare @CurrencyCount int 
                                  select @CurrencyCount = count(distinct Currency) from #CurrencyData

                                  declare @usRate decimal(18, 4)
                                  select @usRate = Rate from CodeCurrency where CName = 'USD'

                                if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#SaleMoneyData'))  drop table  #SaleMoneyData
                                select ao.SellerID,SUM(ao.OrderAmount) SaleMoney,Convert(varchar(20),ao.PurchaseDate,23) PurchaseDate,(select max(Currency) from #CurrencyData M where M.SellerID = ao.SellerID) Currency
                                into #SaleMoneyData
                                from Amazon_Orders ao  WITH(NOLOCK)
                                where 1=1
                                and ao.SellerID in (" + sellerIdList + @") 
                                and ao.OrderStatus != 'Canceled'
                                and ao.PurchaseDate >= '" + input.StartTime.ToString("yyyy-MM-dd 00:00:00") + "' and ao.PurchaseDate < '" + input.EndTime.Date.AddDays(1).ToString("yyyy-MM-dd 00:00:00") + @"'
                                " + (!string.IsNullOrEmpty(input.Fulfillment) ? " and ao.FulfillmentChannel = '" + input.Fulfillment.Replace("'", "''") + "' " : "") + @"
                                " + (input.IncludePending == false ? " and ao.OrderStatus != 'Pending'" : "") + @"
                              " + (input.IncludeRefunded == false ? " and ao.OrderStatus != 'Pending Refund'" : "") + @"
                              " + (input.IncludeRefunded == false ? " and ao.OrderStatus != 'Refunded'" : "") + @"
                                group by ao.SellerID,Convert(varchar(20),ao.PurchaseDate,23) 

                                select * from #SaleMoneyData

								select PurchaseDate,sum((case when @CurrencyCount>1 then convert(decimal(18,2),SaleMoney*c.Rate/@usRate) else SaleMoney end)) SaleMoney, (case when @CurrencyCount>1 then 'USD' else max(s.Currency) end) Currency
								from #SaleMoneyData s
								left join CodeCurrency c  WITH(NOLOCK) on c.CName = s.Currency
								group by PurchaseDate
                ";
                #endregion
                //表1
                var detailData = bllBase.GetDataSetAll(sql);
                // Table order follows the two final select statements in the batch: per-seller
                // rows first, then daily totals.
                DataTable detailsData = detailData.Tables[0];

                //表2
                DataTable totalsData = detailData.Tables[1];

                // A range where the start plus one year equals the end counts as over a year, so
                // column names include the year; a range one day shorter does not.
                DateTime countTime = input.StartTime.Date;
                //比较年份 大于1年的时候 要显示年份
                bool IsOverYear = countTime.AddYears(1) <= input.EndTime.Date ? true : false;

                // Both tables share the layout SellerID, Sort, 合计, one column per day, then
                // Currency. Rows are built cell by cell by name, so the column order only affects
                // how the tables are shown.
                DataTable detailTable = new DataTable();
                DataTable footTable = new DataTable();

                detailTable.Columns.Add("SellerID");
                detailTable.Columns.Add("Sort",typeof(int));
                footTable.Columns.Add("SellerID");
                footTable.Columns.Add("Sort");

                detailTable.Columns.Add("合计", typeof(decimal));
                footTable.Columns.Add("合计", typeof(decimal));

                OtherDataNewDto newData = new OtherDataNewDto();
                newData.DynamicColumns = new System.Collections.Generic.List<DynamicColumnDto>();

                // The loop is inclusive of the end date; if EndTime is before StartTime, no day
                // columns are created.
                for (var i = input.StartTime.Date; i <= input.EndTime.Date; i = i.AddDays(1))
                {
                    var dateColumn = DateConvertForProductSaleDataStatistic("day", i, IsOverYear, false, IsReport);
                    detailTable.Columns.Add(dateColumn, typeof(decimal));
                    footTable.Columns.Add(dateColumn, typeof(decimal));

                    var columnKey = new DynamicColumnDto();
                    columnKey.dataIndex = dateColumn;
                    columnKey.sorter = 1;
                    columnKey.slotName = "Amount";
                    columnKey.title = dateColumn;
                    columnKey.width = 90;
                    newData.DynamicColumns.Add(columnKey);
                }
                
                detailTable.Columns.Add("Currency");
                footTable.Columns.Add("Currency");

                #region 尾表数据

                // Serves as the shared out target for TryParse against both result sets; each
                // successful parse is copied before the next one runs.
                decimal saleMoney = 0;
                DataRow dr = footTable.NewRow();

                // Holds the footer currency, taken from the first day that has a total.
                string c = "";
                // Provides each row's Sort value, which preserves the input order of sellers, and
                // marks the first pass so the footer is filled once.
                int index = 0;

                decimal sum = 0;
                // Duplicate seller IDs produce duplicate rows with identical figures. If the list
                // is empty, the footer keeps no day values, a total of 0 and an empty currency.
                foreach (var item in input.SellerIDList)
                {
                    DataRow row = detailTable.NewRow();
                    row["SellerID"] = item;
                    row["Sort"] = index;

                    string c2 = "";
                    decimal sum2 = 0;
                    for (var t = input.StartTime.Date; t <= input.EndTime.Date; t = t.AddDays(1))
                    {
                        var dateColumn = DateConvertForProductSaleDataStatistic("day", t, IsOverYear, false, IsReport);
                        // Restricting this to the first seller adds each day's total to the footer
                        // sum exactly once.
                        if (index == 0)
                        {
                            var totalData = totalsData.Select("PurchaseDate='" + t.ToString("yyyy-MM-dd") + "'");
                            // A day with no total row or an unparsable value shows 0 and is not
                            // added to the sum.
                            if (totalData != null && totalData.Length > 0 && !string.IsNullOrEmpty(totalData[0]["SaleMoney"].ToString()) && decimal.TryParse(totalData[0]["SaleMoney"].ToString(),out saleMoney))
                            {
                                var Amount = saleMoney;
                                dr[dateColumn] = Amount;
                                sum += Amount;
                                if (string.IsNullOrEmpty(c))
                                {
                                    c = totalData[0]["Currency"].ToString();
                                }
                            }
                            else
                            {
                                dr[dateColumn] = 0;
                            }
                        }
                        // Quotes are doubled for the DataTable filter syntax. Only the first match
                        // is used; the SQL groups by seller and day, so at most one row is
                        // expected.
                        var saleData = detailsData.Select("SellerID='" + Convert.ToString(item).Replace("'", "''") + "' and PurchaseDate='" + t.ToString("yyyy-MM-dd") + "'");
                        if (saleData != null && saleData.Length > 0 && !string.IsNullOrEmpty(saleData[0]["SaleMoney"].ToString()) && decimal.TryParse(saleData[0]["SaleMoney"].ToString(), out saleMoney))
                        {
                            var Amount = saleMoney;
                            row[dateColumn] = Amount;
                            sum2 += Amount;
                            // A seller with no sales in the range keeps an empty Currency.
                            if (string.IsNullOrEmpty(c2))
                            {
                                c2 = saleData[0]["Currency"].ToString();
                            }
                        }
                        else
                        {
                            row[dateColumn] = 0;
                        }
                    }
                    row["Currency"] = c2;
                    row["合计"] = sum2;
                    detailTable.Rows.Add(row);
                    index += 1;
                }
                dr["Currency"] = c;
                dr["合计"] = sum;
                footTable.Rows.Add(dr);
                #endregion

                //排序字段
                string dataSortStr = !string.IsNullOrEmpty(input.SortField) ? input.SortField.Replace("SellerID", "Sort") + input.SortType : "Sort asc";
                var sortField = dataSortStr.Replace("desc", "").Replace("asc", "").Trim();
                // Any column name not in the table, after asc and desc are stripped, falls back to
                // input order.
                if (!detailTable.Columns.Contains(sortField))
                {
                    dataSortStr = "Sort asc";
                }
                
                // Any string without "desc" sorts ascending.
                if (dataSortStr.Contains("desc"))
                {
                    // If there are no seller rows, CopyToDataTable throws
                    // InvalidOperationException because the sequence is empty.
                    detailTable = detailTable.Rows.Cast<DataRow>().OrderByDescending(r => r[dataSortStr.Replace("desc", "").Trim()]).CopyToDataTable();
                }
                else
                {
                    detailTable = detailTable.Rows.Cast<DataRow>().OrderBy(r => r[dataSortStr.Replace("asc", "").Trim()]).CopyToDataTable();
                }
                result.TableData = detailTable;
                result.DetailTableData = footTable;

                // The filter leaves one descriptor for 合计 and one for each day column.
                newData.FooterColumns = new System.Collections.Generic.List<FooterSumColumnDto>();
                foreach (DataColumn item in footTable.Columns)
                {
                    if (footTable.Rows != null && footTable.Rows.Count > 0 && !item.ColumnName.Contains("Currency") && !item.ColumnName.Contains("SellerID") && !item.ColumnName.Contains("Sort"))
                    {
                        var footerColumn = new FooterSumColumnDto();
                        footerColumn.ColumnName = item.ColumnName;
                        footerColumn.SumValue = footTable.Rows[0][item.ColumnName]?.ToString();
                        // Reports keep the raw code; screen output gets the symbol, matching what
                        // GetList does to the rows.
                        if (IsReport)
                        {
                            footerColumn.Currency = footTable.Rows[0]["Currency"]?.ToString();
                        }
                        else
                        {
                            footerColumn.Currency = CommonMethed.GetSymbolOfCurrency(footTable.Rows[0]["Currency"]?.ToString());
                        }
                        newData.FooterColumns.Add(footerColumn);
                    }
                }
                result.OtherDataNew = newData;
            }
            catch (Exception e)
            {
                throw e;
            }

            return result;
        }

        /// <summary>
        /// Quotes each value and doubles embedded quotes. For example, A1 and O'B become
        /// 'A1','O''B'.
        /// </summary>
        private static string ToSqlInList(System.Collections.IEnumerable values)
        {
            var items = values.Cast<object>()
                .Select(v => "'" + Convert.ToString(v).Replace("'", "''") + "'")
                .ToList();
            return items.Count > 0 ? string.Join(",", items) : "''";
        }

        /// <summary>
        /// 时间转换
        /// </summary>
        /// <param name="dayOrMonth">day日 week周 month月</param>
        /// <param name="time"></param>
        /// <param name="IsOverYear">跨年</param>
        /// <param name="IsGetColumn">是否获取表头</param>
        /// <returns></returns>
        public static string DateConvertForProductSaleDataStatistic(string dayOrMonth, DateTime time, bool IsOverYear = false, bool IsGetColumn = false, bool IsReport = false)
        {
            // "month" and "week" select those units; any other value is treated as a day.
            if (dayOrMonth == "month")
            {
                if (IsReport)
                {
                    return time.ToString("yyyy-MM");
                }
                // For a March date with neither flag set, this gives "3月<br>" followed by the
                // year.
                return IsGetColumn ? time.ToString("yyyy-MM") : time.Month.ToString() + "月<br>" + time.Year.ToString();
            }
            else if (dayOrMonth == "week")
            {
                // With the FirstDay rule and Monday as the week start, week 1 is the partial week
                // containing January 1. The number is not zero-padded, so the report form looks
                // like "yyyy-5".
                var Week = new System.Globalization.GregorianCalendar().GetWeekOfYear(time, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Monday);
                if (IsReport)
                {
                    return time.ToString("yyyy-") + Week.ToString();
                }
                return IsGetColumn ? time.ToString("yyyy-") + Week.ToString() : Week.ToString() + "周<br>" + time.Year.ToString();
            }
            else
            {
                if (IsReport)
                {
                    // In .NET custom formats "/" is replaced by the current culture's date
                    // separator, so the exact text can vary by culture.
                    return !IsOverYear ? time.ToString("MM/dd") : time.ToString("yyyy/MM/dd");
                }
                string week = "";
                if (!IsGetColumn)
                {
                    // Picks one of seven fixed labels by DayOfWeek; every enum value is covered,
                    // so week is never empty on this path.
                    DayOfWeek Week = new System.Globalization.GregorianCalendar().GetDayOfWeek(time);
                    if (Week == DayOfWeek.Monday)
                    {
                        week = "周一";
                    }
                    else if (Week == DayOfWeek.Tuesday)
                    {
                        week = "周二";
                    }
                    else if (Week == DayOfWeek.Wednesday)
                    {
                        week = "周三";
                    }
                    else if (Week == DayOfWeek.Thursday)
                    {
                        week = "周四";
                    }
                    else if (Week == DayOfWeek.Friday)
                    {
                        week = "周五";
                    }
                    else if (Week == DayOfWeek.Saturday)
                    {
                        week = "周六";
                    }
                    else if (Week == DayOfWeek.Sunday)
                    {
                        week = "周日";
                    }
                }
                //day
                if (!IsGetColumn)
                {
                    // Screen column names join the date and weekday label with <br>, giving a
                    // two-line header when shown as HTML.
                    return !IsOverYear ? time.ToString("MM/dd") + "<br>" + week : time.ToString("yyyy/MM/dd") + "<br>" + week;
                }
                else
                {
                    return time.ToString("yyyy-MM-dd");
                }
            }
        }
    }
}
