/*
 * Builds and runs T-SQL batches that report, for a date range, each valid vendor's ordered,
 * stocked-in, not-yet-stocked, defective, late-delivered and returned quantities, with each rate
 * given as a percentage string. Every method follows the same pattern: it fills a chain of session
 * temp tables (#InStoreData, #DelayQty, #ReturnQty, #Table1), selects from them, and drops them at
 * the end of the same batch. The two list methods add paging, a row count and column totals as
 * three result sets read by position. The two export methods return one unpaged table with Chinese
 * column headers. The detail pair narrows everything to one vendor and groups by product instead
 * of by vendor.
 */
using LumenWorks.Framework.IO.Csv;
using QUASATOR.Model;
using QUASATOR.Model.Reports.Request;
using QUASATOR.Model.Reports.Response;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace QUASATOR.Business.Reports.PurchaseReport
{
    /// <summary>
    /// Report queries for purchase statistics by vendor and by product; the connection string comes
    /// from tokenResponse, which each constructor fills in.
    /// </summary>
    public class PurchaseVendorBussiness : BaseBussiness
    {
        /// <summary>
        /// Uses the main database connection string from BaseBussiness, so reports run against the
        /// main database rather than a token-specific one.
        /// </summary>
        public PurchaseVendorBussiness()
        {
            tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }

        /// <summary>
        /// Takes the caller's token, whose DBconnstr is decrypted in each method before the query
        /// runs.
        /// </summary>
        public PurchaseVendorBussiness(TokenResponse token)
        {
            this.tokenResponse = token;
        }

        /// <summary>
        /// Returns one page of per-vendor rows, the total vendor count and a single row of column
        /// sums for the InputDateFrom to InputDateTo range. All three come from one batch, so they
        /// see the same temp-table data.
        /// </summary>
        public DataResponse<PurchaseVendorSum, PurchaseVendorResponse> GetPurchaseVendorList(QueryPurchaseVendorRequest request)
        {
            // The stored connection string is encrypted and is decrypted here before the data
            // layer opens a connection.
            BaseBLL<PurchaseVendorResponse> basebll = new BaseBLL<PurchaseVendorResponse>(Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            DataResponse<PurchaseVendorSum, PurchaseVendorResponse> result = new DataResponse<PurchaseVendorSum, PurchaseVendorResponse>();

            List<SqlSugar.SugarParameter> para = new List<SqlSugar.SugarParameter>();

            // Only the two dates are passed as parameters; the paging numbers are concatenated
            // into the SQL text further down.
            para.Add(new SqlSugar.SugarParameter("@InputDateFrom", request.InputDateFrom));
            para.Add(new SqlSugar.SugarParameter("@InputDateTo", request.InputDateTo));
            // Step order matters, because each temp table reads the one before it. #InStoreData
            // pairs stock-in lines with their order and ExpectDate. The PO number comes from
            // SourceNO, or from the order check detail when SourceNO is null, and rows with no PO
            // number either way are dropped. Only the start date bounds this set. #DelayQty sums
            // quantities stocked after ExpectDate per PO and product. #ReturnQty sums Qty+QtyBad
            // per vendor for IOType 1, DoType 25 lines that have a SourceID. #Table1 then
            // aggregates order lines per vendor. The date filter on k.InputDate in WHERE also
            // removes vendors that have no order line in range.
            string sql = @" if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#InStoreData')) 
                                drop table #InStoreData
                                select i.InputDate,o.ExpectDate ,isnull(i.SourceNO,cd.PONumber) PONumber,d.ProductCode, d.Qty 
                                into #InStoreData  from BizStoreIO i  
                                inner join BizStoreIODetail d on i.RecordID =d.IORecordID   
                                left join BizOrderCheckDetail cd on cd.IONumber =i.IONumber and cd.ProductCode =d.ProductCode  
                                inner join BizOrder o on o.PONumber =isnull(i.SourceNO,cd.PONumber)   
                                where isnull(isnull(i.SourceNO,cd.PONumber),'')<>''   
                                and i.InputDate>=@InputDateFrom   
            
                                if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#DelayQty'))  
                                drop table  #DelayQty 
                                select PONumber,ProductCode, sum(Qty) Qty into #DelayQty  from #InStoreData i  
                                where InputDate > ExpectDate  
                                group by PONumber,ProductCode               
            
                                if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#ReturnQty'))  
                                drop table  #ReturnQty 
                                select m.VendorID, sum(Qty+QtyBad) Qty into #ReturnQty  from BizStoreIODetail as k left join BizStoreIO as m on k.IORecordID=m.RecordID  
                                where m.IOType=1 and DoType=25 and k.SourceID is not null and k.SourceID <>''   
                                and m.InputDate>=@InputDateFrom  and m.InputDate<=@InputDateTo 
                                group by m.VendorID    
            
                                if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#Table1'))   
                                drop table  #Table1 
                                select * into #Table1  from  (  
                                select x.VendorID,Max(x.name) as VendorName,sum(k.OrderAmount) as Qty,SUM(Isnull(k.ReleaseAmount,0)-ISNULL(k.ReturnAmount,0)) as InstoreQty,sum(k.OrderAmount-Isnull(k.ReleaseAmount,0)+ISNULL(k.ReturnAmount,0)) as NotInstoreQty,Convert(varchar(50),cast((SUM(Isnull(k.ReleaseAmount,0)-ISNULL(k.ReturnAmount,0)))*1.00/sum(k.OrderAmount)*100.00 as decimal(18,2)))+'%' as InstoreRate,sum(isnull(k.ReleaseBadAmount,0)) as BadQty,
                                Convert(varchar(50),cast((sum(isnull(k.ReleaseBadAmount,0)))*1.00/sum(k.OrderAmount)*100.00 as decimal(18,2)))+'%' as BadRate,sum(isnull(l.Qty,0)) as DelayQty ,
                                Convert(varchar(50),cast((Isnull(sum(isnull(l.Qty,0)),0.00))*1.00/sum(k.OrderAmount)*100.00 as decimal(18,2)))+'%' as DelayRate,
                                @InputDateFrom as InputDateFrom,@InputDateTo as InputDateTo
                                from BizVendor  as x    
                                left join (select a.PONumber,b.ProductCode,b.ReleaseAmount,b.ReturnAmount,b.OrderAmount,b.ReleaseBadAmount,a.VendorID, a.InputDate from BizOrder a inner join BizOrderDetail b on a.RecordID=b.PRecordID where isnull(b.OrderAmount,0)!=0)k on k.VendorID=x.VendorID    
                                left join #DelayQty l on l.PONumber =k.PONumber and l.ProductCode =k.ProductCode     
                                where 1=1 and x.IsValid='1'    
                                and k.InputDate>=@InputDateFrom  and k.InputDate<=@InputDateTo     
                                group by x.VendorID ) as table2  ";
            // Adds the return quantity and return rate to each #Table1 row, with 0 when a vendor
            // has no returns. For example, 3 returned out of 150 ordered gives
            // cast(3*1.00/150*100.00) = "2.00%". This text is embedded three times below, so each
            // embedding reads the temp tables again.
            string querysql = @"   select convert(varchar(50),cast(isnull(b.Qty,0)*1.00/a.Qty*100.00 as decimal(18,2)))+'%' as ReturnRate,    
                               a.*,isnull(b.Qty,0) as ReturnQty from #Table1 as a left join #ReturnQty as b  on a.VendorID=b.VendorID   ";
            // VendorID is unique per row here because #Table1 is grouped by it, which keeps the
            // row numbers stable between pages.
            string selectsql = @" select row_number() over (order by k.VendorID asc) as RowNumber,k.* from(" + querysql + ")k ";//注意：必须根据唯一字段排序
            // Keeps rows where (PageNum-1)*PageSize < RowNumber <= PageNum*PageSize. With PageNum
            // 3 and PageSize 20, that is rows 41 through 60. This is the first result set.
            sql += @" select * from ( " + selectsql + ")m where  m.RowNumber > " + ((request.PageNum - 1) * request.PageSize) + " and m.RowNumber <= " + request.PageSize * request.PageNum;
            // The second result set is the unpaged row count. It is used as the list total.
            sql += @" select count(1) from( " + querysql + " )t  ";
            // The third result set sums each quantity column over all rows, not just the current
            // page. SUM with no GROUP BY always yields exactly one row, so First() below has a row
            // to take.
            sql += @"  select sum(Qty) as SumQty,
                        sum(InstoreQty) as SumInstoreQty,
                        sum(NotInstoreQty) as SumNotInstoreQty,
                        sum(BadQty) as SumBadQty,
                        sum(DelayQty) as SumDelayQty,
                        sum(ReturnQty) as SumReturnQty
                        from(" + querysql + ")k ";
            // The drops must come after every select, since all three result sets read the temp
            // tables. The if-exists drops at the top handle tables left over in the session when
            // an earlier batch stopped before reaching this point.
            sql += @"  drop table #InStoreData 
                        drop table  #DelayQty 
                        drop table  #ReturnQty 
                        drop table  #Table1 ";
            try
            {
                // Tables arrive in the order the selects appear in the batch: page rows, then
                // count, then sums.
                DataSet ds = basebll.GetDataSetAll(sql, para);               
                // The count column has no alias in the SQL, so it is read here by the name
                // column1.
                result.Total = (int)ds.Tables[1].Rows[0]["column1"];
                result.List = Common.ExtendMethod.ToDataList<PurchaseVendorResponse>(ds.Tables[0]);
                // Sums are null when no vendor matched, because SUM over zero rows returns null
                // rather than 0.
                result.TotalData = Common.ExtendMethod.ToDataList<PurchaseVendorSum>(ds.Tables[2]).First();

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the same per-vendor figures as GetPurchaseVendorList, but as one unpaged
        /// DataTable whose Chinese aliases become the export column headers. The date columns, the
        /// count and the totals are not included.
        /// </summary>
        public DataTable ExportPurchaseVendor(QueryPurchaseVendorRequest request)
        {
            BaseBLL<PurchaseVendorResponse> basebll = new BaseBLL<PurchaseVendorResponse>(Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            List<SqlSugar.SugarParameter> para = new List<SqlSugar.SugarParameter>();

            para.Add(new SqlSugar.SugarParameter("@InputDateFrom", request.InputDateFrom));
            para.Add(new SqlSugar.SugarParameter("@InputDateTo", request.InputDateTo));
            // Same temp-table chain as the list query. Only the #Table1 column aliases differ, and
            // querysql below refers to them by those names.
            string sql = @" if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#InStoreData')) 
                                drop table #InStoreData
                                select i.InputDate,o.ExpectDate ,isnull(i.SourceNO,cd.PONumber) PONumber,d.ProductCode, d.Qty 
                                into #InStoreData  from BizStoreIO i  
                                inner join BizStoreIODetail d on i.RecordID =d.IORecordID   
                                left join BizOrderCheckDetail cd on cd.IONumber =i.IONumber and cd.ProductCode =d.ProductCode  
                                inner join BizOrder o on o.PONumber =isnull(i.SourceNO,cd.PONumber)   
                                where isnull(isnull(i.SourceNO,cd.PONumber),'')<>''   
                                and i.InputDate>=@InputDateFrom   
            
                                if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#DelayQty'))  
                                drop table  #DelayQty 
                                select PONumber,ProductCode, sum(Qty) Qty into #DelayQty  from #InStoreData i  
                                where InputDate > ExpectDate  
                                group by PONumber,ProductCode               
            
                                if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#ReturnQty'))  
                                drop table  #ReturnQty 
                                select m.VendorID, sum(Qty+QtyBad) Qty into #ReturnQty  from BizStoreIODetail as k left join BizStoreIO as m on k.IORecordID=m.RecordID  
                                where m.IOType=1 and DoType=25 and k.SourceID is not null and k.SourceID <>''   
                                and m.InputDate>=@InputDateFrom  and m.InputDate<=@InputDateTo 
                                group by m.VendorID    
            
                                if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#Table1'))   
                                drop table  #Table1 
                                select * into #Table1  from  (  
                                select x.VendorID as 供应商编号,Max(x.name) 供应商名称,sum(k.OrderAmount) as 下单数量,SUM(Isnull(k.ReleaseAmount,0)-ISNULL(k.ReturnAmount,0)) as 已入库数,sum(k.OrderAmount-Isnull(k.ReleaseAmount,0)+ISNULL(k.ReturnAmount,0)) as 未入库数,Convert(varchar(50),cast((SUM(Isnull(k.ReleaseAmount,0)-ISNULL(k.ReturnAmount,0)))*1.00/sum(k.OrderAmount)*100.00 as decimal(18,2)))+'%' as '入库率%',sum(isnull(k.ReleaseBadAmount,0)) as 次品数量,Convert(varchar(50),cast((sum(isnull(k.ReleaseBadAmount,0)))*1.00/sum(k.OrderAmount)*100.00 as decimal(18,2)))+'%' as '次品率%',sum(isnull(l.Qty,0)) as 延期交货数量 ,Convert(varchar(50),cast((Isnull(sum(isnull(l.Qty,0)),0.00))*1.00/sum(k.OrderAmount)*100.00 as decimal(18,2)))+'%' as '延期率%'   
                                from BizVendor  as x    
                                left join (select a.PONumber,b.ProductCode,b.ReleaseAmount,b.ReturnAmount,b.OrderAmount,b.ReleaseBadAmount,a.VendorID, a.InputDate from BizOrder a inner join BizOrderDetail b on a.RecordID=b.PRecordID where isnull(b.OrderAmount,0)!=0)k on k.VendorID=x.VendorID    
                                left join #DelayQty l on l.PONumber =k.PONumber and l.ProductCode =k.ProductCode     
                                where 1=1 and x.IsValid='1'    
                                and k.InputDate>=@InputDateFrom  and k.InputDate<=@InputDateTo     
                                group by x.VendorID ) as table2      ";
            // Return quantity and rate are appended after the #Table1 columns, and the join uses
            // the Chinese alias of VendorID. For example, 5 returned out of 200 ordered gives
            // "2.50%".
            string querysql = @" select a.*,isnull(b.Qty,0) as 退货数量,
                             convert(varchar(50),cast(isnull(b.Qty,0)*1.00/a.下单数量*100.00 as decimal(18,2)))+'%' as 退货率
                             from #Table1 as a left join #ReturnQty as b  on a.供应商编号=b.VendorID ";

            // With no paging wrapper, this select is the batch's only result set, so it is the
            // table QueryDataTable returns.
            sql = sql + querysql;

            sql += @"  drop table #InStoreData 
                        drop table  #DelayQty 
                        drop table  #ReturnQty 
                        drop table  #Table1 ";
            try
            {
                // The batch holds both the temp-table setup and the final select, so a failure
                // partway through leaves the setup's temp tables in the session.
                return basebll.QueryDataTable(sql, para);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Per-product breakdown for a single vendor, request.VendorID, with the same paging, count
        /// and sum result sets as GetPurchaseVendorList. The sums are mapped to the same
        /// PurchaseVendorSum type.
        /// </summary>
        public DataResponse<PurchaseVendorSum, PurchaseVendorDetailResponse> GetPurchaseVendorDetailList(QueryPurchaseVendorDetailRequest request)
        {
            BaseBLL<PurchaseVendorDetailResponse> basebll = new BaseBLL<PurchaseVendorDetailResponse>(Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            DataResponse<PurchaseVendorSum, PurchaseVendorDetailResponse> result = new DataResponse<PurchaseVendorSum, PurchaseVendorDetailResponse>();

            List<SqlSugar.SugarParameter> para = new List<SqlSugar.SugarParameter>();

            para.Add(new SqlSugar.SugarParameter("@InputDateFrom", request.InputDateFrom));
            para.Add(new SqlSugar.SugarParameter("@InputDateTo", request.InputDateTo));
            para.Add(new SqlSugar.SugarParameter("@VendorID", request.VendorID));
            // @VendorID narrows #InStoreData through the order's VendorID, #ReturnQty through the
            // stock record's VendorID, and #Table1 through BizVendor. #ReturnQty and #Table1 are
            // grouped by ProductCode rather than by vendor.
            string sql = @" if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#InStoreData')) 
                                drop table #InStoreData
                                select i.InputDate,o.ExpectDate ,isnull(i.SourceNO,cd.PONumber) PONumber,d.ProductCode, d.Qty 
                                into #InStoreData  from BizStoreIO i  
                                inner join BizStoreIODetail d on i.RecordID =d.IORecordID   
                                left join BizOrderCheckDetail cd on cd.IONumber =i.IONumber and cd.ProductCode =d.ProductCode  
                                inner join BizOrder o on o.PONumber =isnull(i.SourceNO,cd.PONumber)   
                                where isnull(isnull(i.SourceNO,cd.PONumber),'')<>''   
                                and i.InputDate>=@InputDateFrom and o.VendorID=@VendorID  
            
                                if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#DelayQty'))  
                                drop table  #DelayQty 
                                select PONumber,ProductCode, sum(Qty) Qty into #DelayQty  from #InStoreData i  
                                where InputDate > ExpectDate  
                                group by PONumber,ProductCode               
            
                                if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#ReturnQty'))  
                                drop table  #ReturnQty 
                                select k.ProductCode, sum(Qty+QtyBad) Qty into #ReturnQty  from BizStoreIODetail as k left join BizStoreIO as m on k.IORecordID=m.RecordID  
                                where m.IOType=1 and DoType=25 and k.SourceID is not null and k.SourceID <>''   
                                and m.InputDate>=@InputDateFrom  and m.InputDate<=@InputDateTo and  m.VendorID=@VendorID
                                group by k.ProductCode    
            
                                if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#Table1'))   
                                drop table  #Table1 
                                select * into #Table1  from  (  
                                select k.ProductCode,sum(k.OrderAmount) as Qty,SUM(Isnull(k.ReleaseAmount,0)-ISNULL(k.ReturnAmount,0)) as InstoreQty,sum(k.OrderAmount-Isnull(k.ReleaseAmount,0)+ISNULL(k.ReturnAmount,0)) as NotInstoreQty,Convert(varchar(50),cast((SUM(Isnull(k.ReleaseAmount,0)-ISNULL(k.ReturnAmount,0)))*1.00/sum(k.OrderAmount)*100.00 as decimal(18,2)))+'%' as InstoreRate,sum(isnull(k.ReleaseBadAmount,0)) as BadQty,
                                Convert(varchar(50),cast((sum(isnull(k.ReleaseBadAmount,0)))*1.00/sum(k.OrderAmount)*100.00 as decimal(18,2)))+'%' as BadRate,sum(isnull(l.Qty,0)) as DelayQty ,
                                Convert(varchar(50),cast((Isnull(sum(isnull(l.Qty,0)),0.00))*1.00/sum(k.OrderAmount)*100.00 as decimal(18,2)))+'%' as DelayRate
                                from BizVendor  as x    
                                left join (select a.PONumber,b.ProductCode,b.ReleaseAmount,b.ReturnAmount,b.OrderAmount,b.ReleaseBadAmount,a.VendorID, a.InputDate from BizOrder a inner join BizOrderDetail b on a.RecordID=b.PRecordID where isnull(b.OrderAmount,0)!=0)k on k.VendorID=x.VendorID    
                                left join #DelayQty l on l.PONumber =k.PONumber and l.ProductCode =k.ProductCode     
                                where 1=1 and x.IsValid='1'    
                                and k.InputDate>=@InputDateFrom  and k.InputDate<=@InputDateTo and x.VendorID=@VendorID 
                                group by k.ProductCode ) as table2  ";
            // Returns are matched per product, so a product with ordered quantity but no returns
            // gets ReturnQty 0 and "0.00%".
            string querysql = @"   select convert(varchar(50),cast(isnull(b.Qty,0)*1.00/a.Qty*100.00 as decimal(18,2)))+'%' as ReturnRate,    
                               a.*,isnull(b.Qty,0) as ReturnQty from #Table1 as a left join #ReturnQty as b  on a.ProductCode=b.ProductCode   ";
            // ProductCode is unique per row because #Table1 is grouped by it.
            string selectsql = @" select row_number() over (order by k.ProductCode asc) as RowNumber,k.* from(" + querysql + ")k ";//注意：必须根据唯一字段排序
            // Same paging arithmetic as the vendor list. For example, PageNum 1 and PageSize 50
            // keeps rows 1 through 50.
            sql += @" select * from ( " + selectsql + ")m where  m.RowNumber > " + ((request.PageNum - 1) * request.PageSize) + " and m.RowNumber <= " + request.PageSize * request.PageNum;
            sql += @" select count(1) from( " + querysql + " )t  ";
            sql += @"  select sum(Qty) as SumQty,
                        sum(InstoreQty) as SumInstoreQty,
                        sum(NotInstoreQty) as SumNotInstoreQty,
                        sum(BadQty) as SumBadQty,
                        sum(DelayQty) as SumDelayQty,
                        sum(ReturnQty) as SumReturnQty
                        from(" + querysql + ")k ";
            sql += @"  drop table #InStoreData 
                        drop table  #DelayQty 
                        drop table  #ReturnQty 
                        drop table  #Table1 ";
            try
            {
                DataSet ds = basebll.GetDataSetAll(sql, para);
                // As in the vendor list, the unaliased count column is read under the name
                // column1.
                result.Total = (int)ds.Tables[1].Rows[0]["column1"];
                result.List = Common.ExtendMethod.ToDataList<PurchaseVendorDetailResponse>(ds.Tables[0]);
                result.TotalData = Common.ExtendMethod.ToDataList<PurchaseVendorSum>(ds.Tables[2]).First();

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unpaged export of the per-product figures for one vendor, with Chinese column headers
        /// and no totals row.
        /// </summary>
        public DataTable ExportPurchaseVendorDetail(QueryPurchaseVendorDetailRequest request)
        {
            BaseBLL<PurchaseVendorDetailResponse> basebll = new BaseBLL<PurchaseVendorDetailResponse>(Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            List<SqlSugar.SugarParameter> para = new List<SqlSugar.SugarParameter>();

            para.Add(new SqlSugar.SugarParameter("@InputDateFrom", request.InputDateFrom));
            para.Add(new SqlSugar.SugarParameter("@InputDateTo", request.InputDateTo));
            para.Add(new SqlSugar.SugarParameter("@VendorID", request.VendorID));
            // Same vendor-filtered temp-table chain as GetPurchaseVendorDetailList, except that
            // #Table1 exposes ProductCode under a Chinese alias.
            string sql = @" if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#InStoreData')) 
                                drop table #InStoreData
                                select i.InputDate,o.ExpectDate ,isnull(i.SourceNO,cd.PONumber) PONumber,d.ProductCode, d.Qty 
                                into #InStoreData  from BizStoreIO i  
                                inner join BizStoreIODetail d on i.RecordID =d.IORecordID   
                                left join BizOrderCheckDetail cd on cd.IONumber =i.IONumber and cd.ProductCode =d.ProductCode  
                                inner join BizOrder o on o.PONumber =isnull(i.SourceNO,cd.PONumber)   
                                where isnull(isnull(i.SourceNO,cd.PONumber),'')<>''   
                                and i.InputDate>=@InputDateFrom  and o.VendorID=@VendorID  
            
                                if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#DelayQty'))  
                                drop table  #DelayQty 
                                select PONumber,ProductCode, sum(Qty) Qty into #DelayQty  from #InStoreData i  
                                where InputDate > ExpectDate  
                                group by PONumber,ProductCode               
            
                                if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#ReturnQty'))  
                                drop table  #ReturnQty 
                                select k.ProductCode, sum(Qty+QtyBad) Qty into #ReturnQty  from BizStoreIODetail as k left join BizStoreIO as m on k.IORecordID=m.RecordID  
                                where m.IOType=1 and DoType=25 and k.SourceID is not null and k.SourceID <>''   
                                and m.InputDate>=@InputDateFrom  and m.InputDate<=@InputDateTo and  m.VendorID=@VendorID
                                group by k.ProductCode    
            
                                if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#Table1'))   
                                drop table  #Table1 
                                select * into #Table1  from  (  
                                select k.ProductCode as 产品编号,sum(k.OrderAmount) as 下单数量,SUM(Isnull(k.ReleaseAmount,0)-ISNULL(k.ReturnAmount,0)) as 已入库数,sum(k.OrderAmount-Isnull(k.ReleaseAmount,0)+ISNULL(k.ReturnAmount,0)) as 未入库数,Convert(varchar(50),cast((SUM(Isnull(k.ReleaseAmount,0)-ISNULL(k.ReturnAmount,0)))*1.00/sum(k.OrderAmount)*100.00 as decimal(18,2)))+'%' as '入库率%',sum(isnull(k.ReleaseBadAmount,0)) as 次品数量,Convert(varchar(50),cast((sum(isnull(k.ReleaseBadAmount,0)))*1.00/sum(k.OrderAmount)*100.00 as decimal(18,2)))+'%' as '次品率%',sum(isnull(l.Qty,0)) as 延期交货数量 ,Convert(varchar(50),cast((Isnull(sum(isnull(l.Qty,0)),0.00))*1.00/sum(k.OrderAmount)*100.00 as decimal(18,2)))+'%' as '延期率%'   
                                from BizVendor  as x    
                                left join (select a.PONumber,b.ProductCode,b.ReleaseAmount,b.ReturnAmount,b.OrderAmount,b.ReleaseBadAmount,a.VendorID, a.InputDate from BizOrder a inner join BizOrderDetail b on a.RecordID=b.PRecordID where isnull(b.OrderAmount,0)!=0)k on k.VendorID=x.VendorID    
                                left join #DelayQty l on l.PONumber =k.PONumber and l.ProductCode =k.ProductCode     
                                where 1=1 and x.IsValid='1'    
                                and k.InputDate>=@InputDateFrom  and k.InputDate<=@InputDateTo and x.VendorID=@VendorID 
                                group by k.ProductCode ) as table2      ";
            // Joins returns on the Chinese product alias. The return rate divides by the Chinese
            // ordered-quantity alias, so both names must match the #Table1 aliases above.
            string querysql = @" select a.*,isnull(b.Qty,0) as 退货数量,
                             convert(varchar(50),cast(isnull(b.Qty,0)*1.00/a.下单数量*100.00 as decimal(18,2)))+'%' as 退货率
                             from #Table1 as a left join #ReturnQty as b  on a.产品编号=b.ProductCode ";

            sql = sql + querysql;

            sql += @"  drop table #InStoreData 
                        drop table  #DelayQty 
                        drop table  #ReturnQty 
                        drop table  #Table1 ";
            try
            {
                // Returns the single result set of per-product rows, including return quantity and
                // rate.
                return basebll.QueryDataTable(sql, para);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
