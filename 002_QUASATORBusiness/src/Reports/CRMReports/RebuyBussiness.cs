/*
 * Reports repeat buyers and their orders within a purchase-date window, leaving out Canceled,
 * Refunded and Pending Refund orders. GetDataTable groups the orders of the chosen sellers by
 * seller and buyer email and keeps those with more distinct orders than BuyTimes.
 * GetRebuyOrderDataTable lists the individual order items of one seller and one buyer email under
 * the same filters. Each SQL method runs a single batch that fills a temp table, numbers the rows
 * with ROW_NUMBER, and returns a total-count table followed by one page. The matching Get method
 * reads those two tables in that order.
 */
using SqlSugar;
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Reports.Dto.CRMReports.Rebuy;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace QUASATOR.Business.Reports.CRMReports
{
    public class RebuyBussiness : BaseBussiness
    {
        /// <summary>
        /// Writes into the base class's tokenResponse, which must already exist, and points it at
        /// MainDBConn.
        /// </summary>
        public RebuyBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }
        /// <summary>
        /// Uses the caller's token, so its DBconnstr decides which database the queries run
        /// against.
        /// </summary>
        public RebuyBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }
        #region Functions for Functions/ApiServer
        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public DataListResponse<OutputDto> GetList(InputDto input)
        {
            DataListResponse<OutputDto> listResult = new DataListResponse<OutputDto>();
            try
            {

                var ds = GetDataTable(input);
                // Table 0 always has exactly one row because it comes from count(*) over the temp
                // table, even when no buyer qualifies.
                listResult.Total = (int)ds.Tables[0].Rows[0]["TotalCount"];
                listResult.List = ds.Tables[1].ToDataList<OutputDto>();
                return listResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Output tables are [0] TotalCount and [1] the page of SellerID, BuyerName, BuyerEmail and
        /// OrderedCount, with RowNum left out.
        /// </summary>
        public DataSet GetDataTable(InputDto input)
        {
            BaseBLL<OutputDto> dal = new BaseBLL<OutputDto>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            try
            {
                // With no complete sort pair, the buyers with the most orders come first.
                string sortTemp = "OrderedCount desc";
                if (!string.IsNullOrEmpty(input.SortField) && !string.IsNullOrEmpty(input.SortType))
                    sortTemp = BuildOrderBy(input.SortField, input.SortType);
                // Grouping is by seller and email, so MAX(BuyerName) picks one name per email. The
                // order-items join is added only when ASIN is given, and COUNT(distinct OrderId)
                // stops several matching items in one order from counting twice. The having clause
                // is strict, so BuyTimes 1 keeps buyers with two or more orders. Rows without a
                // BuyerEmail are dropped.
                string sql = $@" if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalData'))  drop table  #TotalData
                                select SellerID ,MAX(BuyerName)BuyerName,BuyerEmail,COUNT(distinct o.OrderId) OrderedCount  
                                into #TotalData
                                from Amazon_Orders o
                                {(!string.IsNullOrEmpty(input.ASIN)? $" inner join Amazon_OrderItems i on i.OrderID = o.OrderId ":"")}
                                where o.PurchaseDate >= '{input.StartDate.ToString("yyyy-MM-dd 00:00:00")}' and o.PurchaseDate < '{input.EndDate.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'
                                and o.SellerID in ({BuildSellerIDList(input.SellerID)})
                                and OrderStatus not in('Canceled','Refunded','Pending Refund')
                                and BuyerEmail is not null
                                {(!string.IsNullOrEmpty(input.ASIN) ? $" and i.ASIN='{input.ASIN.Replace("'", "''")}' " : "")}
                                {(input.IsOnlyBussinessCustomer ? $"and o.IsBusinessOrder=1 " : "")}
                                group by SellerID,BuyerEmail
                                having COUNT(distinct o.OrderId)> {input.BuyTimes}

                                if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#AllPageData'))  drop table  #AllPageData
                                select ROW_NUMBER() over(order by {sortTemp}) as RowNum,*
                                into #AllPageData
                                from #TotalData

                                select count(*) TotalCount from #AllPageData
                                select s.SellerID,s.BuyerName,s.BuyerEmail,s.OrderedCount from #AllPageData s  
                                {(!input.IsExport ? $" where s.RowNum BETWEEN {((input.PageNum - 1) * input.PageSize + 1).ToString()} and {(input.PageNum * input.PageSize).ToString()}" : "")}
                                order by s.RowNum asc
                                if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalData'))  drop table  #TotalData
                                if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#AllPageData'))  drop table  #AllPageData
                    ";
                // The drops and select ... into statements return nothing, which leaves the count
                // and the page as the only result tables.
                return dal.GetDataSetAll(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region App订单列表
        /// <summary>
        /// 获取回购订单信息搜索列表
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public DataListResponse<OrderListOutputDto> GetRebuyOrderList(InputDto input)
        {
            DataListResponse<OrderListOutputDto> listResult = new DataListResponse<OrderListOutputDto>();
            try
            {

                var ds = GetRebuyOrderDataTable(input);
                listResult.Total = (int)ds.Tables[0].Rows[0]["TotalCount"];
                // Table 1 holds order-item rows, so one order with several items appears more than
                // once.
                var result = ds.Tables[1].ToDataList<OrderListOutputDto>();
                // Replaces each row's currency code with its symbol before returning.
                result.ForEach(x => x.OrderCurrency = CommonMethed.GetSymbolOfCurrency(x.OrderCurrency));
                listResult.List = result;
                return listResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Unlike GetDataTable, SellerID is compared as a single quoted value, not as a comma list.
        /// A null SellerID or BuyerEmail becomes '' and matches no orders.
        /// </summary>
        public DataSet GetRebuyOrderDataTable(InputDto input)
        {
            BaseBLL<OrderListOutputDto> dal = new BaseBLL<OrderListOutputDto>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            try
            {
                // The newest purchases come first when no sort is supplied.
                string sortTemp = "PurchaseDate desc";
                if (!string.IsNullOrEmpty(input.SortField) && !string.IsNullOrEmpty(input.SortType))
                    sortTemp = BuildOrderBy(input.SortField, input.SortType);
                // Builds one row per order item, rewriting the Amazon.jp sales channel text and
                // falling back to PurchaseDate when ShipmentDate is null. The listing join uses a
                // case-sensitive collation to bring in SmallImageUrl. The order by inside select
                // ... into does not fix the page order, because RowNum is assigned from sortTemp.
                string sql = $@" if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalData'))  drop table  #TotalData
                                select replace(A.SalesChannel,'Amazon.jp','amazon.co.jp') SalesChannel,A.SellerID,I.orderItemID as OrderItemID, A.orderId as OrderID,A.BuyerName as BuyerName,
                                A.BuyerEmail ,A.ShippingName,A.PurchaseDate,I.SellerSKU as SKU ,I.ASIN, I.Title,I.OrderedQuantity,
                                A.ShipServiceLevel as ShipService,I.Price,A.OrderAmount,A.OrderCurrency,A.OrderStatus,A.Carrier,A.Trackingnumber,A.ShippingCountryCode,ISNULL(A.ShipmentDate,A.PurchaseDate) ShipmentDate
                                ,L.SmallImageUrl,A.IsBusinessOrder
                                into #TotalData
                                from Amazon_Orders as A 
                                inner join Amazon_OrderItems as I on A.Orderid=I.Orderid 
                                left join Amazon_Listing L on I.SellerSKU COLLATE Chinese_PRC_CS_AS =L.SellerSKU and A.SellerID=L.SellerID
                                left join ListingSkuRelational R on A.SellerID=R.SellerID and I.SellerSKU COLLATE Chinese_PRC_CI_AS =R.SKU and R.site='amazon' 
                                where A.PurchaseDate >= '{input.StartDate.ToString("yyyy-MM-dd 00:00:00")}' and A.PurchaseDate < '{input.EndDate.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'
                                and A.SellerID = '{input.SellerID?.Replace("'", "''")}'
                                and A.OrderStatus not in('Canceled','Refunded','Pending Refund')
                                and BuyerEmail = '{input.BuyerEmail?.Replace("'", "''")}'
                                {(!string.IsNullOrEmpty(input.ASIN) ? $" and I.ASIN='{input.ASIN.Replace("'", "''")}' " : "")}
                                {(input.IsOnlyBussinessCustomer ? $"and A.IsBusinessOrder=1 " : "")}
                                order by A.PurchaseDate desc

                                if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#AllPageData'))  drop table  #AllPageData
                                select ROW_NUMBER() over(order by {sortTemp}) as RowNum,*
                                into #AllPageData
                                from #TotalData

                                select count(*) TotalCount from #AllPageData
                                select s.* from #AllPageData s  
                                {(!input.IsExport ? $" where s.RowNum BETWEEN {((input.PageNum - 1) * input.PageSize + 1).ToString()} and {(input.PageNum * input.PageSize).ToString()}" : "")}
                                order by s.RowNum asc
                                if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalData'))  drop table  #TotalData
                                if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#AllPageData'))  drop table  #AllPageData
                    ";
                // Returns the count table first and then the page, matching what GetRebuyOrderList
                // reads.
                return dal.GetDataSetAll(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Produces a bracketed column with asc or desc, as in ProductProblemBussiness; for
        /// example, ("PurchaseDate", "x") gives "[PurchaseDate] asc".
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortType)
        {
            return "[" + sortField.Trim().Replace("]", "]]") + "] "
                + (string.Equals(sortType.Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
        }

        /// <summary>
        /// Turns a comma-separated seller string into a quoted SQL list for the IN filter in
        /// GetDataTable; for example, "S1,S2" becomes 'S1','S2'.
        /// </summary>
        private static string BuildSellerIDList(string sellerIDs)
        {
            return string.Join(",", (sellerIDs ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => x.Trim().Trim('\''))
                .Where(x => x.Length > 0)
                .Select(x => "'" + x.Replace("'", "''") + "'"));
        }
    }
}
