/*
 * Builds the purchase detail report, which has one row per purchase order line, in two forms: a
 * paged list with a total count and column sums, and a full export table. Both methods build one
 * T-SQL batch on a connection string taken from tokenResponse. The batch first fills three session
 * temp tables from inbound store records, then runs a filtered select over orders joined to those
 * tables, then drops the tables. The filter text and its parameter list are built together, so
 * each clause appends its own parameter. Both methods build the same filters and differ only in
 * their output columns and in paging.
 */
using QUASATOR.Business;
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.Reports.Request;
using QUASATOR.Model.Reports.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace QUASATOR.Business.Reports.PurchaseReport
{
    /// <summary>
    /// Both methods read tokenResponse.DBconnstr, so a constructor must have set it before either
    /// is called.
    /// </summary>
    public class PurchaseDetailBussiness : BaseBussiness
    {
        /// <summary>
        /// Keeps the inherited tokenResponse and points its connection string at the base class's
        /// MainDBConn.
        /// </summary>
        public PurchaseDetailBussiness()
        {
            this.tokenResponse.DBconnstr = MainDBConn;
        }
        /// <summary>
        /// Swaps the whole token for the caller's, so queries use that token's connection string
        /// instead of MainDBConn.
        /// </summary>
        public PurchaseDetailBussiness(Model.Response.TokenResponse token)
        {
            this.tokenResponse = token;
        }

        #region 采购明细表

        /// <summary>
        /// Sends a single batch that returns three result sets: the requested page of rows, the
        /// count of all rows that match, and the sums over all those rows. The page and the sums
        /// therefore always come from the same filter.
        /// </summary>
        public Model.Response.DataResponse<PurchaseDetailSum, PurchaseDetailResponse> GetPurchaseDetailList(QueryPurchaseDetailRequest request)
        {
            // The stored connection string goes through ToDBConneactionDESDecrype before BaseBLL
            // uses it.
            BaseBLL<PurchaseDetailResponse> bll = new BaseBLL<PurchaseDetailResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            var result = new Model.Response.DataResponse<PurchaseDetailSum, PurchaseDetailResponse>();
            // The batch opens by building the temp tables. #InStoreData holds one row per inbound
            // store detail with status '1'. Each row is linked to a PO either by SourceNO or, when
            // that is null, through BizOrderCheckDetail, and keeps only orders entered in the date
            // range. #Date keeps the first and last receipt date per PO. #DelayQty sums, per PO
            // and product, the quantity received after the order's ExpectDate. Each table is
            // dropped first if it exists, so a leftover copy on the same session does not break
            // the select into.
            string sql = @"    if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#InStoreData')) 
                                drop table  #InStoreData 
                                select i.InputDate,o.ExpectDate ,isnull(i.SourceNO,cd.PONumber) PONumber,d.ProductCode, d.Qty+d.QtyBad as Qty into #InStoreData  
                                from BizStoreIO i inner join BizStoreIODetail d on i.RecordID =d.IORecordID 
                                left join BizOrderCheckDetail cd on cd.IONumber =i.IONumber and cd.ProductCode =d.ProductCode
                                left join BizOrder o on o.PONumber =isnull(i.SourceNO,cd.PONumber) 
                                where i.IOType='0' and i.DOType='1' and InStoreStatus='1' 
                                and o.InputDate >= @InputDateFrom and o.InputDate < @InputDateTo
                                if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#Date')) 
                                drop table  #Date 
                                select PONumber, max(i.InputDate) maxInstoreDate ,min(i.InputDate) minInStoreDate into #Date  from #InStoreData i 
                                group by PONumber
                                if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#DelayQty')) 
                                drop table  #DelayQty 
                                select PONumber,ProductCode, sum(Qty) Qty into #DelayQty  from #InStoreData i 
                                where InputDate > ExpectDate
                                group by PONumber,ProductCode ";
            // @InputDateFrom and @InputDateTo are used by both the temp-table step and the main
            // filter. The range is half-open: InputDate >= from and < to.
            List<SugarParameter> parameters = new List<SugarParameter>();
            parameters.Add(new SugarParameter($"@InputDateFrom", request.InputDateFrom));
            parameters.Add(new SugarParameter($"@InputDateTo", request.InputDateTo));

            #region  查询部分
            // Computes each line's quantities. InstoreQty is Release minus Return, and
            // NotInstoreQty is Order minus that. For example, Order 100, Release 80 and Return 5
            // give InstoreQty 75, NotInstoreQty 25 and InstoreRate "75.00%". DelayQty is
            // OrderAmount minus the late quantity in #DelayQty, so 100 ordered with 30 late gives
            // 70. It is null when the line had no late receipts. The filter d.OrderAmount>0 keeps
            // the rate's division off zero.
            var filterSql = @"    select a.StoreCode as StoreID ,a.PONumber,a.FactoryNumber,a.InputDate,a.ExpectDate,s.minInStoreDate as MinInStoreDate,s.maxInstoreDate as MaxInStoreDate,a.VendorID,
                                v.Name as VendorName,p.VendorSKU,a.SourceWay,a.InputUserID,d.ProductCode,p.CName as ProductCName,p.EName as ProductEName,bp.ProductCode as ParentProductCode, p.Style1,
                                d.OrderAmount as Qty,isnull(d.ReleaseAmount,0)-isnull(d.ReturnAmount,0) as InstoreQty,d.OrderAmount-isnull(d.ReleaseAmount,0)+isnull(d.ReturnAmount,0) as NotInstoreQty,
                                convert(varchar(50),cast((isnull(d.ReleaseAmount,0.00)-isnull(d.ReturnAmount,0.00))*1.00/d.OrderAmount*100.00 as decimal(18,2)))+'%' as InstoreRate,
                                d.OrderAmount-l.Qty as DelayQty,d.Price,d.Price*d.OrderAmount as Amt,c.EName as Currency,p.BuyPrice as CostRMB,p.BuyPrice*d.OrderAmount as CostAmtRMB ,a.Remark,d.Remark as DetailRemark  
                                from BizOrder a  inner join BizOrderDetail d on a.RecordID=d.PRecordID  
                                left join BizProductItem p on d.ProductCode=p.ProductCode  
                                left join CodeCurrency c on c.Code =d.CurrencyCode   
                                left join #Date s on s.PONumber =a.PONumber 
                                left join #DelayQty l on l.PONumber =a.PONumber and l.ProductCode =d.ProductCode 
                                left join BizVendor as v  on v.VendorID = a.VendorID   
                                left join BizProductItem as bp on p.ParentRecordID=bp.RecordID   
                                where a.IsValid='1' and d.OrderAmount>0 and a.InputDate >= @InputDateFrom and a.InputDate < @InputDateTo ";
            // PO number and user ID are exact matches, while the product and name fields further
            // down are substring matches.
            if (request.PONumber.IsNotNull())
            {
                parameters.Add(new SugarParameter($"@PONumber", request.PONumber));
                filterSql += @" and a.PONumber = @PONumber ";
            }
            if (request.ProductCode.IsNotNull())
            {
                // Wraps the value in % on both sides, so "AB" matches any product code that
                // contains AB. Any % or _ typed by the user still acts as a LIKE wildcard.
                parameters.Add(new SugarParameter($"@ProductCode", "%" + request.ProductCode + "%"));
                filterSql += " and d.ProductCode like @ProductCode ";
            }
            if (request.ParentProductCode.IsNotNull())
            {
                parameters.Add(new SugarParameter($"@ParentProductCode", "%" + request.ParentProductCode + "%"));
                filterSql += " and bp.ProductCode like @ParentProductCode ";
            }
            if (request.InputUserID.IsNotNull())
            {
                parameters.Add(new SugarParameter($"@InputUserID", request.InputUserID));
                filterSql += @" and a.InputUserID = @InputUserID ";
            }
            if (request.ProductCName.IsNotNull())
            {
                parameters.Add(new SugarParameter($"@ProductCName", "%" + request.ProductCName + "%"));
                filterSql += " and p.CName like @ProductCName ";
            }
            if (request.ProductEName.IsNotNull())
            {
                parameters.Add(new SugarParameter($"@ProductEName", "%" + request.ProductEName + "%"));
                filterSql += " and p.EName like @ProductEName ";
            }
            if (request.VendorID.IsNotNull())
            {
                parameters.Add(new SugarParameter($"@VendorID", request.VendorID));
                filterSql += @" and a.VendorID = @VendorID ";
            }

            // Handles the order states. "0" means nothing received, "1" partly received net of
            // returns, "2" fully received net of returns, and "3" is the union of 0 and 1. At most
            // one branch can match the trimmed value, and any other value adds no condition.
            if (request.OrderState.IsNotNull())
            {
                if (request.OrderState.Trim() == "0")//未入库0）
                {
                    filterSql += " and isnull(d.ReleaseAmount,0)=0 ";
                }
                if (request.OrderState.Trim() == "1")//部分入库1）
                {
                    filterSql += " and isnull(d.ReleaseAmount,0)>0 and isnull(d.ReleaseAmount,0)-isnull(d.ReturnAmount,0)<d.OrderAmount ";
                }
                if (request.OrderState.Trim() == "2")//已入库2）
                {
                    filterSql += " and isnull(d.ReleaseAmount,0)-isnull(d.ReturnAmount,0)>=d.OrderAmount ";
                }
                if (request.OrderState.Trim() == "3")//部分入库 & 未入库
                {
                    filterSql += " and (isnull(d.ReleaseAmount,0)=0 or (isnull(d.ReleaseAmount,0)>0 and isnull(d.ReleaseAmount,0)-isnull(d.ReturnAmount,0)<d.OrderAmount)) ";
                }
            }
            // Recomputes the same rounded percentage that InstoreRate shows, because the alias
            // cannot be used in WHERE. It keeps lines under 90.00.
            if (request.IsInStorageRateLessPercent90)
            {
                filterSql += " and cast((isnull(d.ReleaseAmount,0.00)-isnull(d.ReturnAmount,0.00))*1.00/d.OrderAmount*100.00 as decimal(18,2)) < 90 ";
            }
            #endregion

            // Numbers rows by order InputDate ascending. Paging depends on this numbering, so rows
            // that share a date have no fixed order between them.
            var pageResultSql = @" select row_number() over (order by k.InputDate asc) as RowNumber,k.* from(" + filterSql + ")k ";

            // Takes RowNumber in (PageNum-1)*PageSize, PageNum*PageSize]. For example, PageNum 3
            // and PageSize 20 give rows 41 to 60. PageNum and PageSize are put into the SQL text
            // as numbers.
            sql += @" select * from ( " + pageResultSql + @")m where  m.RowNumber > " + (request.PageNum - 1) * request.PageSize + " and m.RowNumber <= " + request.PageSize * (request.PageNum);


            // The count query and the sums query after it re-run the whole filter without paging.
            // The sums split amounts by currency, and rows whose currency is neither RMB nor USD
            // count in quantity sums but in neither amount sum.
            sql += @" select count(1) from( " + filterSql + " )t  ";

            //合计
            sql += @"  select sum(Qty) as SumQty,
                        sum(case when k.Currency='RMB' then  Amt else 0 end) as SumAmtRMB,
                        sum(case when k.Currency='USD' then  Amt else 0 end) as SumAmtUSD,
                        sum(InstoreQty) as SumInstoreQty,
                        sum(NotInstoreQty) as SumNotInstoreQty,
                        sum(DelayQty) as SumDelayQty from(" + filterSql + ")k ";

            // The temp tables are dropped at the end of the batch, after every query that reads
            // them has run.
            sql += @"  drop table  #InStoreData 
                        drop table  #Date
                        drop table  #DelayQty ";

            try
            {
                // The batch must run as one call, because the temp tables live only in that
                // session. The tables are read by position in the order they were appended: 0 is
                // the page, 1 is the count and 2 is the sums.
                var res = bll.GetDataSetAll(sql, parameters);
                // The count column has no alias, so it is read by the generated name column1.
                result.Total = (int)res.Tables[1].Rows[0]["column1"];
                result.List = res.Tables[0].ToDataList<PurchaseDetailResponse>();
                // An aggregate with no GROUP BY returns exactly one row, so First() finds a row
                // even when no lines match. In that case the sums are null.
                result.TotalData = res.Tables[2].ToDataList<PurchaseDetailSum>().First();

                return result;
            }
            catch (Exception ex)
            {
                // Any failure from running or mapping the batch goes to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// Returns every matching line with no paging, count or sums, as a DataTable whose column
        /// names come straight from the SQL aliases.
        /// </summary>
        public DataTable ExportPurchaseDetail(QueryPurchaseDetailRequest request)
        {
            BaseBLL<PurchaseDetailResponse> bll = new BaseBLL<PurchaseDetailResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            // This is the same temp-table prelude as the paged list, so any change to the delay or
            // receipt-date logic must be made in both places.
            string sql = @"    if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#InStoreData')) 
                                drop table  #InStoreData 
                                select i.InputDate,o.ExpectDate ,isnull(i.SourceNO,cd.PONumber) PONumber,d.ProductCode, d.Qty+d.QtyBad as Qty into #InStoreData  
                                from BizStoreIO i inner join BizStoreIODetail d on i.RecordID =d.IORecordID 
                                left join BizOrderCheckDetail cd on cd.IONumber =i.IONumber and cd.ProductCode =d.ProductCode
                                left join BizOrder o on o.PONumber =isnull(i.SourceNO,cd.PONumber) 
                                where i.IOType='0' and i.DOType='1' and InStoreStatus='1' 
                                and o.InputDate >= @InputDateFrom and o.InputDate < @InputDateTo
                                if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#Date')) 
                                drop table  #Date 
                                select PONumber, max(i.InputDate) maxInstoreDate ,min(i.InputDate) minInStoreDate into #Date  from #InStoreData i 
                                group by PONumber
                                if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#DelayQty')) 
                                drop table  #DelayQty 
                                select PONumber,ProductCode, sum(Qty) Qty into #DelayQty  from #InStoreData i 
                                where InputDate > ExpectDate
                                group by PONumber,ProductCode ";
            List<SugarParameter> parameters = new List<SugarParameter>();
            parameters.Add(new SugarParameter($"@InputDateFrom", request.InputDateFrom));
            parameters.Add(new SugarParameter($"@InputDateTo", request.InputDateTo));

            #region  查询部分
            // Columns carry Chinese display aliases and add a flag column set when UrgencyOrder is
            // '1'. The quantity columns keep their English aliases, and there are no cost columns.
            var filterSql = @"    select case when a.UrgencyOrder='1' then '是' else '' end as 星标,  a.StoreCode as 仓库 ,a.PONumber as 采购订单号,a.FactoryNumber as 工厂单号,a.InputDate as 订单日期,a.ExpectDate as 预计到达日期,s.minInStoreDate as 最早入库时间,s.maxInstoreDate as 最后入库时间,
                                v.Name as 供应商,p.VendorSKU as 供应商料号,a.SourceWay as 来源方式,a.InputUserID as 采购员,d.ProductCode as 产品编号,p.CName as 产品名称,p.EName as 中文名称,bp.ProductCode as 父产品编号, p.Style1 as 款式一,
                                d.OrderAmount as Qty,isnull(d.ReleaseAmount,0)-isnull(d.ReturnAmount,0) as InstoreQty,d.OrderAmount-isnull(d.ReleaseAmount,0)+isnull(d.ReturnAmount,0) as NotInstoreQty,
                                convert(varchar(50),cast((isnull(d.ReleaseAmount,0.00)-isnull(d.ReturnAmount,0.00))*1.00/d.OrderAmount*100.00 as decimal(18,2)))+'%' as 入库率,
                                d.OrderAmount-l.Qty as 超期交货数量,d.Price as 单价,d.Price*d.OrderAmount as 金额,c.EName as 币种,a.Remark as 备注,d.Remark as 产品备注  
                                from BizOrder a  inner join BizOrderDetail d on a.RecordID=d.PRecordID  
                                left join BizProductItem p on d.ProductCode=p.ProductCode  
                                left join CodeCurrency c on c.Code =d.CurrencyCode   
                                left join #Date s on s.PONumber =a.PONumber 
                                left join #DelayQty l on l.PONumber =a.PONumber and l.ProductCode =d.ProductCode 
                                left join BizVendor as v  on v.VendorID = a.VendorID   
                                left join BizProductItem as bp on p.ParentRecordID=bp.RecordID   
                                where a.IsValid='1' and d.OrderAmount>0 and a.InputDate >= @InputDateFrom and a.InputDate < @InputDateTo ";
            // These filters repeat the paged list's filters clause for clause.
            if (request.PONumber.IsNotNull())
            {
                parameters.Add(new SugarParameter($"@PONumber", request.PONumber));
                filterSql += @" and a.PONumber = @PONumber ";
            }
            if (request.ProductCode.IsNotNull())
            {
                parameters.Add(new SugarParameter($"@ProductCode", "%" + request.ProductCode + "%"));
                filterSql += " and d.ProductCode like @ProductCode ";
            }
            if (request.ParentProductCode.IsNotNull())
            {
                parameters.Add(new SugarParameter($"@ParentProductCode", "%" + request.ParentProductCode + "%"));
                filterSql += " and bp.ProductCode like @ParentProductCode ";
            }
            if (request.InputUserID.IsNotNull())
            {
                parameters.Add(new SugarParameter($"@InputUserID", request.InputUserID));
                filterSql += @" and a.InputUserID = @InputUserID ";
            }
            if (request.ProductCName.IsNotNull())
            {
                parameters.Add(new SugarParameter($"@ProductCName", "%" + request.ProductCName + "%"));
                filterSql += " and p.CName like @ProductCName ";
            }
            if (request.ProductEName.IsNotNull())
            {
                parameters.Add(new SugarParameter($"@ProductEName", "%" + request.ProductEName + "%"));
                filterSql += " and p.EName like @ProductEName ";
            }
            if (request.VendorID.IsNotNull())
            {
                parameters.Add(new SugarParameter($"@VendorID", request.VendorID));
                filterSql += @" and a.VendorID = @VendorID ";
            }

            if (request.OrderState.IsNotNull())
            {
                if (request.OrderState.Trim() == "0")//未入库0）
                {
                    filterSql += " and isnull(d.ReleaseAmount,0)=0 ";
                }
                if (request.OrderState.Trim() == "1")//部分入库1）
                {
                    filterSql += " and isnull(d.ReleaseAmount,0)>0 and isnull(d.ReleaseAmount,0)-isnull(d.ReturnAmount,0)<d.OrderAmount ";
                }
                if (request.OrderState.Trim() == "2")//已入库2）
                {
                    filterSql += " and isnull(d.ReleaseAmount,0)-isnull(d.ReturnAmount,0)>=d.OrderAmount ";
                }
                if (request.OrderState.Trim() == "3")//部分入库 & 未入库
                {
                    filterSql += " and (isnull(d.ReleaseAmount,0)=0 or (isnull(d.ReleaseAmount,0)>0 and isnull(d.ReleaseAmount,0)-isnull(d.ReturnAmount,0)<d.OrderAmount)) ";
                }
            }
            if (request.IsInStorageRateLessPercent90)
            {
                filterSql += " and cast((isnull(d.ReleaseAmount,0.00)-isnull(d.ReturnAmount,0.00))*1.00/d.OrderAmount*100.00 as decimal(18,2)) < 90 ";
            }
            #endregion

            // The filtered select runs directly, so the rows have no RowNumber and no set order.
            sql += filterSql;

            sql += @"  drop table  #InStoreData 
                        drop table  #Date
                        drop table  #DelayQty ";

            try
            {
                // The drops produce no result set, so QueryDataTable gets the single select's
                // rows.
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
