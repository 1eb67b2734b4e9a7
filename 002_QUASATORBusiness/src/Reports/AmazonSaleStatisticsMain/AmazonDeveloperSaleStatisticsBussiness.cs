/*
 * Builds Amazon sales statistics for a purchase-date range, grouped by seller and department code.
 * GetDataTable assembles one SQL batch from the input filters, runs it and returns three tables:
 * the total row count, the requested page and a grand-total row. GetList loads those tables into a
 * DataResponse, adds a currency symbol to each row and replaces the comma-separated codes in
 * DeptCode with user names from the token's company. ToSellerIdInList builds the seller filter,
 * which is used three times in the batch. Both constructors set tokenResponse, whose connection
 * string and CompanyID the other methods read.
 */
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonDeveloperSaleStatistics;
using QUASATOR.Model.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;

namespace QUASATOR.Business.Reports.AmazonSaleStatisticsMain
{
    public class AmazonDeveloperSaleStatisticsBussiness : BaseBussiness
    {
        /// <summary>
        /// Only the connection string is assigned here; CompanyID, which GetList reads, is not set
        /// by this constructor.
        /// </summary>
        public AmazonDeveloperSaleStatisticsBussiness()
        {
            this.tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }

        /// <summary>
        /// 初始化服务
        /// </summary>
        /// <param name="token"></param>
        public AmazonDeveloperSaleStatisticsBussiness(TokenResponse token)
        {
            // Replaces the whole token, so both its DBconnstr and its CompanyID come from the
            // caller.
            this.tokenResponse = token;
        }

        public DataResponse<ListDto, ListDto> GetList(InputDto input)
        {
            var result = new DataResponse<ListDto, ListDto>();

            try
            {
                // The tables come back in the batch's select order: 0 holds TotalCount, 1 holds
                // the page rows and 2 holds the summed totals.
                DataSet ds = this.GetDataTable(input, false);
                result.Total = (int)ds.Tables[0].Rows[0]["TotalCount"];
                result.List = ds.Tables[1].ToDataList<ListDto>();

                //填充汇总数据
                result.TotalData = ds.Tables[2].ToDataDto<ListDto>();

                if (result.List != null && result.List.Count > 0)
                {
                    //货币符号
                    result.List.ForEach(x =>
                    {
                        x.CurrencySymbol = CommonMethed.GetSymbolOfCurrency(x.Currency);
                    });

                    //用户编号转换为用户名
                    var userList = new SystemBussiness().GetAllUserByCompanyID(tokenResponse.CompanyID);
                    // Despite its name, DeptCode is treated here as a comma-separated list of user
                    // IDs, which are matched against UserID to get display names.
                    foreach (var item in result.List.Where(x => !string.IsNullOrEmpty(x.DeptCode)).ToList())
                    {
                        // For example, with "A, ,B" where A matches a user named N and B matches
                        // nobody, the blank entry is skipped and the result is "N, B".
                        var codeList = item.DeptCode.Split(',').ToList();
                        var userNames = "";
                        foreach (var itemListerName in codeList)
                        {
                            // If the company has no users, every entry is skipped, userNames stays
                            // empty and DeptCode keeps its raw value.
                            if (userList != null && userList.Count > 0 && !string.IsNullOrEmpty(itemListerName.Trim()))
                            {
                                var user = userList.Where(x => x.UserID.Trim() == itemListerName.Trim()).FirstOrDefault();
                                if (user != null)
                                {
                                    userNames += string.IsNullOrEmpty(userNames) ? user.UserName : "," + user.UserName;
                                }
                                else
                                {
                                    // An unmatched code is appended untrimmed, so any space after
                                    // a comma survives in the result.
                                    userNames += string.IsNullOrEmpty(userNames) ? itemListerName : "," + itemListerName;
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(userNames))
                        {
                            item.DeptCode = userNames;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        public DataSet GetDataTable(InputDto input, bool IsReport = false)
        {
            var logic = new BaseBLL<List<ListDto>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            var dsResult = new DataSet();

            try
            {

                #region 参数

                //店铺
                var sellerIdIn = ToSellerIdInList(input.SellerID);

                //订单状态
                var orderStatusWhere = "";
                // An explicit status list replaces the default filter, so cancelled orders are
                // included only if they are listed.
                if (input.OrderStatusList != null && input.OrderStatusList.Count > 0)
                {
                    // Single quotes are doubled so each status stays inside its literal, and a
                    // null entry is joined as ''.
                    orderStatusWhere = " and ao.OrderStatus in ('" + string.Join("','", input.OrderStatusList.Select(x => x?.Replace("'", "''"))) + "')";
                }
                else
                {
                    orderStatusWhere = " and ao.OrderStatus != 'Canceled'";
                }

                //部门用于查询使用别名
                var whereDeptCode = "";
                if (input.DeptCodeList != null && input.DeptCodeList.Count > 0)
                {
                    // The P alias refers to BizProductItem inside the #ListingData select, which
                    // is the only place this filter is spliced in.
                    whereDeptCode = " and P.DeptCode in ('" + string.Join("','", input.DeptCodeList.Select(x => x?.Replace("'", "''"))) + "')";
                }

                //排序
                var orderBy = "RMBSaleMoney desc";
                // Only names made of letters, digits and underscores reach ORDER BY, where they
                // must name a column of the grouped subquery.
                if (!string.IsNullOrEmpty(input.SortField) && Regex.IsMatch(input.SortField, @"^[A-Za-z0-9_]+$"))
                {
                    var sortType = (input.SortType ?? "").Trim();
                    // Any other direction is dropped, which leaves SQL Server's default ascending
                    // order.
                    if (!string.Equals(sortType, "asc", StringComparison.OrdinalIgnoreCase) && !string.Equals(sortType, "desc", StringComparison.OrdinalIgnoreCase))
                    {
                        sortType = "";
                    }
                    orderBy = input.SortField + " " + sortType;
                }

                //页码及记录数设置
                var pageBeginNumber = IsReport ? 1 : (input.PageNum - 1) * input.PageSize + 1;
                // In report mode the end bound is 10,000,000, so the rows filter spans the whole
                // result.
                var pageEndNumber = IsReport ? 1000 * 10000 : input.PageNum * input.PageSize;

                #endregion

                // The batch first maps each seller to its marketplace currency, then sums quantity
                // and money per seller, SKU and day. Unit price comes from the orders report as
                // itemprice/quantity. Units with no report row are priced at that group's
                // TodayPrice, or the highest TodayPrice for the same seller, SKU and day, or the
                // listing price, or 0. Rows still missing a currency take the seller's currency.
                // Money is converted by multiplying by the row currency's Rate and dividing by the
                // USD or RMB Rate, so 100 at rate 2 against a USD rate of 4 becomes 50. With a
                // department filter the join is inner and drops SKUs outside those departments.
                // Otherwise it is a left join, so unmatched SKUs are grouped under a null
                // DeptCode.
                string sql = @"if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#CurrencyData'))  drop table  #CurrencyData
                            select ac.SellerID,t.CCurrency Currency
							into #CurrencyData
							from Amazon_Account ac
                            left join CodeDeclaredCountry t on t.MarketplaceId = ac.MarketplaceId
                            where SellerID in (" + sellerIdIn + @")

                            if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#SkuSaleQtyPerDay'))  drop table  #SkuSaleQtyPerDay
                            select ao.SellerID,aoi.SellerSKU,convert(varchar(20),ao.PurchaseDate,23) PurchaseDate,
							max(ao.OrderCurrency) Currency,
							sum(aoi.OrderedQuantity) SaleQty,sum(convert(decimal(18,2),isnull(r.itemprice/r.quantity*aoi.OrderedQuantity, 0))) SaleMoney,
                            max(convert(decimal(18,2),r.itemprice/r.quantity)) TodayPrice,
                            convert(decimal(18,2),0) USDSaleMoney,convert(decimal(18,2),0) RMBSaleMoney,
							sum((case when r.quantity is null then aoi.OrderedQuantity else 0 end)) WithoutReportSaleQty
							into #SkuSaleQtyPerDay
			                from Amazon_Orders ao 
                            inner  join Amazon_OrderItems aoi on aoi.OrderID = ao.OrderId
                            left  join Amazon_AllOrdersReport r on aoi.OrderItemId = r.AmazonOrderItemCode and r.quantity>0
                            where 1=1 
							and ao.SellerID in (" + sellerIdIn + @")
                            and ao.purchasedate  >= '" + input.StartTime.ToString("yyyy-MM-dd 00:00:00") + @"' and  ao.purchasedate  < '" + input.EndTime.AddDays(1).ToString("yyyy-MM-dd 00:00:00") + @"'
                            " + orderStatusWhere + @"
							group by ao.SellerID,aoi.SellerSKU,convert(varchar(20),ao.PurchaseDate,23)

                            update ao set ao.SaleMoney = ao.SaleMoney + convert(decimal(18,2),isnull(ao.TodayPrice,isnull((select max(ar.TodayPrice) from #SkuSaleQtyPerDay ar 
								where ar.SellerID = ao.SellerID and ar.SellerSKU  COLLATE Chinese_PRC_CS_AS  = ao.SellerSKU and convert(varchar(20),ar.PurchaseDate,23) = ao.PurchaseDate),isnull(L.Price,0))))*ao.WithoutReportSaleQty
								from #SkuSaleQtyPerDay ao
								left join Amazon_Listing L on L.SellerID = ao.SellerID and L.SellerSKU collate Chinese_PRC_CS_AS  = ao.SellerSKU
								where ao.WithoutReportSaleQty>0

                        update ao set ao.Currency = c.Currency from  #SkuSaleQtyPerDay ao
                        inner join #CurrencyData c on c.SellerID = ao.SellerID
                        where ao.Currency is null or ao.Currency = ''

						declare @usRate decimal(18, 4)
						select @usRate = Rate from CodeCurrency where CName = 'USD'

						declare @rmbRate decimal(18, 4)
						select @rmbRate = Rate from CodeCurrency where CName = 'RMB'

						update ao set ao.USDSaleMoney = convert(decimal(18,2),ao.SaleMoney*c.Rate/@usRate),
									ao.RMBSaleMoney = convert(decimal(18,2),ao.SaleMoney*c.Rate/@rmbRate)
						from  #SkuSaleQtyPerDay ao
                        inner join CodeCurrency c on c.CName = ao.Currency

						if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#ListingData'))  drop table  #ListingData
						select L.SellerID,L.SellerSKU,P.DeptCode
						into #ListingData
						from Amazon_Listing L
                        left join ListingSkuRelational R on R.SellerID = L.SellerID and R.SKU  collate Chinese_PRC_CI_AS  = L.SellerSKU and R.Site = 'amazon'
                        left join BizProductItem P on P.ProductCode =isnull(R.ProductCode,L.SellerSKU)
                        where L.SellerID in (" + sellerIdIn + @")
                        " + whereDeptCode + @"
						group by L.SellerID,L.SellerSKU,P.DeptCode

						if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#ToatlPageData'))  drop table  #ToatlPageData
                        select ROW_NUMBER() over(order by " + orderBy + @") as rows,p.*
						into #ToatlPageData
						from (select s.SellerID,L.DeptCode,sum(s.SaleQty) SaleQty,sum(s.SaleMoney) SaleMoney,sum(s.USDSaleMoney) USDSaleMoney,max(s.Currency) Currency,sum(s.RMBSaleMoney) RMBSaleMoney
						from  #SkuSaleQtyPerDay s
						" + (!string.IsNullOrEmpty(whereDeptCode) ? "inner" : "left") + @" join #ListingData L on s.SellerID = L.SellerID and s.SellerSKU collate Chinese_PRC_CS_AS = L.SellerSKU
						group by s.SellerID,L.DeptCode) p

                        select count(*) TotalCount from #ToatlPageData

						select * from #ToatlPageData s where s.rows between " + pageBeginNumber + @" and " + pageEndNumber + @"

                        select sum(SaleQty) SaleQty,sum(SaleMoney) SaleMoney,sum(USDSaleMoney) USDSaleMoney,sum(RMBSaleMoney) RMBSaleMoney from #ToatlPageData
                ";

                // GetDataSetAll returns one table per select that yields rows, in the order
                // GetList indexes them.
                dsResult = logic.GetDataSetAll(sql);

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dsResult;
        }

        /// <summary>
        /// Normalises a comma-separated seller list into a quoted SQL IN list. Blank entries are
        /// dropped, one pair of surrounding quotes is removed and doubled quotes are undone, then
        /// every value is re-escaped, so " A ,'B''C'" becomes 'A','B''C'. Null or whitespace input
        /// yields NULL, which matches no seller.
        /// </summary>
        private static string ToSellerIdInList(string sellerIds)
        {
            // A null or blank list becomes NULL, so the IN clause stays valid and matches no
            // seller.
            if (string.IsNullOrWhiteSpace(sellerIds))
            {
                return "NULL";
            }

            return string.Join(",", sellerIds.Split(',')
                .Select(x => x.Trim())
                .Where(x => x.Length > 0)
                .Select(x => x.Length >= 2 && x.StartsWith("'") && x.EndsWith("'") ? x.Substring(1, x.Length - 2).Replace("''", "'") : x)
                .Select(x => "'" + x.Replace("'", "''") + "'"));
        }

    }
}
