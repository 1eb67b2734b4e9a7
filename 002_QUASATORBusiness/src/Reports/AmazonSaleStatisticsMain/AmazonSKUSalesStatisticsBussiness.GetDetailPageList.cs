/*
 * Turns dates into period labels for sales statistics, maps currency codes to display symbols, and
 * builds the paged table response for seller SKU sales statistics. GetDetailPageList loads a data
 * table with its extra data and total count, turns the rows into dynamic objects, swaps each row's
 * currency code for a symbol, and copies the extra data and total into the response.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using MarketplaceWebServiceOrders.Model;
using Newtonsoft.Json;
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Response;
using QUASATOR.Model.Reports;
using QUASATOR.Model.Reports.Dto;
using QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUSalesStatistics;
using SqlSugar;
using QUASATOR.DAL;

namespace QUASATOR.Business.Reports.AmazonSaleStatisticsMain
{
    /// <summary>
    /// 卖家sku销售统计
    /// </summary>
    public partial class AmazonSKUSalesStatisticsBussiness : BaseBussiness
    {

        /// <summary>
        /// 产品统计转换date
        /// </summary>
        /// <param name="dayOrMonth"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public static string DateConvertForProductSaleDataStatistic(string dayOrMonth, DateTime time, bool IsOverYear = false, bool IsGetColumn = false, bool IsReport = false)
        {
            // "month" groups by calendar month and "week" by week. Any other value, null included,
            // falls through to the daily branch.
            if (dayOrMonth == "month")
            {
                if (IsReport)
                {
                    return time.ToString("yyyy-MM");
                }
                else
                {

                    // Column keys use the sortable yyyy-MM form. Display text puts the month
                    // number and "月" above the year, split by an HTML line break: March shows as
                    // "3月", then <br>, then the year.
                    return IsGetColumn ? time.ToString("yyyy-MM") : time.Month + "月" + "<br>" + time.Year;
                }
            }
            else if (dayOrMonth == "week")
            {
                // Weeks start on Monday, and week 1 is the week holding January 1. If January 1 is
                // a Sunday, that day alone is week 1 and the next Monday starts week 2.
                var weekOfYear = new GregorianCalendar().GetWeekOfYear(time, CalendarWeekRule.FirstDay, DayOfWeek.Monday);
                if (IsReport)
                {
                    // The week number is not zero-padded, so week 5 gives the four-digit year, a
                    // hyphen and "5".
                    return time.ToString("yyyy-") + weekOfYear;
                }
                else
                {
                    return IsGetColumn ? time.ToString("yyyy-") + weekOfYear : weekOfYear + "周" + "<br>" + time.Year;
                }
            }
            else
            {
                if (IsReport)
                {
                    // With IsOverYear the year is added to the day label; otherwise only MM/dd is
                    // shown.
                    return (IsOverYear == true ? time.ToString("yyyy/MM/dd") : time.ToString("MM/dd"));
                }
                else
                {
                    string week = "";
                    // The weekday name is only built for display labels, so column keys skip the
                    // lookup.
                    if (!IsGetColumn)
                    {
                        DayOfWeek dayOfWeek = new GregorianCalendar().GetDayOfWeek(time);
                        if (dayOfWeek == DayOfWeek.Monday)
                        {
                            week = "周一";
                        }
                        else if (dayOfWeek == DayOfWeek.Tuesday)
                        {
                            week = "周二";
                        }
                        else if (dayOfWeek == DayOfWeek.Wednesday)
                        {
                            week = "周三";
                        }
                        else if (dayOfWeek == DayOfWeek.Thursday)
                        {
                            week = "周四";
                        }
                        else if (dayOfWeek == DayOfWeek.Friday)
                        {
                            week = "周五";
                        }
                        else if (dayOfWeek == DayOfWeek.Saturday)
                        {
                            week = "周六";
                        }
                        else if (dayOfWeek == DayOfWeek.Sunday)
                        {
                            week = "周日";
                        }
                    }

                    // Column keys use the full yyyy-MM-dd date. Display labels put the date, then
                    // <br>, then the Chinese weekday name.
                    return IsGetColumn ? time.ToString("yyyy-MM-dd") : (IsOverYear == true ? time.ToString("yyyy/MM/dd") : time.ToString("MM/dd")) + "<br>" + week;
                }

            }
        }

        /// <summary>
        /// 根据货币标记获取货币符号
        /// </summary>
        /// <param name="Currency"></param>
        /// <returns></returns>
        public string getSymbolOfCurrency(string Currency)
        {
            // A null or empty code returns an empty string, not null.
            if (string.IsNullOrEmpty(Currency)) return "";
            // The map is rebuilt on every call. An unknown code matches nothing, and
            // FirstOrDefault returns a default pair whose Value is null. CAD and CDN both give C$,
            // and JPY and RMB share ￥.
            return new Dictionary<string, string>()
            {
                { "USD","$" },
                {"CAD","C$" },
                {"CDN","C$" },
                { "MXN","M$" },
                { "AUD","A$" },
                {"GBP","￡" },
                {"EUR","€" },
                { "JPY","￥" },
                { "RMB","￥" },
                { "INR","₹" },//印度卢比
                {"SEK","Kr" },//瑞典
                {"SAR","ريال" },//沙特阿拉伯
                {"PLN","zł" },//波兰兹罗提POLISH ZLOTY
                {"AED","AED" }//阿拉伯联合酋长国 UNITED ARAB EMIRATES
            }.FirstOrDefault(d => d.Key == Currency).Value;
        }

        /// <summary>
        /// 获取卖家sku销售统计页面表格数据
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public AllDataListResponse<object, OtherDataNewDto> GetDetailPageList(DetailPageInputDto input)
        {
            AllDataListResponse<object, OtherDataNewDto> allData = new AllDataListResponse<object, OtherDataNewDto>();
            try
            {
                // One call returns the rows, the extra data and the total count; false is passed
                // as the second argument.
                var datatable = GetDetailPageDataTable(input, false);
                // The rows become dynamic objects so the Currency member can be rewritten by name
                // below.
                allData.List = CommonMethed.TransformDataTableToDynamicObject(datatable.TableData);

                #region  获取显示货币编码
                if (allData.List != null && allData.List.Count > 0)
                {
                    // Each row's Currency code is replaced in place by the symbol from
                    // CommonMethed, before the list is returned.
                    allData.List.ForEach((dynamic x) =>
                    {
                        x.Currency = CommonMethed.GetSymbolOfCurrency(x.Currency);
                    });
                }
                #endregion
                allData.OtherData = datatable.OtherDataNew;
                // Total is taken from the table result's TotalCount rather than counted from List.
                allData.Total = datatable.TotalCount;

            }
            catch (Exception ex)
            {

                // Any failure is rethrown, so callers never get a partly filled response.
                throw ex;
            }
            return allData;
        }
    }
}
