/*
 * Lists, exports, posts and reverses purchase stock-in receipts. These are BizStoreIO rows with
 * IOType 0 and DoType 1, together with their BizStoreIODetail lines. The list and filtered-export
 * queries build a T-SQL batch that collects filter text in @SqlCondition and runs it with exec, so
 * user values pass two quoting levels through EscapeDynamicSql; the other reads embed values
 * through EscapeSql or bind them as parameters. SaveInStore checks the receipt, may recompute
 * weighted product cost using the small lookup methods, then queues cost, receipt, line and
 * order-quantity statements plus a store-log entry into one list for
 * UserDbHelperSQL.ExecuteSqlTran. CanelInStoreInfo undoes a posting through the same kind of list,
 * either deleting the receipt or resetting it to unposted.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.Response;
using QUASATOR.Model.StoreManage;
using QUASATOR.Model.StoreManage.Request;
using SqlSugar;
using QUASATOR.Common;
using System;
using System.Data.SqlClient;

namespace QUASATOR.Business.StoreManage
{
    /// <summary>
    /// Every method builds its own BaseBLL from tokenResponse.DBconnstr passed through
    /// DefaultFunction.ToDBConneactionDESDecrype, so the token chosen by a constructor is the only
    /// state shared between calls.
    /// </summary>
    public class PurchaseInStoreBussiness : BaseBussiness
    {

        /// <summary>
        /// 构造函数（采购入库）
        /// </summary>
        public PurchaseInStoreBussiness()
        {
            // The parameterless form writes MainDBConn into the existing tokenResponse object
            // rather than creating a new token, so every later query goes to that connection.
            tokenResponse.DBconnstr = MainDBConn;
        }

        /// <summary>
        /// 构造函数（采购入库）
        /// </summary>
        public PurchaseInStoreBussiness(TokenResponse token)
        {
            // Replaces the token wholesale, so queries use whatever DBconnstr the caller's token
            // carries.
            tokenResponse = token;
        }

        #region 采购入库单
        /// <summary>
        /// 取得采购入库单分页列表
        /// </summary>
        /// <returns></returns>
        public DataListResponse<BizStoreIO> GetPurchaseInStoreList(QueryInStore req)
        {
            // Returns one page of receipts plus the total match count. One T-SQL batch holds both
            // queries: filters accumulate as text in @SqlCondition, the page query and a count
            // query are joined into @ExecSql, and exec runs them, giving two result sets. Filter
            // values are embedded as text inside two nested string literals, so each one goes
            // through EscapeDynamicSql.
            BaseBLL<BizStoreIO> sqlBll = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            // Both Total and List are filled from the batch below; on failure nothing is returned
            // because the exception propagates.
            DataListResponse<BizStoreIO> returnResponse = new DataListResponse<BizStoreIO>();

            // {0} takes an optional top clause and {1} the column list. BizOrder is matched on the
            // PONumber of the first check-detail row linked to any of the receipt's lines, falling
            // back to the receipt's own SourceNO. The IOType and DoType tests sit in the inner
            // join's condition, so they act as a filter on receipts. This text is later wrapped in
            // a quoted literal, so it must contain no lone single quote.
            string sql = "select {0} {1} from BizStoreIO a \r\n            inner join  BizOrder b on b.PONumber = isnull((select top 1 PONumber from BizOrderCheckDetail b inner join BizStoreIODetail c\r\n            on b.RecordID = c.OrderDtlRecordID where c.IORecordID = a.RecordID),a.SourceNO) and a.IOType =0 and a.DoType=1  \r\n            where 1=1 ";
            // Column list for the page; its doubled quotes collapse to single ones once the outer
            // literal is executed. OrgSendNo takes a.SendNO when SourceNO is set, otherwise the
            // SendNO of the first check linked through a line's SourceID. TotalQty sums each
            // line's check-detail OkQty+NgQty when such a row exists, else the line's Qty+QtyBad;
            // InstoreQty always sums Qty+QtyBad. Example: a checked line with 8 ok and 2 ng plus
            // an unchecked line of Qty 5 gives TotalQty 15.
            string sqlSelectDetail = " b.PONumber as PONumber,b.InputUserID as POInputUserID,b.InputDate as POInputDate,IsNull(b.FactoryNumber,'''') as FactoryNumber,a.SourceNO as OrgPONumber, a.*, case when a.SourceNO is null then ( select top 1 c.SendNO from BizStoreIODetail b inner join BizOrderCheck c on b.SourceID = c.PCNumber where b.IORecordID = a.RecordID) else a.SendNO end as OrgSendNo,  (select SUM(case when bcd.RecordID is null then Isnull(bid.Qty,0)+isnull(bid.QtyBad,0) else isnull(bcd.OkQty,0)+isnull(bcd.NgQty,0) end ) from BizStoreIODetail bid left join BizOrderCheckDetail bcd on bcd.RecordID = bid.OrderDtlRecordID where bid.IORecordID=a.RecordID ) as TotalQty, (select SUM(Isnull(bid.Qty,0)+isnull(bid.QtyBad,0)) from BizStoreIODetail bid where bid.IORecordID=a.RecordID ) as InstoreQty ";
            // Newest update first, with IONumber as tie-break; the paging subquery reuses this
            // ordering so skipped rows and shown rows follow one sequence.
            string sqlOrder = "  ORDER BY a.UpdateDate desc,a.IONumber desc ";

            StringBuilder sqlExce = new StringBuilder();
            // nocount keeps row-count messages out of the output, so the data set read later holds
            // just the page and the count.
            sqlExce.Append("set nocount on\n");
            // varchar(max) lets the assembled statement grow as filters are added, since the page
            // branch repeats the condition twice and the count query once more.
            sqlExce.Append("declare @ExecSql varchar(max)\n");
            sqlExce.Append("declare @SqlCondition varchar(max)\n");
            // Both variables start as empty text because a declared varchar is NULL, and appending
            // to NULL with + would leave the whole statement NULL.
            sqlExce.Append("set @ExecSql = ''  --初始化\n");
            sqlExce.Append("set @SqlCondition = ''  --初始化\n");

            // Each filter appends text starting with " and ", which the template's where 1=1
            // accepts whichever filters are present. Quotes around values are doubled because the
            // clause is itself inside a literal. Example: IONumber O'K becomes O''''K here, O''K
            // inside @SqlCondition, and matches O'K when exec runs.
            if (StringHelper.IsNotNull(req.IONumber))
            {
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and a.IONumber like ''%" + EscapeDynamicSql(req.IONumber.Trim()) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.PONumber))
            {
                // A receipt matches when any of its lines resolves to an order number containing
                // the text, using the receipt's SourceNO first and otherwise a check-detail row
                // matched by IONumber and ProductCode. This path matches check details by IONumber
                // and product, while the BizOrder join in the template goes through
                // OrderDtlRecordID.
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and exists (select 1 from  BizStoreIO ir inner join BizStoreIODetail d on ir.RecordID =d.IORecordID left join BizOrderCheckDetail cd on cd.IONumber =ir.IONumber and cd.ProductCode =d.ProductCode where ir.IONumber =a.IONumber and  isnull(ir.SourceNO,cd.PONumber) like ''%" + EscapeDynamicSql(req.PONumber.Trim()) + "%'' )'\n");
            }
            if (StringHelper.IsNotNull(req.Store))
            {
                // Exact match on the trimmed store ID.
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and a.StoreID = ''" + EscapeDynamicSql(req.Store.Trim()) + "'''\n");
            }
            if (StringHelper.IsNotNull(req.InboundBy))
            {
                // Exact match on AccountUserID, the posting user that SaveInStore writes into the
                // header.
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and a.AccountUserID= ''" + EscapeDynamicSql(req.InboundBy.Trim()) + "'''\n");
            }

            if (StringHelper.IsNotNull(req.OrderInputUser))
            {
                // Uses the same order resolution as the PONumber filter but requires the resolved
                // BizOrder.InputUserID to equal the value exactly; this value is not trimmed.
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and exists (select 1 from  BizStoreIO ir inner join BizStoreIODetail d on ir.RecordID =d.IORecordID left join BizOrderCheckDetail cd on cd.IONumber =ir.IONumber and cd.ProductCode =d.ProductCode where ir.IONumber =a.IONumber and  exists (select 1 from BizOrder o where isnull(ir.SourceNO,cd.PONumber)=o.PONumber and o.InputUserID=''" + EscapeDynamicSql(req.OrderInputUser) + "'')) '\n");
            }

            if (StringHelper.IsNotNull(req.AccountDateFrom))
            {
                // The appended times make the account-date range cover whole days: a From value D
                // becomes D 0:00:00 and a To value D becomes D 23:59:59, so the inputs are
                // expected as date-only text.
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and a.AccountDate >= ''" + EscapeDynamicSql(req.AccountDateFrom.Trim()) + " 0:00:00'''\n");
            }
            if (StringHelper.IsNotNull(req.AccountDateTo))
            {
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and a.AccountDate <= ''" + EscapeDynamicSql(req.AccountDateTo.Trim()) + " 23:59:59'''\n");
            }
            if (StringHelper.IsNotNull(req.InStoreDateFrom))
            {
                // These test b.InputDate, the input date of the BizOrder joined in the template,
                // not the receipt's date. No time is appended, so a date-only To value compares
                // against that day's midnight.
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and b.InputDate >= ''" + EscapeDynamicSql(req.InStoreDateFrom.Trim()) + "'''\n");
            }
            if (StringHelper.IsNotNull(req.InStoreDateTo))
            {
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and b.InputDate <= ''" + EscapeDynamicSql(req.InStoreDateTo.Trim()) + "'''\n");
            }
            if (StringHelper.IsNotNull(req.SendNo))
            {
                // Full-width commas are turned into ASCII ones before splitting, so either
                // separator works. Pieces are not trimmed: "A1, B2" yields "A1" and " B2", and an
                // empty piece from a trailing comma becomes like '%%', which accepts any non-null
                // send number.
                var rsendNo = req.SendNo.Trim().Replace("，", ",").Split(',');
                if (rsendNo != null && rsendNo.Length > 0)
                {
                    List<string> sendNoSql = new List<string>();
                    foreach (var item in rsendNo)
                    {
                        // Each piece is a LIKE test on the same send-number expression used for
                        // OrgSendNo. Inside the subquery, alias b names the detail table, hiding
                        // the outer BizOrder alias b.
                        sendNoSql.Add("(case when a.SourceNO is null then (select top 1 c.SendNO from BizStoreIODetail b inner join BizOrderCheck c on b.SourceID = c.PCNumber where b.IORecordID = a.RecordID) else a.SendNO end ) like ''%" + EscapeDynamicSql(item) + "%''");
                    }
                    // The tests are OR-ed inside one bracket: "A1,B2" gives " and (expr like
                    // '%A1%' or expr like '%B2%')", so a receipt matches if its send number
                    // contains any piece.
                    sqlExce.Append("set @SqlCondition = @SqlCondition + ' and (" + string.Join(" or ", sendNoSql.ToArray()) + ")'\n");
                }
            }
            if (StringHelper.IsNotNull(req.ProductCode))
            {
                // Product filters ask whether any line of the receipt matches, through RecordID IN
                // over detail lines, so a receipt is listed whole even when only one line matches.
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and a.RecordID IN(select IORecordID from BizStoreIODetail WHERE ProductCode like ''%" + EscapeDynamicSql(req.ProductCode) + "%'')'\n");
            }
            if (StringHelper.IsNotNull(req.EName))
            {
                // EName and CName go through the product master. Inside the subquery, alias a
                // names the detail table; the IORecordID values it returns are compared with the
                // outer receipt's RecordID.
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and a.RecordID IN(select IORecordID from BizStoreIODetail a inner join BizProductItem p on p.ProductCode=a.ProductCode WHERE p.EName like ''%" + EscapeDynamicSql(req.EName) + "%'')'\n");
            }
            if (StringHelper.IsNotNull(req.CName))
            {
                // Same line-level test as EName, on the CName column, with the value used
                // untrimmed.
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and a.RecordID IN(select IORecordID from BizStoreIODetail a inner join BizProductItem p on p.ProductCode=a.ProductCode WHERE p.CName like ''%" + EscapeDynamicSql(req.CName) + "%'')'\n");
            }
            if (StringHelper.IsNotNull(req.InStoreStatus))
            {
                // Exact match on the status column; SaveInStore sets it to '1' and the
                // keep-the-receipt reversal sets it back to '0'.
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and a.InStoreStatus = ''" + EscapeDynamicSql(req.InStoreStatus) + "'''\n");
            }
            if (StringHelper.IsNotNull(req.VendorID))
            {
                // The vendor is the receipt's VendorID when set, otherwise the VendorID of the
                // check linked through a line's SourceID; a receipt qualifies if any line resolves
                // to the value.
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and exists (select 1 from BizStoreIO ir inner join BizStoreIODetail d on ir.RecordID = d.IORecordID left join BizOrderCheck oc on oc.PCNumber= d.SourceID where ir.IONumber=a.IONumber and ISNULL(ir.VendorID,oc.VendorID) = ''" + EscapeDynamicSql(req.VendorID) + "'')'\n");
            }
            if (StringHelper.IsNotNull(req.Purchaser))
            {
                // Same order resolution as the input-user filter, but compared with
                // BizOrder.Purchaser.
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and exists (select 1 from  BizStoreIO ir inner join BizStoreIODetail d on ir.RecordID =d.IORecordID left join BizOrderCheckDetail cd on cd.IONumber =ir.IONumber and cd.ProductCode =d.ProductCode where ir.IONumber =a.IONumber and  exists (select 1 from BizOrder o where isnull(ir.SourceNO,cd.PONumber)=o.PONumber and o.Purchaser=''" + EscapeDynamicSql(req.Purchaser) + "'')) '\n");
            }
            // PageNum 0 gives no top clause, so the first query returns every match; any other
            // value limits it to PageSize rows. The filled template is wrapped in a literal, so
            // sql and sqlSelectDetail must already be quote-safe at that level.
            sqlExce.Append("set @ExecSql = '" + string.Format(sql, (req.PageNum == 0 ? "" : "top " + req.PageSize), sqlSelectDetail) + "'\n");

            // Page 0, page 1 and any negative page need no skipping, only the condition and the
            // ordering.
            if (req.PageNum <= 1)
            {
                sqlExce.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + sqlOrder + "'\n");
            }
            else
            {
                // Later pages skip earlier rows with NOT IN. The subquery takes the first
                // (PageNum-1)*PageSize IONumbers under the same condition and order, and the outer
                // top PageSize takes the next rows. Example: PageNum 3 with PageSize 20 excludes
                // the first 40 IONumbers and returns rows 41 to 60. The condition is added both
                // inside the subquery and outside, so both see the same filtered set.
                sqlExce.Append("set @ExecSql = @ExecSql + ' and a.IONumber not in (" + string.Format(sql, "top " + ((req.PageNum - 1) * req.PageSize), " IONumber ") + "' + @SqlCondition + '" + sqlOrder + ")' + @SqlCondition + '" + sqlOrder + "'\n");
            }

            // Appends a count(1) query using the same template and condition but no top or order,
            // so exec returns a second result set with the total number of matches.
            sqlExce.Append(" set @ExecSql = @ExecSql + ' " + string.Format(sql, "", "count(1)") + "' + @SqlCondition \n");
            sqlExce.Append("exec(@ExecSql)\n");


            // Any failure, including a batch that yields no second result set, reaches the caller
            // as an exception.
            try
            {

                // Tables[0] is the page and Tables[1] the count. The count column has no alias, so
                // it is read under the name column1.
                DataSet ds = sqlBll.GetDataSetAll(sqlExce.ToString());
                returnResponse.Total = Convert.ToInt32(ds.Tables[1].Rows[0]["column1"]);

                // ToDataList maps the page rows onto BizStoreIO, including computed columns such
                // as TotalQty, InstoreQty and OrgSendNo.
                returnResponse.List = ds.Tables[0].ToDataList<BizStoreIO>();
                return returnResponse;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取入库单详情
        /// </summary>
        /// <returns></returns>
        public DataListResponse<BizStoreIODetail> GetStoreIODetailByRecordId(string recordId)
        {
            // Loads the lines of one receipt, with product details, the quantities and prices
            // expected from check or order, and the stock capacity of the receipt's store.
            DataListResponse<BizStoreIODetail> returnResponse = new DataListResponse<BizStoreIODetail>();
            BaseBLL<BizStoreIODetail> baseBll = new BaseBLL<BizStoreIODetail>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            // ShouldInQtyGood and ShouldInQtyBad come from the check detail's OkQty and NgQty when
            // the line has a check-detail row, else from the line's Qty and QtyBad, with NULL
            // turned into 0. CurrencyOrg and PriceOrg prefer the check detail, then the
            // order-detail row whose RecordID equals the line's OrderDtlRecordID, then the line
            // itself. KCapacity is the BizStore value for the product in the receipt's store, NULL
            // when there is no such row.
            string sql = "select a.ProductCode,p.CName,p.EName,p.ImageUrl1,p.Specs,p.Brand,p.VendorSKU,p.RecordID as ProductRecordID, p.PackingQty,p.BoxWeight,p.PackageLength,p.PackageHeight,p.PackageWidth,\r\n                            IsNUll(case when d.RecordID is null then a.Qty else d.OkQty end,0) as ShouldInQtyGood,\r\n                            IsNULl(case when d.RecordID is null then a.QtyBad else d.NgQty end,0) as ShouldInQtyBad,\r\n                            case when d.Currency is null then case when e.CurrencyCode is null then a.CurrencyCode else e.CurrencyCode end else d.Currency end as CurrencyOrg,\r\n                            case when d.Price is null then case when e.Price is null then a.Price else e.Price end else d.Price end as PriceOrg,\r\n                            IsNull(a.Qty,0) as Qty,IsNUll(a.QtyBad,0) as QtyBad,IsNUll(a.LostQty,0) as LostQty\r\n                            ,(select KCapacity from BizStore where ProductCode=a.ProductCode and StoreID=s.StoreID) KCapacity\r\n                            from BizStoreIODetail a \r\n                            left join BizOrderCheckDetail d on d.RecordID = a.OrderDtlRecordID \r\n                            left join BizOrderDetail e on e.RecordID=a.OrderDtlRecordID\r\n                            left join BizProductItem p on p.ProductCode =a.ProductCode\r\n                            left join BizStoreIO s on a.IORecordID=s.RecordID\r\n                            where a.IORecordID='" + EscapeSql(recordId) + "'";

            // The id is embedded through EscapeSql, so a quote in it cannot end the literal.
            DataSet ds = baseBll.GetDataSetAll(sql);
            // Only List is filled; Total keeps its default.
            returnResponse.List = ds.Tables[0].ToDataList<BizStoreIODetail>();
            return returnResponse;
        }

        /// <summary>
        /// 导出采购入库线下入库数据
        /// </summary>
        /// <returns></returns>
        public DataTable ExportPurchaseInStoreByRecordIds(List<string> recordIds)
        {
            // Exports selected receipts, one row per line, with Chinese column aliases that become
            // the export headers. The query runs directly rather than through exec, so its
            // literals use single quotes, unlike the filtered export.
            BaseBLL<BizStoreIO> sqlBll = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

            StringBuilder sqlExce = new StringBuilder();

            // The vendor comes from the check linked by the line's SourceID, else from the
            // receipt. The order is found through the check-detail row for the line's
            // OrderDtlRecordID, else through the receipt's SourceNO. Quantity is Qty+QtyBad and
            // amount is that times the price cast to decimal(18,4): 8 good and 2 bad at 1.5 gives
            // 10 and 15.0000. The currency label is USD for code 004 and RMB for anything else,
            // with a missing code taken as 003.
            string sql = "  select b.IONumber as 入库单号,o.PONumber as 采购订单号, d.PCNumber  as 验收单号,b.StoreID as 仓库,isnull(d.VendorID,b.VendorID) 供应商编码, (select Name from BizVendor where VendorID=(isnull(d.VendorID,b.VendorID))) as 供应商,o.Purchaser 采购员,c.CName as 产品名称,c.EName as 中文名称, a.ProductCode as 产品编号,c.PackingQty as 装箱数量,c.PackageLength as 包装长度,c.PackageWidth as 包装宽度,c.PackageHeight as 包装高度,c.BoxWeight as 包装箱重kg,(a.Qty+ISNUll(a.QtyBad,0)) as 数量,cast(IsNull(a.Price,0) as decimal(18,4)) as 单价,((a.Qty+ISNUll(a.QtyBad,0))*cast(IsNull(a.Price,0) as decimal(18,4))) as 金额,case isnull(a.currencycode,'003') when '004' then 'USD' else 'RMB' end 币种,a.Qty as 良品入库数量,ISNUll(a.QtyBad,0) as 次品入库数量,ISNUll(a.LostQty,0) as 遗失数量,  o.InputDate as 订单日期,o.ExpectDate as 预计到达日期,b.AccountDate as 入库日期,case when b.SourceNO is null then (select top 1 c.SendNO from BizOrderCheck c where c.PCNumber=a.SourceID) else b.SendNo end as 送货单号, b.Remark as 备注 "
 + "  from BizStoreIODetail a left join BizProductItem c on c.ProductCode=a.ProductCode inner join BizStoreIO b on a.IORecordID = b.RecordID  "
 + "  left join  BizOrderCheck d  on d.PCNumber = a.SourceID   left join (select PONumber,RecordID mRecordID from BizOrderCheckDetail group by PONumber,RecordID) p on p.mRecordID = a.OrderDtlRecordID"
 + "  left join BizOrder o on o.PONumber = isnull(p.PONumber, b.SourceNO) "
 + "  where b.IOType=0 and b.DoType=1 ";

            // The grouped subquery on BizOrderCheckDetail yields one row per PONumber and RecordID
            // pair, so the order lookup does not multiply lines.
            sqlExce.Append(sql);
            // Each id is escaped, wrapped in quotes and joined: ids x and y give in('x','y').
            // recordIds must not be null, because Select throws on a null source.
            sqlExce.Append(" and b.RecordID in('" + string.Join("','", recordIds.Select(id => EscapeSql(id)).ToArray()) + "') ORDER BY b.UpdateDate desc,b.IONumber desc");
            // There is no try/catch here, so database errors go to the caller.
            return sqlBll.QueryDataTable(sqlExce.ToString());
        }

        /// <summary>
        /// 导出采购入库
        /// </summary>
        /// <returns></returns>
        public DataTable ExportPurchaseInStore(QueryInStore req)
        {
            // Exports every line of the receipts that match the same filters as
            // GetPurchaseInStoreList, without paging, using the same exec-batch technique over a
            // line-level template.
            BaseBLL<BizStoreIO> sqlBll = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            // The query starts from BizStoreIODetail, so it yields one row per line. The header is
            // aliased a so that filter clauses written for the list apply unchanged. The grouped
            // check-detail subquery gives one row per PONumber and RecordID pair for the order
            // lookup.
            string sql = "select {0} {1} from BizStoreIODetail b \r\n            left join BizProductItem c on c.ProductCode=b.ProductCode\r\n            inner join BizStoreIO a on b.IORecordID = a.RecordID  \r\n            left join  BizOrderCheck d  on d.PCNumber = b.SourceID\r\n            left join (select PONumber,RecordID mRecordID from BizOrderCheckDetail group by PONumber,RecordID) p on p.mRecordID = b.OrderDtlRecordID\r\n            left join BizOrder o on o.PONumber=isnull(p.PONumber,a.SourceNO) \r\n            where a.IOType=0 and a.DoType=1 ";
            // Same columns as ExportPurchaseInStoreByRecordIds, but quotes are doubled, as in
            // ''003'', because this text is wrapped in the @ExecSql literal.
            string sqlSelectDetail = "  a.IONumber as 入库单号,o.PONumber as 采购订单号,d.PCNumber as 验收单号,a.StoreID as 仓库,isnull(d.VendorID,a.VendorID) 供应商编码, (select Name from BizVendor where VendorID=(isnull(d.VendorID,a.VendorID))) as 供应商,o.Purchaser 采购员,c.CName as 产品名称,c.EName as 中文名称, b.ProductCode as 产品编号,c.PackingQty as 装箱数量,c.PackageLength as 包装长度,c.PackageWidth as 包装宽度,c.PackageHeight as 包装高度,c.BoxWeight as 包装箱重kg,(b.Qty+ISNUll(b.QtyBad,0)) as 数量,cast(IsNull(b.Price,0) as decimal(18,4)) as 单价,((b.Qty+ISNUll(b.QtyBad,0))*cast(IsNull(b.Price,0) as decimal(18,4))) as 金额,case isnull(b.currencycode,''003'') when ''004'' then ''USD'' else ''RMB'' end 币种,b.Qty as 良品入库数量,ISNUll(b.QtyBad,0) as 次品入库数量,ISNUll(b.LostQty,0) as 遗失数量,  o.InputDate as 订单日期,o.ExpectDate as 预计到达日期,a.AccountDate as 入库日期,case when a.SourceNO is null then (select top 1 c.SendNO from BizOrderCheck c where c.PCNumber=b.SourceID) else a.SendNo end as 送货单号, a.Remark as 备注 ";
            // Same ordering as the list, so the export rows follow the order users see on screen.
            string sqlOrder = "  ORDER BY a.UpdateDate desc,a.IONumber desc ";

            StringBuilder sqlExce = new StringBuilder();
            sqlExce.Append("set nocount on\n");
            // Both variables are varchar(4000), so the condition and the assembled statement must
            // each fit in 4000 characters. The column list and template already take a large share
            // of that.
            sqlExce.Append("declare @ExecSql varchar(4000)\n");
            sqlExce.Append("declare @SqlCondition varchar(4000)\n");
            sqlExce.Append("set @ExecSql = ''  --初始化\n");
            sqlExce.Append("set @SqlCondition = ''  --初始化\n");

            // The filter clauses match the list's filters one for one, so a filter change has to
            // be made in both methods to keep list and export in step.
            if (StringHelper.IsNotNull(req.IONumber))
            {
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and a.IONumber like ''%" + EscapeDynamicSql(req.IONumber.Trim()) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.PONumber))
            {
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and exists (select 1 from  BizStoreIO ir inner join BizStoreIODetail d on ir.RecordID =d.IORecordID left join BizOrderCheckDetail cd on cd.IONumber =ir.IONumber and cd.ProductCode =d.ProductCode where ir.IONumber =a.IONumber and  isnull(ir.SourceNO,cd.PONumber) like ''%" + EscapeDynamicSql(req.PONumber.Trim()) + "%'' )'\n");
            }
            if (StringHelper.IsNotNull(req.Store))
            {
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and a.StoreID = ''" + EscapeDynamicSql(req.Store.Trim()) + "'''\n");
            }
            if (StringHelper.IsNotNull(req.InboundBy))
            {
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and a.AccountUserID= ''" + EscapeDynamicSql(req.InboundBy.Trim()) + "'''\n");
            }
            if (StringHelper.IsNotNull(req.OrderInputUser))
            {
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and exists (select 1 from  BizStoreIO ir inner join BizStoreIODetail d on ir.RecordID =d.IORecordID left join BizOrderCheckDetail cd on cd.IONumber =ir.IONumber and cd.ProductCode =d.ProductCode where ir.IONumber =a.IONumber and  exists (select 1 from BizOrder o where isnull(ir.SourceNO,cd.PONumber)=o.PONumber and o.InputUserID=''" + EscapeDynamicSql(req.OrderInputUser) + "'')) '\n");
            }
            if (StringHelper.IsNotNull(req.AccountDateFrom))
            {
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and a.AccountDate >= ''" + EscapeDynamicSql(req.AccountDateFrom.Trim()) + " 0:00:00'''\n");
            }
            if (StringHelper.IsNotNull(req.AccountDateTo))
            {
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and a.AccountDate <= ''" + EscapeDynamicSql(req.AccountDateTo.Trim()) + " 23:59:59'''\n");
            }
            if (StringHelper.IsNotNull(req.InStoreDateFrom))
            {
                // Here the order alias is o, because b names the detail table; the test is on the
                // input date of the order resolved for each line.
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and o.InputDate >= ''" + EscapeDynamicSql(req.InStoreDateFrom.Trim()) + "'''\n");
            }
            if (StringHelper.IsNotNull(req.InStoreDateTo))
            {
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and o.InputDate <= ''" + EscapeDynamicSql(req.InStoreDateTo.Trim()) + "'''\n");
            }
            if (StringHelper.IsNotNull(req.SendNo))
            {
                var rsendNo = req.SendNo.Trim().Replace("，", ",").Split(',');
                if (rsendNo != null && rsendNo.Length > 0)
                {
                    List<string> sendNoSql = new List<string>();
                    foreach (var item in rsendNo)
                    {
                        // Inside this subquery b is rebound to BizStoreIODetail, hiding the outer
                        // line alias, so the send number is resolved per receipt, just as in the
                        // list.
                        sendNoSql.Add("(case when a.SourceNO is null then (select top 1 c.SendNO from BizStoreIODetail b inner join BizOrderCheck c on b.SourceID = c.PCNumber where b.IORecordID = a.RecordID) else a.SendNO end ) like ''%" + EscapeDynamicSql(item) + "%''");
                    }
                    sqlExce.Append("set @SqlCondition = @SqlCondition + ' and (" + string.Join(" or ", sendNoSql.ToArray()) + ")'\n");
                }
            }
            if (StringHelper.IsNotNull(req.ProductCode))
            {
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and a.RecordID IN(select IORecordID from BizStoreIODetail WHERE ProductCode like ''%" + EscapeDynamicSql(req.ProductCode) + "%'')'\n");
            }
            if (StringHelper.IsNotNull(req.EName))
            {
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and a.RecordID IN(select IORecordID from BizStoreIODetail a inner join BizProductItem p on p.ProductCode=a.ProductCode WHERE p.EName like ''%" + EscapeDynamicSql(req.EName) + "%'')'\n");
            }
            if (StringHelper.IsNotNull(req.CName))
            {
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and a.RecordID IN(select IORecordID from BizStoreIODetail a inner join BizProductItem p on p.ProductCode=a.ProductCode WHERE p.CName like ''%" + EscapeDynamicSql(req.CName) + "%'')'\n");
            }
            if (StringHelper.IsNotNull(req.InStoreStatus))
            {
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and a.InStoreStatus = ''" + EscapeDynamicSql(req.InStoreStatus) + "'''\n");
            }
            if (StringHelper.IsNotNull(req.VendorID))
            {
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and exists (select 1 from BizStoreIO ir inner join BizStoreIODetail d on ir.RecordID = d.IORecordID left join BizOrderCheck oc on oc.PCNumber= d.SourceID where ir.IONumber=a.IONumber and ISNULL(ir.VendorID,oc.VendorID) = ''" + EscapeDynamicSql(req.VendorID) + "'')'\n");
            }
            if (StringHelper.IsNotNull(req.Purchaser))
            {
                sqlExce.Append("set @SqlCondition = @SqlCondition + ' and exists (select 1 from  BizStoreIO ir inner join BizStoreIODetail d on ir.RecordID =d.IORecordID left join BizOrderCheckDetail cd on cd.IONumber =ir.IONumber and cd.ProductCode =d.ProductCode where ir.IONumber =a.IONumber and  exists (select 1 from BizOrder o where isnull(ir.SourceNO,cd.PONumber)=o.PONumber and o.Purchaser=''" + EscapeDynamicSql(req.Purchaser) + "'')) '\n");
            }
            // There is no top clause, so all matching lines are returned. The filled template goes
            // inside a literal, which is why sqlSelectDetail doubles its quotes.
            sqlExce.Append("set @ExecSql = '" + string.Format(sql, "", sqlSelectDetail) + "'\n");
            // The condition follows the template's where clause directly, so each clause's leading
            // "and" attaches to the IOType and DoType tests.
            sqlExce.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + sqlOrder + "'\n");
            sqlExce.Append("exec(@ExecSql)\n");

            try
            {
                // Errors reach the caller unchanged; no count query is appended, so the batch
                // yields only the export rows.
                return sqlBll.QueryDataTable(sqlExce.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取入库单
        /// </summary>
        /// <param name="RecordID"></param>
        /// <returns></returns>
        public BizStoreIO QueryInStoreInfo(string RecordID)
        {
            // Returns the header of one receipt for display, or a new empty BizStoreIO when
            // nothing matches, so the result is never null.
            BizStoreIO StoreIO = new BizStoreIO();
            BaseBLL<BizStoreIO> bll = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            // PONumber and PCNumber come from the first check-detail row or check linked to any
            // line, and PONumber falls back to SourceNO. The vendor is resolved the same way and
            // joined with an inner join. If the resolved VendorID has no BizVendor row, no row
            // comes back and the empty object is returned.
            string sql = "select v.Name as VendorName,isnull((select top 1 PONumber from BizOrderCheckDetail b inner join BizStoreIODetail c on b.RecordID = c.OrderDtlRecordID where c.IORecordID=a.RecordID),a.SourceNO) as PONumber,\r\n            (select top 1 d.PCNumber from BizOrderCheck d inner join BizStoreIODetail e on e.SourceID= d.PCNumber where e.IORecordID=a.RecordID) as PCNumber,\r\n            a.RecordID,a.IONumber,a.StoreID,a.Remark,a.InputUserID,a.InputDate,a.AccountUserID,a.AccountDate \r\n            from BizStoreIO a  \r\n            inner join BizVendor v on v.VendorID = isnull((select top 1 d.VendorID from BizOrderCheck d inner join BizStoreIODetail e on d.PCNumber=e.SourceID where e.IORecordID=a.RecordID),a.VendorID)\r\n            where a.RecordID='" + EscapeSql(RecordID) + "'";
            List<BizStoreIO> StoreIOList = bll.GetSqlJoin(sql);
            // Only the first row is used; RecordID picks a single receipt and the top 1 subqueries
            // keep the joins from adding rows.
            if (StoreIOList.Count > 0)
            {
                StoreIO = StoreIOList[0];
            }
            return StoreIO;
        }
        /// <summary>
        /// 获取入库单的产品列表
        /// </summary>
        /// <param name="RecordID"></param>
        /// <returns></returns>
        public DataListResponse<BizStoreIODetail> QueryInStoreDetail(string RecordID)
        {
            DataListResponse<BizStoreIODetail> Response = new DataListResponse<BizStoreIODetail>();
            BaseBLL<BizStoreIODetail> bll = new BaseBLL<BizStoreIODetail>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            // ShouldInQtyGood and ShouldInQtyBad use the check detail's OkQty and NgQty when a
            // check-detail row exists, else the line's Qty and QtyBad, and stay NULL when both are
            // NULL. The order-detail row is reached through the check detail's OrderDtlRecordID.
            // Lines without a check-detail row therefore get no ReceivedQty, and their CurrencyOrg
            // and PriceOrg fall back to the line's own values.
            string sql = "select a.ProductCode,p.CName,p.EName,p.ImageUrl1,p.Specs,p.Brand,p.VendorSKU,p.RecordID as ProductRecordID, p.PackingQty,p.BoxWeight,p.PackageLength,p.PackageHeight,p.PackageWidth,                    \r\n            case when d.RecordID is null then a.Qty else d.OkQty end as ShouldInQtyGood,\r\n            case when d.RecordID is null then a.QtyBad else d.NgQty end as ShouldInQtyBad,\r\n            IsNull(a.Qty,0) as Qty,IsNUll(a.QtyBad,0) as QtyBad,IsNUll(a.LostQty,0) as LostQty,\r\n            case when d.Currency is null then case when e.CurrencyCode is null then a.CurrencyCode else e.CurrencyCode end else d.Currency end as CurrencyOrg,\r\n            case when d.Price is null then case when e.Price is null then a.Price else e.Price end else d.Price end as PriceOrg,e.ReceivedQty \r\n            from BizStoreIODetail a \r\n            left join BizOrderCheckDetail d on d.RecordID = a.OrderDtlRecordID \r\n            left join BizOrderDetail e on e.RecordID=d.OrderDtlRecordID \r\n            left join BizProductItem p on p.ProductCode =a.ProductCode\r\n            where a.IORecordID='" + EscapeSql(RecordID) + "'";
            DataTable table = bll.QueryDataTable(sql);
            // The table is mapped to BizStoreIODetail; Total is left at its default.
            Response.List = table.ToDataList<BizStoreIODetail>();
            return Response;
        }

        /// <summary>
        /// 执行入库信息
        /// </summary>
        /// <param name="model"></param>
        /// <param name="DetailList"></param>
        /// <returns></returns>
        public ReturnResponse SaveInStore(SaveInStore model, SaveInStoreDetail DetailList)
        {
            // Posts a receipt as one batch. It first checks that the receipt exists and has no
            // AccountUserID yet. It may then queue product cost updates, followed by the header
            // update, one line update and one order-quantity update per line, and the store-log
            // entry from InStoreBussiness, and hands the list to UserDbHelperSQL.ExecuteSqlTran.
            // Any exception becomes a failed response carrying its message.
            BaseBLL<BizStoreIODetail> baseBll = new BaseBLL<BizStoreIODetail>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            ReturnResponse response = new ReturnResponse();
            List<BizStoreIODetail> detailList = new List<BizStoreIODetail>();
            // Each TrackInfo pairs one SQL text with its parameters; the list order is the order
            // the statements are handed over.
            List<TrackInfo> TracList = new List<TrackInfo>();
            // Source rows and new rows are merged into one list. Either may be null or empty, and
            // rows present in both are kept twice, so such a line would be processed twice.
            if (DetailList.sourceRows != null && DetailList.sourceRows.Count > 0)
            {
                detailList.AddRange(DetailList.sourceRows);
            }
            if (DetailList.newRows != null && DetailList.newRows.Count > 0)
            {
                detailList.AddRange(DetailList.newRows);
            }
            // model.IONumber is the receipt key for every statement, and model.PONumber is the
            // order whose tax-rebate flag, rebate rates and quantities are used.
            string recordid = model.IONumber;
            string ponumber = model.PONumber;
            string storeID = model.StoreID;
            string userId = model.InputUserID;
            string remark = model.Remark;

            //插入BizStroeLog日志表
            InStoreBussiness inbll = new InStoreBussiness();

            try
            {
                //校验入库单是否存在
                string existSql = " select 1 from BizStoreIO where IONumber=@ioNumber ";
                // The existence and not-yet-posted checks run before anything is queued, so a
                // missing or already posted receipt fails without writing data. They are plain
                // reads outside the batch.
                SugarParameter[] existPara = new SugarParameter[] { new SugarParameter("@ioNumber", recordid) };
                DataTable existTable = baseBll.QueryDataTable(existSql, existPara);
                if (existTable == null || existTable.Rows.Count == 0)
                {
                    response.IsSuccess = false;
                    response.MessageData = "入库单已不存在，入库失败！";
                    return response;
                }
                //校验入库单是否已入库
                string notInSql = " select 1 from BizStoreIO where IONumber=@ioNumber and IsNull(AccountUserID,'')='' ";
                // A receipt counts as unposted while AccountUserID is NULL or empty. The header
                // update queued below fills that column, so a second call for the same receipt
                // stops here.
                SugarParameter[] notInPara = new SugarParameter[] { new SugarParameter("@ioNumber", recordid) };
                DataTable notInTable = baseBll.QueryDataTable(notInSql, notInPara);
                if (notInTable == null || notInTable.Rows.Count == 0)
                {
                    response.IsSuccess = false;
                    response.MessageData = "入库单已入库，请刷新后查看！";
                    return response;
                }

                #region 更新采购产品成本
                // Cost updating runs only when the ProductCostFormula parameter is 1 or 2; any
                // other value, or no visible parameter row, skips the whole region.
                string costFormula = GetSystemParameterStringByParaID("ProductCostFormula");
                // The order's IsTaxRebate flag chooses between the net-price branch and the
                // plain-price branch below.
                bool isTaxRebate = GetOrderIsTaxRebateByPoNumber(ponumber);
                if (costFormula.Trim() == "1" || costFormula.Trim() == "2")
                {
                    if (isTaxRebate)
                    {
                        foreach (var item in detailList)
                        {
                            // Lines with zero good quantity add nothing to a weighted cost and are
                            // skipped; QtyBad plays no part in cost.
                            if (item.Qty != 0)
                            {
                                double purchasePriceRMB = 0.00;
                                // The rates for codes 003 and 004 are read again for each line.
                                // The 003 rate is the divisor in price conversion, and both go to
                                // the SQL as @rateRMB and @rateUSD for BuyPriceUSD.
                                object oriUsdRate = GetCodeCurrencyByCode("003");
                                object newUsdRate = GetCodeCurrencyByCode("004");

                                // The rebate rate comes from this product's line on the order.
                                // Empty text means the rate is NULL, and then the whole save stops
                                // with a message naming the product before anything is executed.
                                object oriTaxRebateRate = GetProductTaxRebateRateByPONumberAndProductCode(ponumber, item.ProductCode);
                                // The VAT rate is read once per line; a missing value stops the
                                // save the same way.
                                object oriVATRate = GetVATRate();

                                double taxRebateRate = 0.00;
                                double vatRate = 0.00;

                                if (oriTaxRebateRate.ToString().Trim() == "")
                                {
                                    response.IsSuccess = false;
                                    response.MessageData = "产品编号为：" + item.ProductCode + "  的产品未设置退税率，请前往采购订单信息中设置！";
                                    return response;
                                }
                                else
                                {
                                    // double.Parse uses the current culture and throws on
                                    // non-numeric text; the catch below turns that into a failed
                                    // response.
                                    taxRebateRate = double.Parse(oriTaxRebateRate.ToString().Trim());
                                }

                                if (oriVATRate.ToString().Trim() == "")
                                {
                                    response.IsSuccess = false;
                                    response.MessageData = "未设置产品增值税率，请系统参数设置中设置！";
                                    return response;
                                }
                                else
                                {
                                    vatRate = double.Parse(oriVATRate.ToString().Trim());
                                }

                                // This branch takes the currency from CurrencyOrg, the currency of
                                // the price source; code 003 keeps the price unchanged.
                                if (item.CurrencyOrg == "003")
                                {
                                    purchasePriceRMB = double.Parse(item.Price);
                                }
                                else
                                {
                                    object newUsdBateToUsa = GetCodeCurrencyByCode(item.CurrencyOrg.Trim());
                                    if (newUsdBateToUsa == null)
                                    {
                                        response.IsSuccess = false;
                                        response.MessageData = "更新产品成本失败！出现未知货币" + item.CurrencyOrg;
                                        return response;
                                    }
                                    // Other currencies are converted by the line currency's rate
                                    // over the 003 rate and rounded to 2 places: price 10, line
                                    // rate 7 and 003 rate 1 give 70.00. A code with no rate row
                                    // stops the save.
                                    purchasePriceRMB = Math.Round((double.Parse(item.Price) * double.Parse(newUsdBateToUsa.ToString())) / double.Parse(oriUsdRate.ToString()), 2);
                                }
                                //如果入库单价小于等于0.01，则不计算
                                if (double.Parse(item.Price) <= 0.01)
                                {
                                    // The threshold tests the unconverted price, so a price of
                                    // 0.01 or less in any currency leaves that product's cost
                                    // unchanged.
                                    continue;
                                }
                                else
                                {
                                    //计算净价
                                    purchasePriceRMB = purchasePriceRMB - ((purchasePriceRMB * taxRebateRate) / (1 + vatRate));
                                }

                                // At this point purchasePriceRMB is the net price, computed as
                                // price minus price×rebate/(1+VAT). With 113, rebate 0.13 and VAT
                                // 0.13: 113 − 14.69/1.13 = 100.
                                string updateProcuctPriceSql = string.Empty;
                                if (costFormula.Trim() == "1")
                                {
                                    // Formula 1 logs old and new cost in
                                    // BizProductItemCostModifyLog. It then sets BuyPrice to the
                                    // weighted average of the current cost over total BizStore
                                    // stock and the received quantity at the new price, with a
                                    // negative stock total counted as 0. Example: 50 in stock at 8
                                    // and 50 received at 10 give (500+400)/100 = 9. A product
                                    // whose cost is 0 or NULL takes the new price directly.
                                    // BuyPriceUSD is then set to BuyPrice×@rateRMB/@rateUSD.
                                    updateProcuctPriceSql = " insert into BizProductItemCostModifyLog(RecordID,ProductCode,BeginCost,EndCost,ModifyUserID,ModifyDate,Remark,ISNumber,TaxRebateRate,VATRate,Price)\r\n                                                        select LOWER(replace(NEWID(),'-','')),@ProductCode,(select IsNull(BuyPrice,0) from BizProductItem where ProductCode=@ProductCode),\r\n                                                        (select (@purchasePriceRMB*@Qty+case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end*ISNUll(BuyPrice,0))/(case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end+@Qty) from BizProductItem b\r\n                                                        left join (Select ProductCode, SUM(Qty) as Qty from BizStore where ProductCode =@ProductCode group by ProductCode) as tm on b.ProductCode =tm.ProductCode where b.ProductCode =@ProductCode),\r\n                                                        @ModifyUserID,GetDate(),@Remark,@ISNumber,@TaxRebateRate,@VATRate,@Price\r\n                                                        update BizProductItem set BuyPrice =(@purchasePriceRMB*@Qty+case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end*BuyPrice)/(case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end+@Qty),\r\n                                                        CostLastUpdate=GetDate() ,CostLastUpdateUserID =@CostLastUpdateUserID from BizProductItem b\r\n                                                        left join (Select ProductCode, SUM(Qty) as Qty from BizStore where ProductCode =@ProductCode group by ProductCode) as tm on b.ProductCode =tm.ProductCode \r\n                                                        where b.ProductCode =@ProductCode and isnull(BuyPrice,0)>0\r\n                                                        update BizProductItem set BuyPrice =@purchasePriceRMB where ProductCode =@ProductCode and isnull(BuyPrice,0)=0\r\n                                                        update BizProductItem set BuyPriceUSD =BuyPrice*@rateRMB / @rateUSD where ProductCode =@ProductCode";
                                }
                                else
                                {
                                    // Formula 2 is the same weighted average, but existing stock
                                    // also counts FBA quantities from ListingSkuRelational and
                                    // Amazon_FBA_Inventory: fulfillable plus inbound shipped plus
                                    // inbound receiving, times the listing's Qty. For amazon.de,
                                    // .fr, .it, .es, .nl and .se accounts the figures are taken
                                    // per merchant and SKU with max, so rows repeated across those
                                    // marketplaces count once. Example: 30 in store and 20 in FBA
                                    // at cost 8, with 50 received at 10, give 9.
                                    updateProcuctPriceSql = " insert into BizProductItemCostModifyLog(RecordID,ProductCode,BeginCost,EndCost,ModifyUserID,ModifyDate,Remark,ISNumber,TaxRebateRate,VATRate,Price)\r\n                                            select LOWER(replace(NEWID(),'-','')),@ProductCode,(select IsNull(BuyPrice,0) from BizProductItem where ProductCode=@ProductCode),\r\n                                            (select (@purchasePriceRMB*@Qty+(case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end+isnull(kkk.FBAStoreQty,0))*ISNUll(BuyPrice,0))/(case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end+isnull(kkk.FBAStoreQty,0)+@Qty) from BizProductItem b\r\n                                            left join (Select ProductCode, SUM(Qty) as Qty from BizStore where ProductCode =@ProductCode group by ProductCode) as tm on b.ProductCode =tm.ProductCode \r\n                                            left join (select kk.ProductCode,Sum(kk.FBAStoreQty) as FBAStoreQty from \r\n                                            (select p.ProductCode,Sum((isnull(af.afnFulfillableQuantity,0)+isnull(af.afnInboundShippedQuantity,0)+isnull(af.afnInboundReceivingQuantity,0))*isnull(lr.Qty,0)) as FBAStoreQty from BizProductItem p\r\n                                            left join ListingSkuRelational lr on lr.ProductCode=p.ProductCode and lr.Site ='amazon'\r\n                                            left join Amazon_FBA_Inventory af on lr.SellerID=af.sellerID and lr.SKU=af.sku collate Chinese_PRC_CS_AS\r\n                                            left join Amazon_Account aa on aa.SellerID=lr.SellerID \r\n                                            where aa.MarketplaceName !='amazon.de' and aa.MarketplaceName!='amazon.fr' and aa.MarketplaceName!='amazon.it' and aa.MarketplaceName!='amazon.es' and aa.MarketplaceName!='amazon.nl' and aa.MarketplaceName!='amazon.se'\r\n                                            group by p.ProductCode\r\n                                            union all\r\n                                            select k.ProductCode,sum(k.FBAStoreQty) as FBAStoreQty  from \r\n                                            (select p.ProductCode,aa.MerchantId,lr.SKU,(isnull(max(af.afnFulfillableQuantity),0)+isnull(max(af.afnInboundShippedQuantity),0)+isnull(max(af.afnInboundReceivingQuantity),0))*isnull(max(lr.Qty),0) as FBAStoreQty from BizProductItem p\r\n                                            left join ListingSkuRelational lr on lr.ProductCode=p.ProductCode and lr.Site ='amazon'\r\n                                            left join Amazon_FBA_Inventory af on lr.SellerID=af.sellerID and lr.SKU=af.sku collate Chinese_PRC_CS_AS\r\n                                            left join Amazon_Account aa on aa.SellerID=lr.SellerID \r\n                                            where aa.MarketplaceName='amazon.de' or aa.MarketplaceName='amazon.fr' or aa.MarketplaceName='amazon.it' or aa.MarketplaceName='amazon.es' or aa.MarketplaceName='amazon.nl' or aa.MarketplaceName='amazon.se'\r\n                                            group by p.ProductCode,aa.MerchantId,lr.SKU)k group by k.ProductCode)kk\r\n                                            group by kk.ProductCode) as kkk on kkk.ProductCode=b.ProductCode\r\n                                            where b.ProductCode =@ProductCode),\r\n                                            @ModifyUserID,GetDate(),@Remark,@ISNumber,@TaxRebateRate,@VATRate,@Price\r\n                                            update BizProductItem set BuyPrice =(@purchasePriceRMB*@Qty+(case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end+isnull(kkk.FBAStoreQty,0))*BuyPrice)/(case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end+isnull(kkk.FBAStoreQty,0)+@Qty),\r\n                                            CostLastUpdate=GetDate() ,CostLastUpdateUserID =@CostLastUpdateUserID from BizProductItem b\r\n                                            left join (Select ProductCode, SUM(Qty) as Qty from BizStore where ProductCode =@ProductCode group by ProductCode) as tm on b.ProductCode =tm.ProductCode\r\n                                            left join (select kk.ProductCode,Sum(kk.FBAStoreQty) as FBAStoreQty from \r\n                                            (select p.ProductCode,Sum((isnull(af.afnFulfillableQuantity,0)+isnull(af.afnInboundShippedQuantity,0)+isnull(af.afnInboundReceivingQuantity,0))*isnull(lr.Qty,0)) as FBAStoreQty from BizProductItem p\r\n                                            left join ListingSkuRelational lr on lr.ProductCode=p.ProductCode and lr.Site ='amazon'\r\n                                            left join Amazon_FBA_Inventory af on lr.SellerID=af.sellerID and lr.SKU=af.sku collate Chinese_PRC_CS_AS\r\n                                            left join Amazon_Account aa on aa.SellerID=lr.SellerID \r\n                                            where aa.MarketplaceName !='amazon.de' and aa.MarketplaceName!='amazon.fr' and aa.MarketplaceName!='amazon.it' and aa.MarketplaceName!='amazon.es' and aa.MarketplaceName!='amazon.nl' and aa.MarketplaceName!='amazon.se'\r\n                                            group by p.ProductCode\r\n                                            union all\r\n                                            select k.ProductCode,sum(k.FBAStoreQty) as FBAStoreQty  from \r\n                                            (select p.ProductCode,aa.MerchantId,lr.SKU,(isnull(max(af.afnFulfillableQuantity),0)+isnull(max(af.afnInboundShippedQuantity),0)+isnull(max(af.afnInboundReceivingQuantity),0))*isnull(max(lr.Qty),0) as FBAStoreQty from BizProductItem p\r\n                                            left join ListingSkuRelational lr on lr.ProductCode=p.ProductCode and lr.Site ='amazon'\r\n                                            left join Amazon_FBA_Inventory af on lr.SellerID=af.sellerID and lr.SKU=af.sku collate Chinese_PRC_CS_AS\r\n                                            left join Amazon_Account aa on aa.SellerID=lr.SellerID \r\n                                            where aa.MarketplaceName='amazon.de' or aa.MarketplaceName='amazon.fr' or aa.MarketplaceName='amazon.it' or aa.MarketplaceName='amazon.es' or aa.MarketplaceName='amazon.nl' or aa.MarketplaceName='amazon.se'\r\n                                            group by p.ProductCode,aa.MerchantId,lr.SKU)k group by k.ProductCode)kk\r\n                                            group by kk.ProductCode) as kkk on kkk.ProductCode=b.ProductCode \r\n                                            where b.ProductCode =@ProductCode and isnull(BuyPrice,0)>0\r\n                                            update BizProductItem set BuyPrice =@purchasePriceRMB where ProductCode =@ProductCode and isnull(BuyPrice,0)=0\r\n                                            update BizProductItem set BuyPriceUSD =BuyPrice*@rateRMB / @rateUSD where ProductCode =@ProductCode";
                                }

                                // All values are bound as parameters. @Price carries the original
                                // price text for the log, and @purchasePriceRMB carries the
                                // converted net price used in the average.
                                SqlParameter[] parameList = new SqlParameter[] { new SqlParameter("@purchasePriceRMB",purchasePriceRMB),new SqlParameter("@Qty",item.Qty),new SqlParameter("@ProductCode",item.ProductCode),new SqlParameter("@rateRMB",oriUsdRate),new SqlParameter("@rateUSD",newUsdRate)
                                    ,new SqlParameter("@CostLastUpdateUserID",userId),new SqlParameter("@ModifyUserID",userId),new SqlParameter("@ISNumber",recordid),new SqlParameter("@Remark","入库时更新产品成本"),new SqlParameter("@TaxRebateRate",taxRebateRate),new SqlParameter("@VATRate",vatRate),new SqlParameter("@Price",item.Price.Trim())
                                };
                                // Cost statements enter the list ahead of the header, line and
                                // order statements, so in the batch they come first.
                                TracList.Add(new TrackInfo()
                                {
                                    Paramters = parameList,
                                    ExcuteSql = updateProcuctPriceSql
                                });
                            }
                        }
                    }
                    else
                    {
                        // Without tax rebate the converted price becomes the cost directly, with
                        // no net-price step, and this branch picks the rate by CurrencyCode rather
                        // than CurrencyOrg.
                        foreach (var item in detailList)
                        {
                            if (item.Qty != 0)
                            {
                                double purchasePriceRMB = 0.00;
                                object oriUsdRate = GetCodeCurrencyByCode("003");
                                object newUsdRate = GetCodeCurrencyByCode("004");

                                if (item.CurrencyCode == "003")
                                {
                                    purchasePriceRMB = double.Parse(item.Price);
                                }
                                else
                                {
                                    object newUsdBateToUsa = GetCodeCurrencyByCode(item.CurrencyCode);
                                    if (newUsdBateToUsa == null)
                                    {
                                        response.IsSuccess = false;
                                        response.MessageData = "更新产品成本失败！出现未知货币" + item.CurrencyOrg;
                                        return response;
                                    }
                                    // Same conversion as the rebate branch: price × line-currency
                                    // rate / 003 rate, rounded to 2 places; here the price text is
                                    // trimmed before parsing.
                                    purchasePriceRMB = Math.Round((double.Parse(item.Price.Trim()) * double.Parse(newUsdBateToUsa.ToString())) / double.Parse(oriUsdRate.ToString()), 2);
                                }
                                //如果入库单价小于等于0.01，则不计算
                                if (double.Parse(item.Price.Trim()) <= 0.01)
                                {
                                    // Lines priced at 0.01 or less are left out of cost updating;
                                    // the test uses the unconverted price.
                                    continue;
                                }
                                string updateProcuctPriceSql = string.Empty;
                                if (costFormula.Trim() == "1")
                                {
                                    updateProcuctPriceSql = " insert into BizProductItemCostModifyLog(RecordID,ProductCode,BeginCost,EndCost,ModifyUserID,ModifyDate,Remark,ISNumber,TaxRebateRate,VATRate,Price)\r\n                                                        select LOWER(replace(NEWID(),'-','')),@ProductCode,(select IsNull(BuyPrice,0) from BizProductItem where ProductCode=@ProductCode),\r\n                                                        (select (@purchasePriceRMB*@Qty+case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end*ISNUll(BuyPrice,0))/(case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end+@Qty) from BizProductItem b\r\n                                                        left join (Select ProductCode, SUM(Qty) as Qty from BizStore where ProductCode =@ProductCode group by ProductCode) as tm on b.ProductCode =tm.ProductCode where b.ProductCode =@ProductCode),\r\n                                                        @ModifyUserID,GetDate(),@Remark,@ISNumber,@TaxRebateRate,@VATRate,@Price\r\n                                                        update BizProductItem set BuyPrice =(@purchasePriceRMB*@Qty+case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end*BuyPrice)/(case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end+@Qty),\r\n                                                        CostLastUpdate=GetDate() ,CostLastUpdateUserID =@CostLastUpdateUserID from BizProductItem b\r\n                                                        left join (Select ProductCode, SUM(Qty) as Qty from BizStore where ProductCode =@ProductCode group by ProductCode) as tm on b.ProductCode =tm.ProductCode \r\n                                                        where b.ProductCode =@ProductCode and isnull(BuyPrice,0)>0\r\n                                                        update BizProductItem set BuyPrice =@purchasePriceRMB where ProductCode =@ProductCode and isnull(BuyPrice,0)=0\r\n                                                        update BizProductItem set BuyPriceUSD =BuyPrice*@rateRMB / @rateUSD where ProductCode =@ProductCode";
                                }
                                else
                                {
                                    updateProcuctPriceSql = " insert into BizProductItemCostModifyLog(RecordID,ProductCode,BeginCost,EndCost,ModifyUserID,ModifyDate,Remark,ISNumber,TaxRebateRate,VATRate,Price)\r\n                                            select LOWER(replace(NEWID(),'-','')),@ProductCode,(select IsNull(BuyPrice,0) from BizProductItem where ProductCode=@ProductCode),\r\n                                            (select (@purchasePriceRMB*@Qty+(case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end+isnull(kkk.FBAStoreQty,0))*ISNUll(BuyPrice,0))/(case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end+isnull(kkk.FBAStoreQty,0)+@Qty) from BizProductItem b\r\n                                            left join (Select ProductCode, SUM(Qty) as Qty from BizStore where ProductCode =@ProductCode group by ProductCode) as tm on b.ProductCode =tm.ProductCode \r\n                                            left join (select kk.ProductCode,Sum(kk.FBAStoreQty) as FBAStoreQty from \r\n                                            (select p.ProductCode,Sum((isnull(af.afnFulfillableQuantity,0)+isnull(af.afnInboundShippedQuantity,0)+isnull(af.afnInboundReceivingQuantity,0))*isnull(lr.Qty,0)) as FBAStoreQty from BizProductItem p\r\n                                            left join ListingSkuRelational lr on lr.ProductCode=p.ProductCode and lr.Site ='amazon'\r\n                                            left join Amazon_FBA_Inventory af on lr.SellerID=af.sellerID and lr.SKU=af.sku collate Chinese_PRC_CS_AS\r\n                                            left join Amazon_Account aa on aa.SellerID=lr.SellerID \r\n                                            where aa.MarketplaceName !='amazon.de' and aa.MarketplaceName!='amazon.fr' and aa.MarketplaceName!='amazon.it' and aa.MarketplaceName!='amazon.es' and aa.MarketplaceName!='amazon.nl' and aa.MarketplaceName!='amazon.se'\r\n                                            group by p.ProductCode\r\n                                            union all\r\n                                            select k.ProductCode,sum(k.FBAStoreQty) as FBAStoreQty  from \r\n                                            (select p.ProductCode,aa.MerchantId,lr.SKU,(isnull(max(af.afnFulfillableQuantity),0)+isnull(max(af.afnInboundShippedQuantity),0)+isnull(max(af.afnInboundReceivingQuantity),0))*isnull(max(lr.Qty),0) as FBAStoreQty from BizProductItem p\r\n                                            left join ListingSkuRelational lr on lr.ProductCode=p.ProductCode and lr.Site ='amazon'\r\n                                            left join Amazon_FBA_Inventory af on lr.SellerID=af.sellerID and lr.SKU=af.sku collate Chinese_PRC_CS_AS\r\n                                            left join Amazon_Account aa on aa.SellerID=lr.SellerID \r\n                                            where aa.MarketplaceName='amazon.de' or aa.MarketplaceName='amazon.fr' or aa.MarketplaceName='amazon.it' or aa.MarketplaceName='amazon.es' or aa.MarketplaceName='amazon.nl' or aa.MarketplaceName='amazon.se'\r\n                                            group by p.ProductCode,aa.MerchantId,lr.SKU)k group by k.ProductCode)kk\r\n                                            group by kk.ProductCode) as kkk on kkk.ProductCode=b.ProductCode\r\n                                            where b.ProductCode =@ProductCode),\r\n                                            @ModifyUserID,GetDate(),@Remark,@ISNumber,@TaxRebateRate,@VATRate,@Price\r\n                                            update BizProductItem set BuyPrice =(@purchasePriceRMB*@Qty+(case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end+isnull(kkk.FBAStoreQty,0))*BuyPrice)/(case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end+isnull(kkk.FBAStoreQty,0)+@Qty),\r\n                                            CostLastUpdate=GetDate() ,CostLastUpdateUserID =@CostLastUpdateUserID from BizProductItem b\r\n                                            left join (Select ProductCode, SUM(Qty) as Qty from BizStore where ProductCode =@ProductCode group by ProductCode) as tm on b.ProductCode =tm.ProductCode\r\n                                            left join (select kk.ProductCode,Sum(kk.FBAStoreQty) as FBAStoreQty from \r\n                                            (select p.ProductCode,Sum((isnull(af.afnFulfillableQuantity,0)+isnull(af.afnInboundShippedQuantity,0)+isnull(af.afnInboundReceivingQuantity,0))*isnull(lr.Qty,0)) as FBAStoreQty from BizProductItem p\r\n                                            left join ListingSkuRelational lr on lr.ProductCode=p.ProductCode and lr.Site ='amazon'\r\n                                            left join Amazon_FBA_Inventory af on lr.SellerID=af.sellerID and lr.SKU=af.sku collate Chinese_PRC_CS_AS\r\n                                            left join Amazon_Account aa on aa.SellerID=lr.SellerID \r\n                                            where aa.MarketplaceName !='amazon.de' and aa.MarketplaceName!='amazon.fr' and aa.MarketplaceName!='amazon.it' and aa.MarketplaceName!='amazon.es' and aa.MarketplaceName!='amazon.nl' and aa.MarketplaceName!='amazon.se'\r\n                                            group by p.ProductCode\r\n                                            union all\r\n                                            select k.ProductCode,sum(k.FBAStoreQty) as FBAStoreQty  from \r\n                                            (select p.ProductCode,aa.MerchantId,lr.SKU,(isnull(max(af.afnFulfillableQuantity),0)+isnull(max(af.afnInboundShippedQuantity),0)+isnull(max(af.afnInboundReceivingQuantity),0))*isnull(max(lr.Qty),0) as FBAStoreQty from BizProductItem p\r\n                                            left join ListingSkuRelational lr on lr.ProductCode=p.ProductCode and lr.Site ='amazon'\r\n                                            left join Amazon_FBA_Inventory af on lr.SellerID=af.sellerID and lr.SKU=af.sku collate Chinese_PRC_CS_AS\r\n                                            left join Amazon_Account aa on aa.SellerID=lr.SellerID \r\n                                            where aa.MarketplaceName='amazon.de' or aa.MarketplaceName='amazon.fr' or aa.MarketplaceName='amazon.it' or aa.MarketplaceName='amazon.es' or aa.MarketplaceName='amazon.nl' or aa.MarketplaceName='amazon.se'\r\n                                            group by p.ProductCode,aa.MerchantId,lr.SKU)k group by k.ProductCode)kk\r\n                                            group by kk.ProductCode) as kkk on kkk.ProductCode=b.ProductCode \r\n                                            where b.ProductCode =@ProductCode and isnull(BuyPrice,0)>0\r\n                                            update BizProductItem set BuyPrice =@purchasePriceRMB where ProductCode =@ProductCode and isnull(BuyPrice,0)=0\r\n                                            update BizProductItem set BuyPriceUSD =BuyPrice*@rateRMB / @rateUSD where ProductCode =@ProductCode";
                                }

                                // The log's rebate and VAT columns are written as NULL in this
                                // branch, since no rates were read.
                                SqlParameter[] parameList = new SqlParameter[] { new SqlParameter("@purchasePriceRMB",purchasePriceRMB),new SqlParameter("@Qty",item.Qty),new SqlParameter("@ProductCode",item.ProductCode.Trim()),new SqlParameter("@rateRMB",oriUsdRate),new SqlParameter("@rateUSD",newUsdRate)
                                    ,new SqlParameter("@CostLastUpdateUserID",userId),new SqlParameter("@ModifyUserID",userId),new SqlParameter("@ISNumber",recordid),new SqlParameter("@Remark","入库时更新产品成本"),new SqlParameter("@TaxRebateRate",DBNull.Value),new SqlParameter("@VATRate",DBNull.Value),new SqlParameter("@Price",item.Price.Trim())
                                };
                                TracList.Add(new TrackInfo()
                                {
                                    Paramters = parameList,
                                    ExcuteSql = updateProcuctPriceSql
                                });
                            }
                        }
                    }
                }
                #endregion

                //更新入库单信息
                string currenyTime = DateTime.Now.ToString();
                // Marks the receipt as posted. AccountUserID and AccountDate are what the unposted
                // check and the list's AccountUserID filter read, and InStoreStatus '1' is what
                // GetIsCacelInstore tests. @dtNow is DateTime.Now as text, which SQL Server has to
                // convert back to a date.
                string updateIOInfo = "update BizStoreIO set UpdateUserID=@userID,UpdateDate=@dtNow,Remark=@remark,AccountUserID=@userID,AccountDate=@dtNow,InStoreStatus='1' where IONumber=@ioNumber";
                SqlParameter[] paraList = new SqlParameter[]{
                    new SqlParameter("@userID",userId),new SqlParameter("@dtNow",currenyTime),new SqlParameter("@remark",remark),new SqlParameter("@ioNumber",recordid)
                };
                // The header update follows the cost statements and comes before the line updates
                // in the list.
                TracList.Add(new TrackInfo()
                {
                    Paramters = paraList,
                    ExcuteSql = updateIOInfo
                });
                // For each line, the opening stock is read now, outside the batch, from BizStore
                // for the product in the receipt's store, and a missing row counts as 0. EndQty
                // adds the good quantity: 40 in stock and 10 received give BegQty 40 and EndQty
                // 50.
                foreach (BizStoreIODetail item in detailList)
                {
                    // This lookup embeds values as text, which is why both go through EscapeSql.
                    object oldQty = baseBll.QueryDataObject("select Qty from BizStore where ProductCode = '" + EscapeSql(item.ProductCode) + "' and StoreID='" + EscapeSql(storeID) + "'");
                    string begQty = oldQty == null ? "0" : oldQty.ToString();
                    // Convert.ToInt32 on the stock text accepts only integer text. Any other text
                    // throws, and the save fails with that message.
                    int temp = Convert.ToInt32(begQty) + Convert.ToInt32(item.Qty);
                    string endQty = temp.ToString();

                    // Writes the posted quantities, price and currency back onto the line by its
                    // RecordID, together with the opening and closing stock that a reversal later
                    // adjusts on subsequent receipts.
                    string updateDetailInfo = "update BizStoreIODetail set Qty=@qty,Price=@price,CurrencyCode=@curreny,BegQty=@begQty,EndQty=@endQty,QtyBad=@qtyBad,LostQty=@lostQty where RecordID=@recordID";
                    SqlParameter[] para = new SqlParameter[]{
                        new SqlParameter("@qty",item.Qty),new SqlParameter("@price",item.Price),new SqlParameter("@curreny",item.CurrencyCode),
                        new SqlParameter("@begQty",begQty),new SqlParameter("@endQty",endQty),new SqlParameter("@qtyBad",item.QtyBad),
                        new SqlParameter("@lostQty",item.LostQty),new SqlParameter("@recordID",item.RecordID)
                    };
                    TracList.Add(new TrackInfo()
                    {
                        Paramters = para,
                        ExcuteSql = updateDetailInfo
                    });
                    //更新采购订单数量
                    string procedureSql = "update a set a.ReleaseAmount = ISNULL(a.ReleaseAmount,0)+CAST(@qty as int)+CAST(@qtyBad as int),a.ReleaseBadAmount =ISNULL(a.ReleaseBadAmount,0)+CAST(@qtyBad as int),a.InboundQty = a.InboundQty-CAST(@qty as int)-CAST(@qtyBad as int)-CAST(@lostQty as int),a.LostAmount = ISNULL(a.LostAmount,0)+CAST(@lostQty as int) from BizOrderDetail a inner join BizOrder b on a.PRecordID = b.RecordID where a.ProductCode=@productCode and b.PONumber=@poNumber" +
                        " Update a set a.Remark='入库数量大于订单数量，修改数量为：'+CONVERT(varchar(50),(a.ReleaseAmount-isnull(a.ReturnAmount,0)))+' 原数量：'+CONVERT(varchar(50),a.OrderAmount)\r\n                                        ,a.OrderAmountBak=a.OrderAmount,a.OrderAmount=a.ReleaseAmount-isnull(a.ReturnAmount,0)\r\n                                        ,a.TotalAmount=(a.ReleaseAmount-isnull(a.ReturnAmount,0))*a.Price " +
                                        "from BizOrderDetail a inner join BizOrder b on a.PRecordID = b.RecordID\r\n                                        where a.ProductCode=@productCode and b.PONumber=@poNumber and a.ReleaseAmount>a.OrderAmount+isnull(a.ReturnAmount,0) ";
                    // The first statement adds good plus bad to ReleaseAmount, bad to
                    // ReleaseBadAmount and lost to LostAmount, and subtracts all three from
                    // InboundQty on lines of the order with this product. The second runs only
                    // when ReleaseAmount exceeds OrderAmount plus ReturnAmount. It then saves
                    // OrderAmount into OrderAmountBak, sets OrderAmount to ReleaseAmount minus
                    // ReturnAmount, recomputes TotalAmount and notes both figures in Remark.
                    // Example: order 100, no returns, 105 released gives OrderAmount 105.
                    SqlParameter[] paraList1 = new SqlParameter[]{
                        new SqlParameter("@qty",item.Qty),new SqlParameter("@qtyBad",item.QtyBad),new SqlParameter("@lostQty",item.LostQty),
                        new SqlParameter("@productCode",item.ProductCode),new SqlParameter("@poNumber",ponumber),
                    };
                    // Lines are matched by product and PONumber, not by OrderDtlRecordID, so every
                    // line with that product on the order is changed.
                    TracList.Add(new TrackInfo()
                    {
                        Paramters = paraList1,
                        ExcuteSql = procedureSql
                    });
                }
                //插入入库单日志
                TrackInfo logInfo = inbll.AddStoreOfInStore(recordid, userId);
                // The store-log statement from AddStoreOfInStore is added last, after all receipt
                // and order statements.
                TracList.Add(logInfo);
                // A positive result from ExecuteSqlTran counts as success; zero or less gives a
                // generic failure message.
                if (UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), TracList) > 0)
                {
                    response.IsSuccess = true;
                    response.MessageData = "操作成功！";
                }
                else
                {
                    response.IsSuccess = false;
                    response.MessageData = "操作失败！";
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the checks, parsing, lookups or the batch all end here and come
                // back as the message instead of being thrown.
                response.IsSuccess = false;
                response.MessageData = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// 根据参数ID获取系统参数的值
        /// </summary>
        /// <param name="ParaID"></param>
        /// <returns></returns>
        public string GetSystemParameterStringByParaID(string ParaID)
        {
            // Reads one SystemParameter value by ParaID, limited to rows with isshow '1', and
            // returns it trimmed, or an empty string when no row comes back.
            BaseBLL<BizStoreIO> baseBll = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string sql = " select ParaValue from SystemParameter where isshow='1' and ParaID='" + EscapeSql(ParaID) + "'";
            object v = baseBll.QueryDataObject(sql);
            if (v != null)
            {
                return v.ToString().Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// 判断采购订单是否退税
        /// </summary>
        /// <param name="poNumber"></param>
        /// <returns>true:退税，false:不退税</returns>
        public bool GetOrderIsTaxRebateByPoNumber(string poNumber)
        {
            // Returns true only when the order's IsTaxRebate value prints as "true" ignoring case.
            // A true bit prints as True and passes, while 0 or NULL give false.
            BaseBLL<BizStoreIO> baseBll = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string sql = "select b.IsTaxRebate from BizOrder b  where b.PONumber='" + EscapeSql(poNumber) + "'";
            if (baseBll.QueryDataObject(sql).ToString().Trim().ToLower() == "true")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 通过Code获取汇率
        /// </summary>
        /// <param name="Code"></param>
        /// <returns>汇率</returns>
        public object GetCodeCurrencyByCode(string Code)
        {
            // Returns the raw Rate for a currency code as QueryDataObject gives it. SaveInStore
            // treats null as an unknown currency and parses other values through ToString. Code
            // must not be null, since it is trimmed.
            BaseBLL<BizStoreIO> baseBll = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            return baseBll.QueryDataObject("select Rate from CodeCurrency where Code='" + EscapeSql(Code.Trim()) + "'");
        }

        /// <summary>
        /// 通过采购订单号和产品编号获取业务订单中的产品退税率
        /// </summary>
        /// <param name="poNumber"></param>
        /// <param name="productCode"></param>
        /// <returns>退税率</returns>
        public object GetProductTaxRebateRateByPONumberAndProductCode(string poNumber, string productCode)
        {
            // Reads the rebate rate for the product on the order's detail lines. A NULL rate
            // becomes empty text through DBNull's ToString, and SaveInStore reports that as an
            // unset rate.
            BaseBLL<BizStoreIO> baseBll = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string sql = @"select TaxRebateRate from BizOrderDetail a inner join BizOrder b on a.PRecordID=b.RecordID
                               where b.PONumber='" + EscapeSql(poNumber) + "' and a.ProductCode='" + EscapeSql(productCode) + "'";
            return baseBll.QueryDataObject(sql).ToString();
        }

        /// <summary>
        /// 获取产品增值税率
        /// </summary>
        /// <returns></returns>
        public object GetVATRate()
        {
            // Reads VATRate without the isshow filter that GetSystemParameterStringByParaID
            // applies; a NULL value becomes empty text, which SaveInStore reports as unset.
            BaseBLL<BizStoreIO> baseBll = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string sql = "select ParaValue from SystemParameter where ParaID='VATRate'";
            return baseBll.QueryDataObject(sql).ToString();
        }
        /// <summary>
        /// 撤销入库
        /// </summary>
        /// <param name="ioNumber"></param>
        /// <param name="userID">撤销人</param>
        /// <param name="ip"></param>
        /// <param name="poNumber"></param>
        /// <returns></returns>
        public ReturnResponse CanelInStoreInfo(string ioNumber, string userID, string ip, string poNumber, bool isCheckProcess)
        {
            // Reverses a posted receipt. It refuses when store bad stock cannot cover the
            // receipt's bad quantity. Otherwise it queues statements that take the quantities back
            // off stock, off later day-end figures and off the order, and then either delete the
            // receipt (isCheckProcess false) or reset it to unposted (true). The list runs through
            // ExecuteSqlTran.
            BaseBLL<BizStoreIODetail> baseBll = new BaseBLL<BizStoreIODetail>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            ReturnResponse rep = new ReturnResponse();
            List<TrackInfo> TrackList = new List<TrackInfo>();

            //校验次品数量不能小于0（采购入库不能改经过货物过程检查的）
            string checkSql = "select a.ProductCode from BizStoreIODetail a " +
                              "inner join BizStoreIO b on a.IORecordID=b.RecordID\r\n                                left join BizStore s on b.StoreID=s.StoreID and a.ProductCode=s.ProductCode\r\n                                where  ISNULL(s.QtyBad,0)<ISNULL(a.QtyBad,0) and b.IONumber=@ioNumber ";
            // The check lists products on the receipt whose store QtyBad, counted as 0 without a
            // BizStore row, is below the line's QtyBad. Only bad quantity is checked here, not
            // good stock.
            SugarParameter[] Parameters = new SugarParameter[]{ new SugarParameter("@ioNumber",ioNumber)
            };
            // The check runs before anything is queued, so a refusal writes nothing.
            DataTable DT = baseBll.QueryDataTable(checkSql, Parameters);
            if (DT.Rows.Count > 0)
            {
                string Pcodes = "产品编号：";
                foreach (DataRow row in DT.Rows)
                {
                    Pcodes += row["ProductCode"].ToString().Trim() + ",";
                }
                // The trailing comma is dropped before the failure text is added: products P1 and
                // P2 give 产品编号：P1,P2 followed by the message.
                Pcodes = Pcodes.Remove(Pcodes.Length - 1, 1) + "因次品数量不足，撤销入库失败！";
                rep.IsSuccess = false;
                rep.MessageData = Pcodes;
                return rep;
            }
            // Both branches begin with the same log removal, stock and day-end statements. They
            // differ in how the order is restored and in whether the receipt survives.
            if (!isCheckProcess)
            {
                //移除入库日志
                string removeLogSql = " delete from BizStoreLog where IONumber=@ioNumber ";
                // Deletes the BizStoreLog rows for this receipt, so the store log no longer shows
                // the posting.
                SqlParameter[] paraList = new SqlParameter[] { new SqlParameter("@ioNumber", ioNumber) };
                TrackList.Add(new TrackInfo()
                {
                    Paramters = paraList,
                    ExcuteSql = removeLogSql
                });
                //更新库存表
                string updateStoreSql = " update d set d.Qty=ISNULL(d.Qty,0)-ISNULL(c.Qty,0),d.QtyBad=ISNULL(d.QtyBad,0)-ISNULL(c.QtyBad,0),UpdateDate=GETDATE() ,UpdateUserID=@userID from BizStore d " +
                                        " inner join (select a.Qty,a.QtyBad,a.ProductCode,b.StoreID from BizStoreIODetail a inner join BizStoreIO b on a.IORecordID = b.RecordID where b.IONumber=@ioNumber) c " +
                                        " on d.ProductCode=c.ProductCode and d.StoreID=c.StoreID ";
                // Subtracts each line's Qty and QtyBad from the BizStore row for the same product
                // in the receipt's store; products with no BizStore row are left alone. Example:
                // stock 50 after receiving 10 goes back to 40.
                SqlParameter[] paraList1 = new SqlParameter[] { new SqlParameter("@ioNumber", ioNumber), new SqlParameter("@userID", userID) };
                TrackList.Add(new TrackInfo()
                {
                    Paramters = paraList1,
                    ExcuteSql = updateStoreSql
                });
                //更新日结表
                string updateJcSql = "declare @accountDate datetime,@StoreID char(32)\r\n                                select @accountDate = AccountDate,@StoreID =StoreID from BizStoreIO where IONumber=@ioNumber\r\n                                update a set a.BegQty=a.BegQty-(select c.Qty from BizStoreIODetail c inner join BizStoreIO d on c.IORecordID = d.RecordID where d.IONumber=@ioNumber and c.ProductCode=a.ProductCode),a.EndQty=a.EndQty-(select c.Qty from BizStoreIODetail c inner join BizStoreIO d on c.IORecordID = d.RecordID where d.IONumber=@ioNumber and c.ProductCode=a.ProductCode) \r\n                                from BizStoreIODetail a inner join BizStoreIO b on a.IORecordID = b.RecordID\r\n                                where b.AccountDate>@accountDate and b.StoreID=@StoreID \r\n                                and a.BegQty is not null and a.EndQty is not null\r\n                                and exists(select 1 from BizStoreIODetail c inner join BizStoreIO d on c.IORecordID = d.RecordID where d.IONumber=@ioNumber and c.ProductCode=a.ProductCode)";
                // Corrects the running figures of later postings. Each line on a receipt with a
                // later AccountDate in the same store, for a product on this receipt, with BegQty
                // and EndQty set, has both reduced by this receipt's good Qty for that product. A
                // later line of 50/60 becomes 40/50 when 10 is undone. The scalar subquery expects
                // one line per product on this receipt; more lines would raise an error and fail
                // the batch.
                SqlParameter[] paraList2 = new SqlParameter[] { new SqlParameter("@ioNumber", ioNumber) };
                TrackList.Add(new TrackInfo()
                {
                    Paramters = paraList2,
                    ExcuteSql = updateJcSql
                });
                //更新采购单信息
                string updatePoSql = " update d set d.ReleaseAmount=ISNULL(d.ReleaseAmount,0)-ISNULL(c.Qty,0)-ISNULL(c.QtyBad,0),d.ReleaseBadAmount=ISNULL(d.ReleaseBadAmount,0)-ISNULL(c.QtyBad,0),d.ReceivedQty=ISNULL(d.ReceivedQty,0)-ISNULL(c.Qty,0)-ISNULL(c.QtyBad,0) from BizOrderDetail d " +
                                     " inner join (select a.Qty,a.QtyBad,a.OrderDtlRecordID from BizStoreIODetail a inner join BizStoreIO b on a.IORecordID = b.RecordID where b.IONumber=@ioNumber) c " +
                                     " on d.RecordID = c.OrderDtlRecordID ";
                // Takes good plus bad off ReleaseAmount, bad off ReleaseBadAmount and good plus
                // bad off ReceivedQty on the order-detail rows named directly by the lines'
                // OrderDtlRecordID.
                SqlParameter[] paraList3 = new SqlParameter[] { new SqlParameter("@ioNumber", ioNumber) };
                TrackList.Add(new TrackInfo()
                {
                    Paramters = paraList3,
                    ExcuteSql = updatePoSql
                });

                //删除入库单详细
                string delSql = " delete a from BizStoreIODetail a inner join BizStoreIO b on a.IORecordID = b.RecordID where b.IONumber=@ioNumber ";
                // The statements above read this receipt's lines through IONumber, so the lines
                // are deleted only after them, and the header only after the lines.
                SqlParameter[] paraList4 = new SqlParameter[] { new SqlParameter("@ioNumber", ioNumber) };
                TrackList.Add(new TrackInfo()
                {
                    Paramters = paraList4,
                    ExcuteSql = delSql
                });
                //删除入库单
                string delSql1 = " delete from BizStoreIO where IONumber=@ioNumber ";
                // With the header gone, the IONumber no longer exists, and SaveInStore's existence
                // check fails for it.
                SqlParameter[] paraList5 = new SqlParameter[] { new SqlParameter("@ioNumber", ioNumber) };
                TrackList.Add(new TrackInfo()
                {
                    Paramters = paraList5,
                    ExcuteSql = delSql1
                });

                //插入系统日志
                string logId = DefaultFunction.GetGuid();
                // userID and poNumber are written into the text as given; the values are bound as
                // parameters, so quotes in them need no escaping.
                string desc = "用户“" + userID + "”撤销了采购订单号为“" + poNumber + "”的入库操作";
                string IlogSql = "insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description) select @recordId,GETDATE(),@userID,@ip,'',@desc";
                SqlParameter[] logPara = new SqlParameter[]{
                    new SqlParameter("@recordId",logId),new SqlParameter("@userID",userID),new SqlParameter("@ip",ip),
                    new SqlParameter("@desc",desc)
                };
                TrackList.Add(new TrackInfo()
                {
                    Paramters = logPara,
                    ExcuteSql = IlogSql
                });
            }
            else
            {
                //移除入库日志
                string removeLogSql = " delete from BizStoreLog where IONumber=@ioNumber ";
                // Same log removal as the deleting branch; the stock and day-end statements that
                // follow are also the same.
                SqlParameter[] paraList = new SqlParameter[] { new SqlParameter("@ioNumber", ioNumber) };
                TrackList.Add(new TrackInfo()
                {
                    Paramters = paraList,
                    ExcuteSql = removeLogSql
                });
                //更新库存表
                string updateStoreSql = " update d set d.Qty=ISNULL(d.Qty,0)-ISNULL(c.Qty,0),d.QtyBad=ISNULL(d.QtyBad,0)-ISNULL(c.QtyBad,0),UpdateDate=GETDATE() ,UpdateUserID=@userID from BizStore d " +
                                        " inner join (select a.Qty,a.QtyBad,a.ProductCode,b.StoreID from BizStoreIODetail a inner join BizStoreIO b on a.IORecordID = b.RecordID where b.IONumber=@ioNumber) c " +
                                        " on d.ProductCode=c.ProductCode and d.StoreID=c.StoreID ";
                SqlParameter[] paraList1 = new SqlParameter[] { new SqlParameter("@ioNumber", ioNumber), new SqlParameter("@userID", userID) };
                TrackList.Add(new TrackInfo()
                {
                    Paramters = paraList1,
                    ExcuteSql = updateStoreSql
                });
                //更新日结表
                string updateJcSql = "declare @accountDate datetime,@StoreID char(32)\r\n                                select @accountDate = AccountDate,@StoreID =StoreID from BizStoreIO where IONumber=@ioNumber\r\n                                update a set a.BegQty=a.BegQty-(select c.Qty from BizStoreIODetail c inner join BizStoreIO d on c.IORecordID = d.RecordID where d.IONumber=@ioNumber and c.ProductCode=a.ProductCode),a.EndQty=a.EndQty-(select c.Qty from BizStoreIODetail c inner join BizStoreIO d on c.IORecordID = d.RecordID where d.IONumber=@ioNumber and c.ProductCode=a.ProductCode) \r\n                                from BizStoreIODetail a inner join BizStoreIO b on a.IORecordID = b.RecordID\r\n                                where b.AccountDate>@accountDate and b.StoreID=@StoreID \r\n                                and a.BegQty is not null and a.EndQty is not null\r\n                                and exists(select 1 from BizStoreIODetail c inner join BizStoreIO d on c.IORecordID = d.RecordID where d.IONumber=@ioNumber and c.ProductCode=a.ProductCode)";
                SqlParameter[] paraList2 = new SqlParameter[] { new SqlParameter("@ioNumber", ioNumber) };
                TrackList.Add(new TrackInfo()
                {
                    Paramters = paraList2,
                    ExcuteSql = updateJcSql
                });

                //更新采购单信息
                string updatePoSql = @"update d set d.ReleaseAmount=ISNULL(d.ReleaseAmount,0)-ISNULL(c.Qty,0)-ISNULL(c.QtyBad,0),
                                    d.ReleaseBadAmount=ISNULL(d.ReleaseBadAmount,0)-ISNULL(c.QtyBad,0),
                                    d.InboundQty=ISNULL(d.InboundQty,0)+ISNULL(c.Qty,0)+ISNULL(c.QtyBad,0)+ISNULL(c.LostQty,0),
                                    d.LostAmount=ISNULL(d.LostAmount,0)-ISNULL(c.LostQty,0) from BizOrderDetail d 
                                    inner join (select a.Qty,a.QtyBad,a.LostQty,oc.OrderDtlRecordID from BizStoreIODetail a inner join BizStoreIO b on a.IORecordID = b.RecordID inner join BizOrderCheckDetail oc on a.OrderDtlRecordID=oc.RecordID where b.IONumber=@ioNumber) c 
                                    on d.RecordID = c.OrderDtlRecordID";
                // Here each line reaches its order-detail row through its check-detail row, so
                // lines without one are not restored. Besides undoing ReleaseAmount and
                // ReleaseBadAmount, it returns good, bad and lost quantity to InboundQty and takes
                // lost off LostAmount, the reverse of the statement SaveInStore queues.
                SqlParameter[] paraList3 = new SqlParameter[] { new SqlParameter("@ioNumber", ioNumber) };
                TrackList.Add(new TrackInfo()
                {
                    Paramters = paraList3,
                    ExcuteSql = updatePoSql
                });

                //更新入库明细表
                string updateStoreIODetailSql = " update a set a.Qty=0, a.Price=null,a.CurrencyCode=null,a.BegQty=null,a.EndQty=null,a.QtyBad=null,a.LostQty=null \r\n                                      from BizStoreIODetail a inner join BizStoreIO b on a.IORecordID=b.RecordID where b.IONumber=@ioNumber ";
                // Line quantities are reset, with Qty set to 0 and the other figures to NULL,
                // instead of deleted, so the lines remain for a later posting.
                SqlParameter[] paraList4 = new SqlParameter[] { new SqlParameter("@ioNumber", ioNumber) };
                TrackList.Add(new TrackInfo()
                {
                    Paramters = paraList4,
                    ExcuteSql = updateStoreIODetailSql
                });

                //更新入库单
                string updateStoreIOSql = " update BizStoreIO set UpdateUserID=@userID,UpdateDate=getDate(),AccountUserID=null,AccountDate=null,InStoreStatus='0' where IONumber=@ioNumber ";
                // Clearing AccountUserID lets SaveInStore's unposted check pass again, and
                // InStoreStatus '0' removes the status GetIsCacelInstore tests.
                SqlParameter[] paraList5 = new SqlParameter[] { new SqlParameter("@ioNumber", ioNumber), new SqlParameter("@userID", userID) };
                TrackList.Add(new TrackInfo()
                {
                    Paramters = paraList5,
                    ExcuteSql = updateStoreIOSql
                });

                //插入系统日志
                string logId = DefaultFunction.GetGuid();
                string desc = "用户“" + userID + "”撤销了采购订单号为“" + poNumber + "”的入库操作";
                string IlogSql = "insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description) select @recordId,GETDATE(),@userID,@ip,'',@desc";
                SqlParameter[] logPara = new SqlParameter[]{
                    new SqlParameter("@recordId",logId),new SqlParameter("@userID",userID),new SqlParameter("@ip",ip),
                    new SqlParameter("@desc",desc)
                };
                TrackList.Add(new TrackInfo()
                {
                    Paramters = logPara,
                    ExcuteSql = IlogSql
                });
            }
            try
            {
                // A positive result counts as success; an exception from the batch becomes a
                // failed response with its message.
                if (UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), TrackList) > 0)
                {
                    rep.IsSuccess = true;
                    rep.MessageData = "操作成功！";
                }
                else
                {
                    rep.IsSuccess = false;
                    rep.MessageData = "操作失败！";
                }
            }
            catch (Exception ex)
            {
                rep.IsSuccess = false;
                rep.MessageData = ex.Message;
            }
            return rep;
        }
        /// <summary>
        /// 判断当前选择记录是否可以撤销入库
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public bool GetIsCacelInstore(string recordId)
        {
            // Returns false when the receipt with this RecordID has InStoreStatus '1', and true
            // otherwise, including when no receipt has that RecordID.
            BaseBLL<BizStoreIO> bllc = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string sql = "select * from BizStoreIO where RecordID=@recordId and InStoreStatus='1' ";
            SugarParameter[] para = new SugarParameter[]{
                new SugarParameter("@recordId",recordId)
            };
            DataTable dtc = bllc.QueryDataTable(sql, para);
            if (dtc.Rows.Count != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断是否在应付列表里
        /// </summary>
        /// <param name="ioNumber"></param>
        /// <returns></returns>
        public bool IsInPayableList(string ioNumber)
        {
            // True when any VendorPayableDetail row references the IONumber; the value is bound as
            // a parameter.
            BaseBLL<BizStoreIO> bll = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string sql = "select 1 from VendorPayableDetail where IONumber=@ioNumber ";
            SugarParameter[] list = new SugarParameter[]{
                new SugarParameter("@ioNumber",ioNumber)
            };
            if (bll.QueryDataTable(sql, list).Rows.Count != 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取是否开启新财务功能的系统参数值
        /// </summary>
        /// <returns></returns>
        public string IsOpenNewFinancialFuctionStr()
        {
            // Returns the trimmed IsOpenNewFinancial parameter, or an empty string when no row
            // comes back; unlike GetSystemParameterStringByParaID, it ignores isshow.
            BaseBLL<BizStoreIO> baseBll = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string sql = " select ParaValue from SystemParameter where ParaID ='IsOpenNewFinancial' ";
            object v = baseBll.QueryDataObject(sql);
            if (v != null)
            {
                return v.ToString().Trim();
            }
            return string.Empty;
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit in one SQL string literal: O'K
            // becomes O''K. A null value stays null.
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// 转义嵌套在动态SQL字符串中的单引号
        /// </summary>
        private static string EscapeDynamicSql(string value)
        {
            // Used for values that pass through two literal levels, as in the exec batches. Each
            // quote becomes four: the set statement reduces them to two and exec to one, so O'K is
            // matched as O'K in the executed query.
            return value?.Replace("'", "''''");
        }
    }
}
