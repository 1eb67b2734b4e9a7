/*
 * Builds sales-curve chart data for a set of Amazon seller accounts. GetSaleCurveData assembles
 * one T-SQL batch from the input: a period bucket, a SKU or ASIN search, and status and
 * fulfillment filters. The batch returns a seller-to-operator mapping followed by per-seller,
 * per-period totals. When StatisticType is 1 the totals are order amounts; otherwise they are
 * ordered item quantities. The rows become CurveDataDto series, an optional combined one and then
 * one per requested seller, titled with operator names found through GetListerUserNameList, which
 * reads the main database rather than the token's.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSaleCurve;
using QUASATOR.Model.Response;

namespace QUASATOR.Business.Reports.AmazonSaleStatisticsMain
{
    public class AmazonSaleCurveBussiness : BaseBussiness
    {
        /// <summary>
        /// With no token, the report queries run against the main database connection string.
        /// </summary>
        public AmazonSaleCurveBussiness()
        {
            this.tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }

        /// <summary>
        /// Uses the caller's token as is, so its DBconnstr and CompanyID decide which database is
        /// queried and which users are looked up.
        /// </summary>
        public AmazonSaleCurveBussiness(TokenResponse token)
        {
            this.tokenResponse = token;
        }

        /// <summary>
        /// isShowAllCurve adds a combined series ahead of the per-seller series; result.List then
        /// holds one entry per SellerIDList item, plus one when the flag is set.
        /// </summary>
        public OutputDto GetSaleCurveData(InputDto input, bool isShowAllCurve)
        {
            OutputDto result = new OutputDto();

            try
            {
                BaseBLL<OutputDto> bll = new BaseBLL<OutputDto>(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), false);

                //按照传入条件得到日期格式sql
                string strTimeWhere = "";

                // strTimeWhere is the SQL text of the period key, used both as the PurchaseDate
                // column and in GROUP BY. For hour, RIGHT('0'+hour,2) pads the hour, so 7 becomes
                // '07' and 13 stays '13', giving 'yyyy-mm-dd HH:00'. Any value other than hour,
                // day or week falls through to year plus DATENAME month.
                if (input.DayOrMonth == "hour")
                    strTimeWhere = "(CONVERT(varchar(10),PurchaseDate,120) + ' ' + RIGHT('0'+CAST(DATENAME(Hour,PurchaseDate) as varchar(10)),2))+':00'";
                else if (input.DayOrMonth == "day")
                    strTimeWhere = "CONVERT(varchar(10),PurchaseDate,120)";
                else if (input.DayOrMonth == "week")
                    strTimeWhere = "(DATENAME(Year,PurchaseDate) + '-' + convert(varchar(10),(case when DATENAME(WEEKDAY,PurchaseDate) != '星期日' then RIGHT('0'+CAST(DATENAME(WEEK,PurchaseDate) as varchar(10)),2) else RIGHT('0'+CAST((DATENAME(WEEK,PurchaseDate)-1) as varchar(10)),2) end)))";
                else //（按照年月统计）
                    strTimeWhere = "(DATENAME(Year,PurchaseDate) + '-' + DATENAME(Month,PurchaseDate))";

                //得到搜索条件：sku或者asin
                string strSearchsku = "";
                // Only one of the two search values is ever non-empty; which one is chosen below
                // from the shape of the text.
                string strSearchasin = "";

                if (string.IsNullOrEmpty(input.SearchContent) || string.IsNullOrEmpty(input.SearchContent.Trim()))
                {
                    strSearchsku = "";
                    strSearchasin = "";
                }
                else
                {
                    // Trimmed text of exactly 10 characters starting with "B" is treated as an
                    // ASIN and matched exactly; anything else is a SKU fragment matched with LIKE
                    // '%text%'.
                    if (input.SearchContent.Trim().StartsWith("B") && input.SearchContent.Trim().Length == 10)
                    {
                        strSearchsku = "";
                        strSearchasin = input.SearchContent.Trim();
                    }
                    else
                    {
                        strSearchsku = input.SearchContent.Trim();
                        strSearchasin = "";
                    }
                }

                //按照搜索条件（订单维度，ASIN维度）得到搜索sql
                string strSkuSearchSQL = string.Empty;

                if (!string.IsNullOrEmpty(strSearchsku))
                {
                    // Single quotes are doubled so the search text stays inside its SQL string
                    // literal; the aoi alias refers to Amazon_OrderItems in either query below.
                    strSkuSearchSQL = "and aoi.SellerSKU like '%" + strSearchsku.Replace("'", "''") + "%'  \n";
                }

                string strAsinSearchSQL = string.Empty;

                if (!string.IsNullOrEmpty(strSearchasin))
                {
                    strAsinSearchSQL = "and aoi.ASIN='" + strSearchasin.Replace("'", "''") + "'  \n";
                }

                //判断是否是ASIN维度
                string strAsinSearch = string.Empty;

                // In amount mode the item filters go into an EXISTS subquery instead of a join, so
                // an order with several matching items still adds its OrderAmount once.
                if (input.StatisticType == 1)
                {
                    //ASIN维度
                    if (strSkuSearchSQL.Trim() != "" || strAsinSearchSQL.Trim() != "")
                    {
                        strAsinSearch = "and exists (Select * from Amazon_OrderItems aoi where aoi.OrderID=ao.OrderId " + strSkuSearchSQL + strAsinSearchSQL + ")";
                    }
                }

                //账号列表（逐个转义后拼成 in 条件）
                string strSellerIDs = string.Join(",", input.SellerIDList.Select(x => "'" + (x ?? string.Empty).Replace("'", "''") + "'"));

                //账号和人员业务员之间的关系
                string sqlsellrname = @"
                    select SellerID Name,OpreationUser Value from Amazon_Account where SellerID  in (" + strSellerIDs + @")
            ";

                //得到图表的数据（时间，汇率）
                string sql = "";

                List<DataValueDto> listname;
                List<SaleDataDto> listData;
                List<DataValueDto> listuserName;

                // The batch starts with sqlsellrname, so table 0 is the seller-to-operator mapping
                // and table 1 the chart rows. #CurrencyData maps each seller to its marketplace
                // currency. If more than one distinct currency is present, totals are converted as
                // amount * Rate / USD rate, for example 100 * 6.5 / 7.0 = 92.857, and labelled
                // 'USD'. The dates cover StartTime midnight up to, but not including, midnight
                // after EndTime, so the whole end day counts.
                if (input.StatisticType == 1)
                {
                    //ASIN维度
                    sql = sqlsellrname + @"  if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#CurrencyData'))  drop table  #CurrencyData
                            select ac.SellerID,t.CCurrency Currency
							into #CurrencyData
							from Amazon_Account ac
                            left join CodeDeclaredCountry t on t.MarketplaceId = ac.MarketplaceId
                                  where SellerID in (" + strSellerIDs + @")

                                  declare @CurrencyCount int 
                                  select @CurrencyCount = count(distinct Currency) from #CurrencyData

                                  declare @usRate decimal(18, 4)
                                  select @usRate = Rate from CodeCurrency where CName = 'USD'

                                select ao.SellerID," + strTimeWhere + @" PurchaseDate,sum(ao.OrderAmount) OrderAmount,max(d.Currency) Currency
                                ,case when @CurrencyCount > 1 then 'USD' else max(d.Currency) end TotalCurrency,sum(case when @CurrencyCount > 1 then  ao.OrderAmount * c.Rate / @usRate else ao.OrderAmount end)  TotalOrderAmount
							   from Amazon_Orders ao
                                inner join #CurrencyData d on ao.SellerID = d.SellerID
                               left join CodeCurrency c  on c.CName = d.Currency
                                where 1=1
                                and ao.SellerID in (" + strSellerIDs + @")
                              and ao.PurchaseDate >= '" + input.StartTime.ToString("yyyy-MM-dd 00:00:00") + @"' and ao.PurchaseDate < '" + input.EndTime.AddDays(1).ToString("yyyy-MM-dd 00:00:00") + @"'
                              and ao.OrderStatus != 'Canceled'
                               " + (input.IncludePending ? string.Empty : " and ao.OrderStatus != 'Pending'") + @"
                              " + (input.IncludeRefunded ? string.Empty : " and ao.OrderStatus != 'Pending Refund'") + @"
                              " + (input.IncludeRefunded ? string.Empty : " and ao.OrderStatus != 'Refunded'") + @"
                              " + (!string.IsNullOrEmpty(input.Fulfillment) ? " and ao.FulfillmentChannel = '" + input.Fulfillment.Replace("'", "''") + "'" : string.Empty) + @"
                              " + strAsinSearch + @"
                               group by ao.SellerID," + strTimeWhere + @"
							   order by PurchaseDate asc
                    ";
                }
                else
                {
                    //销售量维度
                    sql = sqlsellrname + @"select  ao.SellerID," + strTimeWhere + @" PurchaseDate,sum(aoi.OrderedQuantity) SaleQty
							   from Amazon_Orders ao
							   inner join Amazon_OrderItems aoi on ao.OrderId = aoi.OrderID
                                where 1=1
                              and ao.SellerID in (" + strSellerIDs + @")
                              and ao.PurchaseDate >= '" + input.StartTime.ToString("yyyy-MM-dd 00:00:00") + @"' and ao.PurchaseDate < '" + input.EndTime.AddDays(1).ToString("yyyy-MM-dd 00:00:00") + @"'
                              and ao.OrderStatus != 'Canceled'
                               " + (input.IncludePending ? string.Empty : " and ao.OrderStatus != 'Pending'") + @"
                              " + (input.IncludeRefunded ? string.Empty : " and ao.OrderStatus != 'Pending Refund'") + @"
                              " + (input.IncludeRefunded ? string.Empty : " and ao.OrderStatus != 'Refunded'") + @"
                              " + (!string.IsNullOrEmpty(input.Fulfillment) ? " and ao.FulfillmentChannel = '" + input.Fulfillment.Replace("'", "''") + "'" : string.Empty) + @"
                              " + strSkuSearchSQL + @"
                              " + strAsinSearchSQL + @"
                               group by ao.SellerID," + strTimeWhere + @"
							  order by PurchaseDate asc
                    ";
                }


                // In quantity mode the query joins order items directly and applies the SKU and
                // ASIN filters to them, so only matching items add to SaleQty; both modes always
                // drop 'Canceled' orders.
                listname = new List<DataValueDto>();
                listname = bll.GetDataSetAll(sql).Tables[0].ToDataList<DataValueDto>();

                listData = new List<SaleDataDto>();
                // Each GetDataSetAll call runs the full batch; this one keeps only the second
                // result set, the chart rows.
                listData = bll.GetDataSetAll(sql).Tables[1].ToDataList<SaleDataDto>();


                result.List = new List<CurveDataDto>();

                if (isShowAllCurve)
                {

                    //根据数据获取出所有站点汇总的数据
                    CurveDataDto list_CurveData = new CurveDataDto();

                    list_CurveData.title = "所有站点汇总";
                    // Distinct keeps the first-seen order of periods, and GroupBy below yields
                    // groups in that same order, so each y value lines up with its x value.
                    list_CurveData.xDataList = listData.Select(x => x.PurchaseDate).Distinct().ToList();
                    // Max over TotalCurrency returns null when there are no rows; in quantity mode
                    // the column is not selected, so it carries no currency.
                    list_CurveData.currency = listData.Max(x => x.TotalCurrency);

                    if (input.StatisticType == 1)
                    {
                        // Sums the converted TotalOrderAmount across sellers per period, so
                        // mixed-currency sellers add up in one unit.
                        list_CurveData.yDataList = listData.GroupBy(m => new { m.PurchaseDate }).Select(a => a.Sum(c => c.TotalOrderAmount)).ToList();
                    }
                    else
                    {
                        list_CurveData.yDataList = listData.GroupBy(m => new { m.PurchaseDate }).Select(a => a.Sum(c => c.SaleQty)).ToList();
                    }

                    result.List.Add(list_CurveData);

                }
                //根据店铺生成数据
                listuserName = new List<DataValueDto>();

                // Gives the user ID to user name pairs for the token's company, used to turn
                // operator IDs into display names.
                listuserName = GetListerUserNameList(this.tokenResponse.CompanyID.ToString());

                // Iterates the requested IDs, not the returned rows, so a seller with no sales
                // still gets a series with empty lists.
                foreach (string itemSellerID in input.SellerIDList)
                {
                    // OpreationUser may hold several user IDs separated by commas; only the first
                    // mapping row for the seller is used.
                    string str_Ywy = listname.Where(x => x.Name == itemSellerID).Select(x => x.Value).FirstOrDefault();//业务员=人员表拿到的用户名

                    string str_ywyName = "";

                    // A value made only of commas and spaces, such as ", ,", counts as having no
                    // operator.
                    if (!string.IsNullOrEmpty(str_Ywy) && !string.IsNullOrEmpty(str_Ywy.Replace(",", "").Trim()))
                    {

                        for (int ny = 0; ny < str_Ywy.Split(',').Length; ny++)
                        {
                            string stritem = str_Ywy.Split(',')[ny];

                            // Empty pieces are skipped, so IDs "a,,b" give the names of a and b
                            // joined by one comma.
                            if (!string.IsNullOrEmpty(stritem))
                            {
                                // The first found name starts the list and later ones are appended
                                // after a comma; an ID with no matching user adds nothing but its
                                // comma.
                                str_ywyName = string.IsNullOrEmpty(str_ywyName) ? listuserName.Where(x => x.Name == stritem).Select(x => x.Value).FirstOrDefault() : str_ywyName + "," + listuserName.Where(x => x.Name == stritem).Select(x => x.Value).FirstOrDefault();
                            }
                        }
                    }

                    //创建信的数据

                    CurveDataDto list_CurveData_Ph = new CurveDataDto();

                    // The title is the SellerID, followed by the operator names in parentheses
                    // when any were found.
                    list_CurveData_Ph.title = itemSellerID + (!string.IsNullOrEmpty(str_ywyName) ? "(" + str_ywyName + ")" : "");
                    // The rows keep the SQL order by PurchaseDate, so this seller's x values and
                    // the y values below stay aligned.
                    list_CurveData_Ph.xDataList = listData.Where(x => x.SellerID == itemSellerID).Select(x => x.PurchaseDate).ToList();

                    list_CurveData_Ph.currency = listData.Where(x => x.SellerID == itemSellerID).Select(x => x.Currency).Max();


                    if (input.StatisticType == 1)
                    {
                        // Per-seller amounts are the unconverted OrderAmount in the seller's own
                        // currency, not the USD total.
                        list_CurveData_Ph.yDataList = listData.Where(x => x.SellerID == itemSellerID).Select(x => x.OrderAmount).ToList();
                    }
                    else
                    {
                        list_CurveData_Ph.yDataList = listData.Where(x => x.SellerID == itemSellerID).Select(x => x.SaleQty).ToList();
                    }

                    result.List.Add(list_CurveData_Ph);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// 得到业务员名字ID
        /// </summary>
        /// <returns></returns>
        public static List<DataValueDto> GetListerUserNameList(string companyID)
        {
            try
            {
                BaseBLL<List<DataValueDto>> bll = new BaseBLL<List<DataValueDto>>(DefaultFunction.ToDBConneactionDESDecrype(BaseBussiness.MainDBConn), false);


                // Returns valid users of the company that hold a valid role whose name contains
                // '业务员', as Name = UserID and Value = UserName. A user with several such roles
                // appears more than once, and callers take the first match. A null companyID
                // becomes an empty string in the comparison.
                string SQLStr = @"select s.UserID Name,s.UserName Value from SystemUser s
                                          left join SystemRoleUser a on a.UserID = s.UserID
                                          inner join SystemRole b on a.RoleID=b.RecordID 
                                          where b.Isvalid='1' and s.IsValid = '1'
                                          and s.CompanyID  = '" + companyID?.Replace("'", "''") + @"'
                                          and b.RoleName like '%业务员%'
                ";

                return bll.GetDataSetAll(SQLStr).Tables[0].ToDataList<DataValueDto>();

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }

}
