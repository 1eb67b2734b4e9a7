/*
 * Builds the purchase summary report, which has one row per purchase order, either as a paged list
 * with count and currency-split sums or as a full export table. Each batch first aggregates order
 * lines into a #Release temp table keyed by PO. It then adds the last receipt date to that table,
 * joins it back to the orders and vendors, and drops it. A vendor filter is always sent, with an
 * empty string meaning all vendors. The two methods share the aggregation step and differ in their
 * output columns and paging.
 */
using QUASATOR.Business;
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.Reports.Request;
using QUASATOR.Model.Reports.Response;
using QUASATOR.Model.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace QUASATOR.Business.Reports.PurchaseReport
{
    /// <summary>
    /// Reads its connection string from tokenResponse, which one of the constructors below must
    /// set.
    /// </summary>
    public class PurchaseSummaryBussiness : BaseBussiness
    {
        /// <summary>
        /// Uses the inherited MainDBConn as the connection string of the existing token.
        /// </summary>
        public PurchaseSummaryBussiness()
        {
            this.tokenResponse.DBconnstr = MainDBConn;
        }

        /// <summary>
        /// Replaces the token, so queries run against the caller's connection string.
        /// </summary>
        public PurchaseSummaryBussiness(Model.Response.TokenResponse token)
        {
            this.tokenResponse = token;
        }

        #region 采购汇总表

        /// <summary>
        /// Returns three result sets from one batch: the page of orders, the count of matching
        /// orders and the sums over all of them.
        /// </summary>
        public Model.Response.DataResponse<PurchaseSummarySum, PurchaseSummaryResponse> GetPurchaseSummaryList(QueryPurchaseSummaryRequest request)
        {
            BaseBLL<PurchaseSummaryResponse> bll = new BaseBLL<PurchaseSummaryResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            var result = new Model.Response.DataResponse<PurchaseSummarySum, PurchaseSummaryResponse>();
            List<SugarParameter> parameters = new List<SugarParameter>();
            parameters.Add(new SugarParameter($"@InputDateFrom", request.InputDateFrom));
            parameters.Add(new SugarParameter($"@InputDateTo", request.InputDateTo));
            // A missing VendorID becomes "". The SQL test (@VendorID='' or @VendorID=o.VendorID)
            // then matches every vendor.
            parameters.Add(new SugarParameter($"@VendorID", request.VendorID.IsNull() ? "" : request.VendorID));
            // #Release sums each PO's lines. ReleaseAmount is net of returns, while
            // ReleaseGoodAmount is Release minus ReleaseBad, without returns. Currency is
            // max(c.EName), so a PO with lines in several currencies shows only the greatest name.
            // LastReleaseDate is added after the insert and filled with the latest AccountDate
            // over receipts linked directly by SourceNO or through BizOrderCheckDetail. It stays
            // null when neither link finds a receipt.
            string sql = @" if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#Release'))
                                drop table #Release
                                select o.PONumber,sum(d.OrderAmount) TotalQty,sum(isnull(d.ReleaseAmount,0)-isnull(d.ReturnAmount,0)) ReleaseAmount, 
                                sum(isnull(d.ReleaseAmount,0)-isnull(d.ReleaseBadAmount,0)) ReleaseGoodAmount,
                                sum(isnull(d.ReleaseBadAmount,0)) ReleaseBadAmount,
                                sum(d.OrderAmount)-sum(isnull(d.ReleaseAmount,0)-isnull(d.ReturnAmount,0)) UnReleaseAmount, 
                                sum(isnull(d.ReturnAmount,0)) ReturnAmount,
                                sum(d.OrderAmount*d.Price) as TotalAmount, 
                                sum((isnull(d.ReleaseAmount,0)-isnull(d.ReleaseBadAmount,0))*d.Price) as TotalAmountGood, 
                                sum(isnull(d.ReleaseBadAmount,0)*d.Price) TotalAmountBad,sum(isnull(d.ReturnAmount,0)*d.Price) TotalAmountReturn,
                                sum(isnull(p.BuyPrice,0)*d.OrderAmount) as TotalCostRMB,
                                max(c.EName) as Currency into #Release from BizOrder o  
                                inner join BizOrderDetail d  on o.RecordID =d.PRecordID 
                                left join BizProductItem as p on d.ProductCode=p.ProductCode  
                                left join CodeCurrency c on c.Code =d.CurrencyCode  
                                where d.OrderAmount>0 and o.IsValid='1' 
                                and o.InputDate>=@InputDateFrom and o.InputDate<@InputDateTo and (@VendorID='' or @VendorID=o.VendorID)
                                group by o.PONumber

                                alter table #Release add LastReleaseDate datetime

                                update #Release set LastReleaseDate= (select max(AccountDate) from
                                (select a.AccountDate from BizStoreIO a where a.IOType =0 and a.DoType=1 and a.InStoreStatus='1' and a.SourceNO=#Release.PONumber
                                union
                                select a.AccountDate  from BizStoreIO a 
                                inner join BizOrderCheckDetail c on c.IONumber=a.IONumber
                                where a.IOType =0 and a.DoType=1 and a.InStoreStatus='1' and c.PONumber=#Release.PONumber)k)  ";

            // Joins each valid order to its #Release row and applies the same date and vendor
            // filters again. The r.TotalQty>0 condition keeps ReleaseRate from dividing by zero.
            // For example, ReleaseAmount 45 over TotalQty 60 gives "75.00%".
            var filterSql = @"    select o.PONumber ,o.InputDate ,o.ExpectDate ,r.LastReleaseDate,
                                v.Name VendorName ,o.Purchaser ,o.StoreCode,r.TotalQty,r.ReleaseAmount,r.ReleaseGoodAmount,r.ReleaseBadAmount,r.UnReleaseAmount ,
                                r.ReturnAmount,convert(varchar(50),cast( r.ReleaseAmount*1.0000 /r.TotalQty*100 as decimal(18,2)))+'%' ReleaseRate,
                                r.TotalAmount,isnull(o.ShippingFee,0) ShippingFee,r.TotalAmountGood,r.TotalAmountBad,r.TotalAmountReturn,r.Currency,r.TotalCostRMB,
                                o.Remark,case when isnull(o.IsIncludeTax,0)=1 then '是' else '否' end as IsContainFax from BizOrder o  
                                inner join #Release r on r.PONumber =o.PONumber 
                                left join BizVendor v on v.VendorID =o.VendorID 
                                where o.IsValid='1' and r.TotalQty>0
                                and o.InputDate>=@InputDateFrom and o.InputDate<@InputDateTo
                                and (@VendorID='' or @VendorID=o.VendorID) ";

            // Numbers orders by InputDate ascending for paging, and orders that share a date have
            // no fixed order between them.
            var pageResultSql = @" select row_number() over (order by k.InputDate asc) as RowNumber,k.* from(" + filterSql + ")k ";

            // Keeps RowNumber greater than (PageNum-1)*PageSize and at most PageNum*PageSize. For
            // example, page 2 of 50 gives rows 51 to 100.
            sql += @" select * from ( " + pageResultSql + @")m where  m.RowNumber > " + (request.PageNum - 1) * request.PageSize + " and m.RowNumber <= " + request.PageSize * (request.PageNum);


            // Counts all filtered orders. The page above does not limit this count.
            sql += @" select count(1) from( " + filterSql + " )t  ";

            // The money sums are split by Currency into RMB and USD, and orders in any other
            // currency fall into neither. The ShippingFee sums follow the same split, using the
            // order's line currency.
            sql += @"  select sum(TotalQty) as SumTotalQty,
                        sum(ReleaseAmount) as SumReleaseAmount,
                        sum(ReleaseGoodAmount) as SumReleaseGoodAmount,
                        sum(ReleaseBadAmount) as SumReleaseBadAmount,
                        sum(UnReleaseAmount) as SumUnReleaseAmount,
                        sum(ReturnAmount) as SumReturnAmount,
                        sum(case when k.Currency='RMB' then  TotalAmount else 0 end) as SumTotalAmountRMB,
                        sum(case when k.Currency='USD' then  TotalAmount else 0 end) as SumTotalAmountUSD,
                        sum(case when k.Currency='RMB' then  ShippingFee else 0 end) as SumShippingFeeRMB,
                        sum(case when k.Currency='USD' then  ShippingFee else 0 end) as SumShippingFeeUSD,
                        sum(case when k.Currency='RMB' then  TotalAmountGood else 0 end) as SumTotalAmountGoodRMB,
                        sum(case when k.Currency='USD' then  TotalAmountGood else 0 end) as SumTotalAmountGoodUSD,
                        sum(case when k.Currency='RMB' then  TotalAmountBad else 0 end) as SumTotalAmountBadRMB,
                        sum(case when k.Currency='USD' then  TotalAmountBad else 0 end) as SumTotalAmountBadUSD,
                        sum(case when k.Currency='RMB' then  TotalAmountReturn else 0 end) as SumTotalAmountReturnRMB,
                        sum(case when k.Currency='USD' then  TotalAmountReturn else 0 end) as SumTotalAmountReturnUSD
                        from(" + filterSql + ")k ";

            // #Release is dropped only after all three queries that read it have run.
            sql += @"  drop table  #Release ";

            try
            {
                // Runs the batch in one call so that #Release exists for every statement. Tables
                // are read in the order they were appended.
                var res = bll.GetDataSetAll(sql, parameters);
                // The count's unaliased column is read by the generated name column1.
                result.Total = (int)res.Tables[1].Rows[0]["column1"];
                result.List = res.Tables[0].ToDataList<PurchaseSummaryResponse>();
                // The sums query always returns one row, with null sums when nothing matches, so
                // First() has a row to take.
                result.TotalData = res.Tables[2].ToDataList<PurchaseSummarySum>().First();
                return result;
            }
            catch (Exception ex)
            {
                // Failures from the query or the mapping go to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// Returns every matching order as a DataTable without paging or sums. It uses the same
        /// #Release build as the paged list.
        /// </summary>
        public DataTable ExportPurchaseSummary(QueryPurchaseSummaryRequest request)
        {
            BaseBLL<PurchaseSummaryResponse> bll = new BaseBLL<PurchaseSummaryResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            List<SugarParameter> parameters = new List<SugarParameter>();
            parameters.Add(new SugarParameter($"@InputDateFrom", request.InputDateFrom));
            parameters.Add(new SugarParameter($"@InputDateTo", request.InputDateTo));
            // The same "" sentinel as in the list stands for all vendors here.
            parameters.Add(new SugarParameter($"@VendorID", request.VendorID.IsNull() ? "" : request.VendorID));
            string sql = @" if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#Release'))
                                drop table #Release
                                select o.PONumber,sum(d.OrderAmount) TotalQty,sum(isnull(d.ReleaseAmount,0)-isnull(d.ReturnAmount,0)) ReleaseAmount, 
                                sum(isnull(d.ReleaseAmount,0)-isnull(d.ReleaseBadAmount,0)) ReleaseGoodAmount,
                                sum(isnull(d.ReleaseBadAmount,0)) ReleaseBadAmount,
                                sum(d.OrderAmount)-sum(isnull(d.ReleaseAmount,0)-isnull(d.ReturnAmount,0)) UnReleaseAmount, 
                                sum(isnull(d.ReturnAmount,0)) ReturnAmount,
                                sum(d.OrderAmount*d.Price) as TotalAmount, 
                                sum((isnull(d.ReleaseAmount,0)-isnull(d.ReleaseBadAmount,0))*d.Price) as TotalAmountGood, 
                                sum(isnull(d.ReleaseBadAmount,0)*d.Price) TotalAmountBad,sum(isnull(d.ReturnAmount,0)*d.Price) TotalAmountReturn,
                                sum(isnull(p.BuyPrice,0)*d.OrderAmount) as TotalCostRMB,
                                max(c.EName) as Currency into #Release from BizOrder o  
                                inner join BizOrderDetail d  on o.RecordID =d.PRecordID 
                                left join BizProductItem as p on d.ProductCode=p.ProductCode  
                                left join CodeCurrency c on c.Code =d.CurrencyCode  
                                where d.OrderAmount>0 and o.IsValid='1' 
                                and o.InputDate>=@InputDateFrom and o.InputDate<@InputDateTo and (@VendorID='' or @VendorID=o.VendorID)
                                group by o.PONumber

                                alter table #Release add LastReleaseDate datetime

                                update #Release set LastReleaseDate= (select max(AccountDate) from
                                (select a.AccountDate from BizStoreIO a where a.IOType =0 and a.DoType=1 and a.InStoreStatus='1' and a.SourceNO=#Release.PONumber
                                union
                                select a.AccountDate  from BizStoreIO a 
                                inner join BizOrderCheckDetail c on c.IONumber=a.IONumber
                                where a.IOType =0 and a.DoType=1 and a.InStoreStatus='1' and c.PONumber=#Release.PONumber)k)  ";

            // Columns get Chinese display aliases and a flag column set when UrgencyOrder is '1'.
            // The export has no TotalCostRMB column.
            var filterSql = @"    select case when UrgencyOrder='1' then '是' else '' end as 星标,o.PONumber as 采购订单号 ,o.InputDate as 订单日期,o.ExpectDate as 预计到达日期,r.LastReleaseDate as 最后入库时间,
                                v.Name as 供应商 ,o.Purchaser as 采购员 ,o.StoreCode as 入库仓库,r.TotalQty as 数量,r.ReleaseAmount as 已入库数,r.ReleaseGoodAmount as 已入库良品,r.ReleaseBadAmount as 已入库次品,r.UnReleaseAmount as 未入库数,
                                r.ReturnAmount as 退货数,convert(varchar(50),cast( r.ReleaseAmount*1.0000 /r.TotalQty*100 as decimal(18,2)))+'%' as 入库率,
                                r.TotalAmount as 订单金额,isnull(o.ShippingFee,0) as 运费,r.TotalAmountGood as 良品金额,r.TotalAmountBad as 次品金额,r.TotalAmountReturn as 退货金额,r.Currency as 币种,
                                o.Remark as 备注,case when isnull(o.IsIncludeTax,0)=1 then '是' else '否' end as 是否含税 from BizOrder o  
                                inner join #Release r on r.PONumber =o.PONumber 
                                left join BizVendor v on v.VendorID =o.VendorID 
                                where o.IsValid='1' and r.TotalQty>0
                                and o.InputDate>=@InputDateFrom and o.InputDate<@InputDateTo
                                and (@VendorID='' or @VendorID=o.VendorID) ";
            // The filtered select goes between the build and the drop, so it is the only statement
            // that returns rows.
            sql += filterSql;
            sql += @"  drop table  #Release ";
            try
            {
                // QueryDataTable receives the one result set that the select produces.
                return bll.QueryDataTable(sql, parameters);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
