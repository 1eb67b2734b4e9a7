/*
 * Records scanned receipts of Amazon FBA stock into a warehouse, reverses them, and lists or
 * exports the resulting receiving notes. GetProductInfosByFNSKU resolves a scanned FNSKU to its
 * linked products. ScanInStoreOperation queues statements that create a receiving note, an inbound
 * stock document and the matching stock changes, and runs them in one transaction through
 * ExcuteData.ExecuteSqlTrans. CancelInStoreOperation reads each note through GetReceivingNoteInfo
 * and builds an outbound document whose stock deduction comes from AddStoreOfOutStore. The list
 * and export methods assemble a T-SQL batch that concatenates filter text into @SqlCondition and
 * runs it with exec. Document numbers from GetNewIONumber and GetNewRNNumber are a letter prefix,
 * a two-digit year and month, and a six-digit sequence.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.Response;
using QUASATOR.Model.StoreManage;
using QUASATOR.Model.StoreManage.Request;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;

namespace QUASATOR.Business.StoreManage
{
    //收货单
    public class ScanReceiptBussiness : BaseBussiness
    {
        /// <summary>
        /// Uses the base class's MainDBConn as the connection string, so every later query from
        /// this instance runs against that database instead of one carried by a caller's token.
        /// </summary>
        public ScanReceiptBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }

        /// <summary>
        /// Adopts the caller's token wholesale. Every query method below passes its DBconnstr
        /// through DefaultFunction.ToDBConneactionDESDecrype before connecting.
        /// </summary>
        public ScanReceiptBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }

        /// <summary>
        /// 根据FNSKU获取商品详情
        /// </summary>
        /// <param name="fnsku"></param>
        /// <returns></returns>
        public DataListResponse<ScanReceiptModel> GetProductInfosByFNSKU(string fnsku)
        {
            BaseBLL<ScanReceiptModel> dal = new BaseBLL<ScanReceiptModel>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<ScanReceiptModel> response = new DataListResponse<ScanReceiptModel>();

            // Joins FBA inventory to its listing by seller and SKU, then to ListingSkuRelational
            // and BizProductItem. An FNSKU linked to several products therefore yields one row per
            // product. COLLATE Chinese_PRC_CS_AS makes the SKU match case-sensitive. RelativeQty
            // is how many product units one scanned unit contains; ScanInStoreOperation multiplies
            // it by the scanned Qty.
            string sql = @"select b.ItemName as GoodsSubject,b.SmallImageUrl as GoodsImageUrl,lsr.ProductCode as ProductCode,biz.ImageUrl1 as ProductImageUrl,lsr.Qty as RelativeQty,b.SellerID,a.fnsku as FNSKU  from Amazon_FBA_Inventory a 
                            inner join Amazon_Listing b on a.sellerID=b.SellerID and a.sku=b.SellerSKU
                            inner join ListingSkuRelational lsr on lsr.SKU COLLATE Chinese_PRC_CS_AS=a.Sku and lsr.SellerID=a.sellerID
                            inner join BizProductItem biz on lsr.ProductCode = biz.ProductCode
                            where a.fnsku=@fnsku ";
            SugarParameter[] paramter = new SugarParameter[]
            {
                new SugarParameter("@fnsku", fnsku),
            };

            var ds = dal.GetDataSetAll(sql, paramter);
            response.List = ds.Tables[0].ToDataList<ScanReceiptModel>();
            // Total is simply the row count because there is no paging. An FNSKU with no matching
            // inventory, listing or product link gives an empty list and a Total of 0.
            response.Total = response.List.Count;
            return response;
        }

        /// <summary>
        /// 扫描收货入库三种情况：新建，产品收货数量增加，产品收货数量减少
        /// </summary>
        /// <param name="model"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public ReturnResponse ScanInStoreOperation(ScanReceiptInStoreInfo model, string userId)
        {
            // lstSql keeps statements in execution order. Later statements read rows that earlier
            // ones insert, such as the note, its detail and product rows, and the inbound document
            // details. The order below therefore cannot be rearranged.
            ReturnResponse response = new ReturnResponse();
            List<ExcuteData> lstSql = new List<ExcuteData>();
            //入库单编号
            string ioNumber = string.Empty;
            //入库单主表ID
            string storeIONoteRecordID = string.Empty;

            //1.创建收货单
            string sqlNote = $@"declare @MaxRNNumber varchar(50), @NextSeq varchar(10)
                                select @MaxRNNumber=MAX(RNNumber) from BizReceivingNote with(updlock,holdlock) where RNNumber LIKE @RNPrefix+'%'
                                set @NextSeq = case when isnull(rtrim(@MaxRNNumber),'')='' then '1' else cast(cast(right(rtrim(@MaxRNNumber),6) as int)+1 as varchar(10)) end
                                insert BizReceivingNote(RecordID,RNNumber,StoreID,InputUserID,InputDate,UpdateUserID,UpdateDate,CheckUserID,CheckDate,AccountUserID,AccountDate,Remark)
                                select @RecordID,@RNPrefix+right('00000'+@NextSeq,case when len(@NextSeq)>6 then len(@NextSeq) else 6 end),@StoreID,@UserID,getdate(),@UserID,getdate(),@UserID,getdate(),@UserID,getdate(),''";
            // The note's RecordID is generated here rather than in SQL. The detail insert and both
            // inbound-document statements can then refer to the note by this value without reading
            // it back.
            string noteRecordID = DefaultFunction.GetGuid();
            // Only the year-month prefix of this number is used; the sequence is taken from the
            // current maximum under lock inside the transaction.
            string RNNumber = GetNewRNNumber();
            // sqlNote locks the current maximum RNNumber for the prefix, adds 1 to its last six
            // characters, and left-pads the result to at least six digits. With a maximum of
            // RN+yyMM+000123, NextSeq is "124" and the new suffix is "000124". With no existing
            // number it becomes "000001". A seven-digit NextSeq is kept whole. The note is
            // inserted with input, check and account users all set, which is what
            // CancelInStoreOperation later requires. The prefix "RN" plus yyMM is exactly six
            // characters.
            SqlParameter[] paraNote = new SqlParameter[]{
                new SqlParameter("@RecordID",noteRecordID),
                new SqlParameter("@RNPrefix",RNNumber.Substring(0, 6)),
                new SqlParameter("@StoreID",model.StoreID),
                new SqlParameter("@UserID",userId),
                };
            lstSql.Add(new ExcuteData(sqlNote, paraNote));

            //插入收货单产品明细
            string sqlNoteDetail = $@"insert BizReceivingNoteDetail(RecordID,PRecordID,SellerID,FNSKU,Qty)
                                        select @RecordID,@PRecordID,@SellerID,@FNSKU,@Qty";
            // One detail row is written per scan, holding the single FNSKU and scanned Qty. Its
            // generated ID becomes the PRecordID of every product row in the loop below.
            string noteDetailRecordID = DefaultFunction.GetGuid();

            SqlParameter[] paraNoteDetail = new SqlParameter[]{
                new SqlParameter("@RecordID",noteDetailRecordID),
                new SqlParameter("@PRecordID",noteRecordID),
                new SqlParameter("@SellerID",model.SellerID),
                new SqlParameter("@FNSKU",model.FNSKU),
                new SqlParameter("@Qty",model.Qty),
                };
            lstSql.Add(new ExcuteData(sqlNoteDetail, paraNoteDetail));

            //插入收货单产品明细产品表
            foreach (ScanProduct p in model.ProductInfoList)
            {
                // Each product row stores the per-unit RelativeQty unmultiplied; the product of
                // scanned Qty and RelativeQty is computed later in sqlIODetail. ProductInfoList
                // must not be null, because foreach would throw outside the try below. An empty
                // list writes no product rows, so the inner join in sqlIODetail adds no details
                // and stock is left unchanged.
                string sqlNoteDetailProduct = $@"insert BizReceivingNoteProduct(RecordID,PRecordID,ProductCode,RelativeQty)
                                        select @RecordID,@PRecordID,@ProductCode,@RelativeQty";
                SqlParameter[] paraNoteDetailProduct = new SqlParameter[]{
                        new SqlParameter("@RecordID",DefaultFunction.GetGuid()),
                        new SqlParameter("@PRecordID",noteDetailRecordID),
                        new SqlParameter("@ProductCode",p.ProductCode),
                        new SqlParameter("@RelativeQty",p.RelativeQty)
                        };
                lstSql.Add(new ExcuteData(sqlNoteDetailProduct, paraNoteDetailProduct));
            }

            //2.创建收货入库
            storeIONoteRecordID = DefaultFunction.GetGuid();
            // The inbound number is computed now by a separate query and used exactly as returned.
            // strSql5 finds the document again by this IONumber, so the same value is passed to
            // both. Like GetNewRNNumber above, this call sits outside the try, and a database
            // error here propagates to the caller.
            ioNumber = GetNewIONumber("0");
            // SourceNO is read by subquery from the note inserted earlier in the same transaction,
            // so this statement has to follow sqlNote. The document is created already checked and
            // accounted, and its Remark gets the current server time appended.
            string sqlIO = $@"insert BizStoreIO(RecordID,IONumber,IOType,DoType,StoreID,SourceNO,InputUserID,InputDate,UpdateUserID,UpdateDate,CheckUserID,CheckDate,AccountUserID,AccountDate,Remark)
                                 select @RecordID,@IONumber,'0','70',@StoreID,(select RNNumber from BizReceivingNote where RecordID=@RNRecordID),@UserID,getdate(),@UserID,getdate(),@UserID,getdate(),@UserID,getdate(),'收货单入库.'+ Cast(getdate() as varchar)";
            SqlParameter[] paraIO = new SqlParameter[]{
                new SqlParameter("@RecordID",storeIONoteRecordID),
                new SqlParameter("@IONumber",ioNumber),
                new SqlParameter("@StoreID",model.StoreID),//仓库ID
                new SqlParameter("@UserID",userId),
                new SqlParameter("@RNRecordID",noteRecordID)
                };
            lstSql.Add(new ExcuteData(sqlIO, paraIO));


            //插入收货入库明细
            string sqlIODetail = @"insert into BizStoreIODetail(RecordID,IORecordID,ProductCode,Qty,SourceID,OrderDtlRecordID,BegQty,EndQty,Price,SumPrice,CurrencyCode,AvgProductCost)
                                    select lower(replace(newid(),'-','')),@IORecordID,rp.ProductCode,r.Qty*rp.RelativeQty,(select RNNumber from BizReceivingNote where RecordID=@RNRecordID),r.RecordID,
                                    case when o.RecordID is null then 0 else o.Qty end,
                                    case when o.RecordID is null then r.Qty*rp.RelativeQty else r.Qty*rp.RelativeQty+o.Qty end,
                                    isnull(p.BuyPrice,0),isnull(p.BuyPrice,0)*r.Qty*rp.RelativeQty,'003',
                                    case when o.RecordID is null or o.Qty<=0 then isnull(p.BuyPrice,0) 
                                      else 
                                      case when isnull(o.ProductCost,0)<=0 
                                            then isnull(p.BuyPrice,0) else 
                                            (o.Qty*o.ProductCost+ isnull(p.BuyPrice,0)*r.Qty*rp.RelativeQty)/(o.Qty+r.Qty*rp.RelativeQty) 
                                            end
                                      end
                                    from BizReceivingNoteDetail r
                                    inner join BizReceivingNoteProduct rp on rp.PRecordID=r.RecordID
                                    left join BizStore o on rp.ProductCode=o.ProductCode and o.StoreID=@StoreID
                                    left join BizProductItem p on p.ProductCode=rp.ProductCode
                                    where r.PRecordID=@RNRecordID";
            // sqlIODetail writes one inbound detail per receiving-note product. Qty is scanned Qty
            // × RelativeQty. BegQty is the current BizStore quantity for that product and store,
            // or 0 when there is none, and EndQty adds the new quantity to it. AvgProductCost is a
            // weighted average when existing stock and cost are both positive: with 10 on hand at
            // cost 5 and 2 scanned × 3 relative = 6 received at BuyPrice 7, it is (50 + 42) / 16 =
            // 5.75. Otherwise it is BuyPrice, or 0 when the product has none.
            SqlParameter[] paraIODetail = new SqlParameter[]{
                new SqlParameter("@IORecordID",storeIONoteRecordID),
                new SqlParameter("@StoreID",model.StoreID),
                new SqlParameter("@RNRecordID",noteRecordID)
                };
            lstSql.Add(new ExcuteData(sqlIODetail, paraIODetail));

            //更新库存
            string strSql5 = "  insert into BizStoreLog(StoreID,IOType,IONumber,ProductCode,Qty,IOTimes,UpdateUserID,ProductCost,QtyBad)" +
                                        "select a.StoreID,a.IOType,a.IONumber,b.ProductCode,b.Qty,1,@UserID,isnull(b.AvgProductCost,0),ISNULL(b.QtyBad,0) from BizStoreIO a inner join BizStoreIODetail b on a.RecordID=b.IORecordID" +
                                        " where a.IONumber=@IONumber" +
                                        "" +
                                        " update BizStore set Qty=c.Qty+isnull(b.Qty,0),QtyBad=c.QtyBad+isnull(b.QtyBad,0),UpdateDate=getDate(),UpdateUserID=@UserID from(" +
                                        "select a.StoreID,b.ProductCode,SUM(b.Qty) Qty,SUM(b.QtyBad) QtyBad from  BizStoreIO a " +
                                        "inner join BizStoreIODetail b on a.RecordID=b.IORecordID" +
                                        " where a.IONumber=@IONumber" +
                                        " group by a.StoreID,b.ProductCode" +
                                        " ) b inner join BizStore c on b.StoreID=c.StoreID and b.ProductCode =c.ProductCode" +
                                        "" +
                                        " insert into BizStore(RecordID,ProductCode,StoreID,Qty,UpdateUserID,UpdateDate,ProductCost,QtyBad,InputDate,InputUserID)" +
                                        " select replace(lower(NEWID()),'-',''),a.ProductCode,a.StoreID,+a.Qty,@UserID,GETDATE(),0,+ISNULL(a.QtyBad,0),GETDATE(),@UserID From(" +
                                        "select a.StoreID,b.ProductCode,SUM(b.Qty) Qty,SUM(b.QtyBad) QtyBad from  BizStoreIO a " +
                                        "inner join BizStoreIODetail b on a.RecordID=b.IORecordID" +
                                        " where a.IONumber=@IONumber" +
                                        " group by a.StoreID,b.ProductCode" +
                                        " ) a left join BizStore c on a.StoreID=c.StoreID and a.ProductCode =c.ProductCode" +
                                        " where c.RecordID is null" +
                                        "" +
                                        " update BizStore set ProductCost=b.AvgProductCost From BizStoreIO a " +
                                        "inner join BizStoreIODetail b on a.RecordID=b.IORecordID" +
                                        " inner join  BizStore c on a.StoreID=c.StoreID and b.ProductCode =c.ProductCode" +
                                        " where a.IONumber=@IONumber and b.AvgProductCost>0";
            // strSql5 logs every detail of this document to BizStoreLog with IOTimes 1. It then
            // adds the per-product sums to existing BizStore rows and inserts rows for products
            // not yet stocked in that store. Finally it overwrites ProductCost with each positive
            // AvgProductCost. The update runs before the insert; otherwise the freshly inserted
            // rows would match the update's join and be counted twice.
            SqlParameter[] parameNew = new SqlParameter[]{
                        new SqlParameter("@IONumber", ioNumber),
                        new SqlParameter("@UserID",userId)};
            lstSql.Add(new ExcuteData() { ExcuteSql = strSql5, Paramters = parameNew });

            try
            {
                // All queued statements run as one transaction, so a failure in any of them leaves
                // no note, document or stock change behind. The exception text is returned in
                // MessageData instead of being thrown.
                ExcuteData.ExecuteSqlTrans(lstSql, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                response.IsSuccess = true;
                response.MessageData = "收货成功！";
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.MessageData = "收货失败：" + ex.Message;
            }

            return response;
        }

        /// <summary>
        /// 得到新的入库单
        /// </summary>
        /// <param name="strIOType">入库类型</param>
        /// <returns></returns>
        public string GetNewIONumber(string strIOType)
        {
            // Returns the next document number for the given IOType: a letter prefix, then yyMM,
            // then a six-digit sequence.
            BaseBLL<BizStoreIO> dal = new BaseBLL<BizStoreIO>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string num = string.Empty;
            string strReturn = string.Empty;
            // Substring(2, 2) keeps the last two digits of the four-digit year, and the month is
            // zero-padded, so the date part is always four characters.
            num = DateTime.Now.Year.ToString().Substring(2, 2) + DateTime.Now.Month.ToString().PadLeft(2, '0');
            // "0", "1" and "2" get the prefixes IS, OS and CS. Any other type gets no letters and
            // is searched by the date part alone.
            if (strIOType.Trim() == "0")
            {
                num = "IS" + num;
            }
            else if (strIOType.Trim() == "1")
            {
                num = "OS" + num;
            }
            else if (strIOType.Trim() == "2")
            {
                num = "CS" + num;
            }
            string sql = string.Empty;
            // The maximum is taken as a string among numbers of the same type and prefix. That
            // ordering matches numeric order only while every suffix has the same six-digit width.
            sql = @"select MAX(IONumber) IONumber from BizStoreIO where IOType = @IOType AND IONumber LIKE @IONumber";
            SugarParameter[] paramter = new SugarParameter[]
            {
                new SugarParameter("@IOType", strIOType.Trim()),
                new SugarParameter("@IONumber", num + "%")
            };
            DataTable dt = dal.QueryDataTable(sql, paramter);
            // An aggregate query returns one row even when nothing matches; its DBNull value reads
            // back as an empty string, which starts the sequence at 000001. A maximum ending in
            // 000041 gives 000042. If the table is null or has no rows, only the bare prefix is
            // returned.
            if (dt != null && dt.Rows.Count > 0)
            {
                strReturn = dt.Rows[0]["IONumber"].ToString().Trim();
                if (strReturn.Trim() == string.Empty)
                {
                    num = num + "000001";
                }
                else
                {
                    // The sequence is taken from the last six characters and parsed as an int.
                    // Those characters must therefore be digits, or Convert.ToInt32 throws.
                    strReturn = strReturn.Substring(strReturn.Length - 6, 6);
                    strReturn = Convert.ToString(Convert.ToInt32(strReturn) + 1).PadLeft(6, '0');
                    num = num + strReturn;
                }
            }
            return num;
        }

        public string GetNewRNNumber()
        {
            // This builds a receiving-note number the same way as GetNewIONumber, but with the
            // fixed prefix RN and no type filter. The LIKE text is concatenated into the query,
            // but it comes only from the fixed prefix and the current date. ScanInStoreOperation
            // uses only the first six characters of the result.
            BaseBLL<BizReceivingNote> dal = new BaseBLL<BizReceivingNote>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string num = string.Empty;
            string strReturn = string.Empty;
            num = DateTime.Now.Year.ToString().Substring(2, 2) + DateTime.Now.Month.ToString().PadLeft(2, '0');
            num = "RN" + num;
            string sql = string.Empty;
            sql = @"select MAX(RNNumber) RNNumber from BizReceivingNote where RNNumber LIKE '" + num + @"%'";
            DataTable dt = dal.QueryDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                strReturn = dt.Rows[0]["RNNumber"].ToString().Trim();
                if (strReturn.Trim() == string.Empty)
                {
                    num = num + "000001";
                }
                else
                {
                    strReturn = strReturn.Substring(strReturn.Length - 6, 6);
                    strReturn = Convert.ToString(Convert.ToInt32(strReturn) + 1).PadLeft(6, '0');
                    num = num + strReturn;
                }
            }
            return num;
        }

        /// <summary>
        /// 转义动态SQL中嵌套两层字符串的值
        /// </summary>
        private static string EscapeNestedSqlValue(string value)
        {
            // Each quote becomes four because the value sits inside a literal that is itself
            // inside a string literal executed later by exec. O'Neil becomes O''''Neil in the
            // batch, O''Neil once assigned to @SqlCondition, and O'Neil when exec parses it. A
            // null input is returned unchanged.
            return value == null ? value : value.Replace("'", "''''");
        }

        /// <summary>
        /// 转义SQL字符串中的值
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Used where the value goes straight into one SQL literal, so doubling each quote once
            // is enough. A null input is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }


        /// <summary>
        /// 获取收货单列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DataListResponse<BizReceivingNoteResponseModel> GetReceivingNoteList(QueryReceivingNoteRequest request)
        {
            // Builds one T-SQL batch that collects filter text in @SqlCondition and the final
            // query in @ExecSql, then runs it with exec. The first result set is one page of rows
            // and the second is the total count.
            BaseBLL<BizReceivingNoteResponseModel> dal = new BaseBLL<BizReceivingNoteResponseModel>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<BizReceivingNoteResponseModel> response = new DataListResponse<BizReceivingNoteResponseModel>();

            // {0} takes an optional TOP clause and {1} the column list. "where 1=1" lets every
            // condition be appended uniformly as " and ...". The inner join to detail gives one
            // row per detail. The left joins keep notes whose FNSKU no longer matches inventory or
            // a listing, with a null Subject and ImageUrl.
            String sql = @"select {0} {1} from BizReceivingNote r 
                                   inner join BizReceivingNoteDetail rd on r.RecordID = rd.PRecordID
                                   left join Amazon_FBA_Inventory a on a.sellerID=rd.SellerID and a.fnsku=rd.FNSKU
                                   left join Amazon_Listing b on a.sellerID=b.SellerID and a.sku=b.SellerSKU where 1=1 ";
            String col = @" r.*,rd.RecordID as DetailRecordID,rd.SellerID,rd.FNSKU,rd.Qty,b.ItemName as Subject,b.SmallImageUrl as ImageUrl ";
            string order = " order by r.InputDate desc,r.RNNumber desc  ";
            StringBuilder strSqlBuilder = new StringBuilder();
            // set nocount on keeps row-count messages out of the batch's output, so only the
            // SELECT result sets come back.
            strSqlBuilder.Append($"set nocount on\n");
            strSqlBuilder.Append($"declare @ExecSql varchar(max)\n");
            strSqlBuilder.Append($"declare @SqlCondition varchar(max)\n");
            strSqlBuilder.Append($"set @ExecSql = ''  --初始化\n");
            strSqlBuilder.Append($"set @SqlCondition = ''  --初始化\n");

            if (StringHelper.IsNotNull(request.FNSKU))
            {
                // Filters are trimmed and wrapped in %...% for a substring match, with quotes
                // doubled twice because the text is a literal inside the @SqlCondition literal.
                strSqlBuilder.Append($"set @SqlCondition = @SqlCondition + ' and rd.FNSKU like ''%{EscapeNestedSqlValue(request.FNSKU.Trim())}%'''\n");
            }
            if (StringHelper.IsNotNull(request.RNNumber))
            {
                strSqlBuilder.Append($"set @SqlCondition = @SqlCondition + ' and r.RNNumber like ''%{EscapeNestedSqlValue(request.RNNumber.Trim())}%'''\n");
            }
            if (StringHelper.IsNotNull(request.ProductCode))
            {
                // A detail matches the ProductCode filter when any one of its product rows
                // contains the text, so the listing stays at one row per detail.
                strSqlBuilder.Append($"set @SqlCondition = @SqlCondition + ' and exists(select 1 from BizReceivingNoteProduct rp where rp.PRecordID=rd.RecordID and rp.ProductCode like ''%{EscapeNestedSqlValue(request.ProductCode.Trim())}%'')'\n");

            }
            if (request.SellerIDList != null && request.SellerIDList.Count > 0)
            {
                // The IDs are joined into an IN list written with doubled quotes. ["A","B"]
                // becomes in (''A'',''B'') in the batch, and in ('A','B') when exec runs it. Only
                // a null or empty list skips this filter.
                strSqlBuilder.Append($"set @SqlCondition = @SqlCondition + ' and rd.SellerID in (''{string.Join("'',''", request.SellerIDList.Select(s => EscapeNestedSqlValue(s)).ToArray())}'')'\n");
            }
            if (request.StoreIDList != null && request.StoreIDList.Count > 0)
            {
                strSqlBuilder.Append($"set @SqlCondition = @SqlCondition + ' and r.StoreID in (''{string.Join("'',''", request.StoreIDList.Select(s => EscapeNestedSqlValue(s)).ToArray())}'')'\n");
            }
            if (StringHelper.IsNotNull(request.Status))
            {
                // Status "1" selects canceled notes. Status "0" selects notes that are not
                // canceled and have an AccountUserID. Any other value adds no status filter.
                if (request.Status.Trim() == "1")
                {
                    strSqlBuilder.Append($"set @SqlCondition = @SqlCondition + ' and isnull(r.IsCanceled,'''') =''1'' '\n");
                }
                else if (request.Status.Trim() == "0")
                {
                    strSqlBuilder.Append($"set @SqlCondition = @SqlCondition + ' and isnull(r.IsCanceled,'''') <>''1'' and isnull(r.AccountUserID,'''') !='''' '\n");
                }
            }

            //拼接SQL查询条件
            strSqlBuilder.Append($"set @ExecSql = '{String.Format(sql, request.PageNum == 0 ? "" : "top ' + str(" + request.PageSize.ToString() + ") + '", col)}'\n");

            // PageNum 0 leaves out TOP and returns every matching row. Otherwise TOP PageSize is
            // applied. Pages 0 and 1 add only the conditions and order. A later page also excludes
            // the RecordIDs from the first (PageNum − 1) × PageSize rows in the same order. For
            // PageNum 3 and PageSize 20, the first 40 are excluded and the next 20 returned.
            if (request.PageNum <= 1)
            {
                strSqlBuilder.Append($"set @ExecSql = @ExecSql + @SqlCondition + '{order}'\n");
            }
            else
            {
                strSqlBuilder.Append($"set @ExecSql = @ExecSql + ' and  r.RecordID not in ({String.Format(sql, "top ' + str((" + request.PageNum.ToString() + " - 1) * " + request.PageSize.ToString() + ") + '", "r.RecordID")}' + @SqlCondition + '{order})' + @SqlCondition + '{order}'\n");
            }

            // The count query is appended to the same exec string, which makes it the second
            // result set. It counts detail rows matching the same conditions, regardless of
            // paging.
            strSqlBuilder.Append($" set @ExecSql = @ExecSql + ' {String.Format(sql, "", "count(1)")}' + @SqlCondition \n");
            strSqlBuilder.Append($"exec(@ExecSql)\n");
            try
            {
                DataSet ds = dal.GetDataSetAll(strSqlBuilder.ToString());
                // The count column has no alias, so it is read by the name column1 from the second
                // table. The rows come from the first table.
                response.Total = (int)ds.Tables[1].Rows[0]["column1"];
                response.List = ds.Tables[0].ToDataList<BizReceivingNoteResponseModel>();
            }
            catch (Exception ex)
            {
                // Any database or mapping exception is passed on to the caller unchanged in type.
                throw ex;
            }

            return response;
        }

        public List<BizReceivingNoteProduct> GetProductsByDetailRecordIDList(List<string> idList)
        {
            // Returns the product rows, with each product's image, for the given detail IDs, such
            // as the DetailRecordID values from GetReceivingNoteList. An empty list returns an
            // empty result without querying, and a null list throws on Count. IDs are escaped for
            // a single literal level because this SQL is run directly rather than through exec.
            BaseBLL<BizReceivingNoteProduct> dal = new BaseBLL<BizReceivingNoteProduct>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            List<BizReceivingNoteProduct> list = new List<BizReceivingNoteProduct>();

            if (idList.Count > 0)
            {
                string sql = $@" select rp.*,p.ImageUrl1 as ImageUrl from BizReceivingNoteProduct rp left join BizProductItem p on p.ProductCode = rp.ProductCode where rp.PRecordID in ('{string.Join($@"','", idList.Select(s => EscapeSqlValue(s)).ToArray())}')";
                var ds = dal.GetDataSetAll(sql);
                list = ds.Tables[0].ToDataList<BizReceivingNoteProduct>();
            }

            return list;
        }

        /// <summary>
        /// 导出收货单列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DataTable ExportReceivingNoteList(QueryReceivingNoteRequest request)
        {
            // Applies the same filters as GetReceivingNoteList, but with no paging and no count.
            // It adds an inner join to product rows, so each product of each detail becomes a row,
            // and notes without product rows drop out. Columns carry display aliases for use as
            // export headers.
            BaseBLL<BizReceivingNoteResponseModel> dal = new BaseBLL<BizReceivingNoteResponseModel>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            string sqlBack = @"select {0} {1} from BizReceivingNote r 
                                   inner join BizReceivingNoteDetail rd on r.RecordID = rd.PRecordID
                                   inner join BizReceivingNoteProduct rp on rp.PRecordID=rd.RecordID
                                   left join Amazon_FBA_Inventory a on a.sellerID=rd.SellerID and a.fnsku=rd.FNSKU
                                   left join Amazon_Listing b on a.sellerID=b.SellerID and a.sku=b.SellerSKU where 1=1 ";
            // Quotes in the column list are doubled because it is placed inside the @ExecSql
            // literal. The product quantity is scanned Qty × RelativeQty. The status text follows
            // the same rule as the Status filter: canceled first, then accounted, otherwise empty.
            string col = @" r.RNNumber as 收货单号,r.StoreID as 收货仓库,rd.SellerID as 店铺,rd.FNSKU,b.ItemName as 标题,rd.Qty as 收货数量,rp.ProductCode as 产品编号,rd.Qty*rp.RelativeQty as 产品收货数量,
                                      case when isnull(r.IsCanceled,'''') =''1'' then ''已撤销'' else case when isnull(r.AccountUserID,'''') !='''' then ''已收货'' else '''' end end as 状态,
                                      r.AccountUserID,r.AccountDate as 收货日期 ";
            string order = " order by r.InputDate desc,r.RNNumber desc  ";
            StringBuilder strSqlBuilder = new StringBuilder();
            strSqlBuilder.Append($"set nocount on\n");
            strSqlBuilder.Append($"declare @ExecSql varchar(max)\n");
            strSqlBuilder.Append($"declare @SqlCondition varchar(max)\n");
            strSqlBuilder.Append($"set @ExecSql = ''  --初始化\n");
            strSqlBuilder.Append($"set @SqlCondition = ''  --初始化\n");

            if (StringHelper.IsNotNull(request.FNSKU))
            {
                strSqlBuilder.Append($"set @SqlCondition = @SqlCondition + ' and rd.FNSKU like ''%{EscapeNestedSqlValue(request.FNSKU.Trim())}%'''\n");
            }
            if (StringHelper.IsNotNull(request.RNNumber))
            {
                strSqlBuilder.Append($"set @SqlCondition = @SqlCondition + ' and r.RNNumber like ''%{EscapeNestedSqlValue(request.RNNumber.Trim())}%'''\n");
            }
            if (StringHelper.IsNotNull(request.ProductCode))
            {
                strSqlBuilder.Append($"set @SqlCondition = @SqlCondition + ' and exists(select 1 from BizReceivingNoteProduct rp where rp.PRecordID=rd.RecordID and rp.ProductCode like ''%{EscapeNestedSqlValue(request.ProductCode.Trim())}%'')'\n");
            }
            if (request.SellerIDList != null && request.SellerIDList.Count > 0)
            {
                strSqlBuilder.Append($"set @SqlCondition = @SqlCondition + ' and rd.SellerID in (''{string.Join("'',''", request.SellerIDList.Select(s => EscapeNestedSqlValue(s)).ToArray())}'')'\n");
            }
            if (request.StoreIDList != null && request.StoreIDList.Count > 0)
            {
                strSqlBuilder.Append($"set @SqlCondition = @SqlCondition + ' and r.StoreID in (''{string.Join("'',''", request.StoreIDList.Select(s => EscapeNestedSqlValue(s)).ToArray())}'')'\n");
            }
            if (StringHelper.IsNotNull(request.Status))
            {
                if (request.Status.Trim() == "1")
                {
                    strSqlBuilder.Append($"set @SqlCondition = @SqlCondition + ' and isnull(r.IsCanceled,'''') =''1'' '\n");
                }
                else if (request.Status.Trim() == "0")
                {
                    strSqlBuilder.Append($"set @SqlCondition = @SqlCondition + ' and isnull(r.IsCanceled,'''') <>''1'' and isnull(r.AccountUserID,'''') !='''' '\n");
                }
            }

            //拼接SQL查询条件
            strSqlBuilder.Append($"set @ExecSql = '{String.Format(sqlBack, "", col)}'\n");

            // Filter text is appended and the whole result is ordered newest first, by InputDate
            // and then RNNumber.
            strSqlBuilder.Append($"set @ExecSql = @ExecSql + @SqlCondition + '{order}'\n");
            strSqlBuilder.Append($"exec(@ExecSql)\n");
            try
            {
                return dal.QueryDataTable(strSqlBuilder.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable ExportReceivingNoteListBySelectList(List<string> idList)
        {
            // Produces the same export rows as ExportReceivingNoteList, limited to the given
            // receiving-note RecordIDs. A null or empty list adds no condition, so every note is
            // exported.
            BaseBLL<BizReceivingNoteResponseModel> dal = new BaseBLL<BizReceivingNoteResponseModel>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            string sqlBack = @"select {0} {1} from BizReceivingNote r 
                                   inner join BizReceivingNoteDetail rd on r.RecordID = rd.PRecordID
                                   inner join BizReceivingNoteProduct rp on rp.PRecordID=rd.RecordID
                                   left join Amazon_FBA_Inventory a on a.sellerID=rd.SellerID and a.fnsku=rd.FNSKU
                                   left join Amazon_Listing b on a.sellerID=b.SellerID and a.sku=b.SellerSKU where 1=1 ";
            string col = @" r.RNNumber as 收货单号,r.StoreID as 收货仓库,rd.SellerID as 店铺,rd.FNSKU,b.ItemName as 标题,rd.Qty as 收货数量,rp.ProductCode as 产品编号,rd.Qty*rp.RelativeQty as 产品收货数量,
                                      case when isnull(r.IsCanceled,'''') =''1'' then ''已撤销'' else case when isnull(r.AccountUserID,'''') !='''' then ''已收货'' else '''' end end as 状态,
                                      r.AccountUserID,r.AccountDate as 收货日期 ";
            string order = " order by r.InputDate desc,r.RNNumber desc  ";
            StringBuilder strSqlBuilder = new StringBuilder();
            strSqlBuilder.Append($"set nocount on\n");
            strSqlBuilder.Append($"declare @ExecSql varchar(max)\n");
            strSqlBuilder.Append($"declare @SqlCondition varchar(max)\n");
            strSqlBuilder.Append($"set @ExecSql = ''  --初始化\n");
            strSqlBuilder.Append($"set @SqlCondition = ''  --初始化\n");

            if (idList != null && idList.Count > 0)
            {
                // The note IDs go into an IN list through EscapeNestedSqlValue, because they pass
                // through two literal levels before exec runs.
                strSqlBuilder.Append($"set @SqlCondition = @SqlCondition + ' and r.RecordID in (''{string.Join("'',''", idList.Select(s => EscapeNestedSqlValue(s)).ToArray())}'')'\n");
            }


            //拼接SQL查询条件
            strSqlBuilder.Append($"set @ExecSql = '{String.Format(sqlBack, "", col)}'\n");

            strSqlBuilder.Append($"set @ExecSql = @ExecSql + @SqlCondition + '{order}'\n");
            strSqlBuilder.Append($"exec(@ExecSql)\n");
            try
            {
                return dal.QueryDataTable(strSqlBuilder.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        //根据收货单ID获取数据
        public DataTable GetReceivingNoteInfo(string recordId)
        {
            // Returns one row per detail of the inbound document whose SourceNO is this note's
            // RNNumber, with IOType 0, DoType 70 and not canceled. These are the values
            // ScanInStoreOperation writes. Left joins keep one row with null document columns when
            // no such document exists, and an unknown recordId returns no rows. Note-level fields
            // repeat on every row.
            BaseBLL<ScanReceiptModel> dal = new BaseBLL<ScanReceiptModel>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string sql = $@"  select r.RNNumber,r.AccountUserID,r.IsCanceled,a.RecordID as IORecordID,a.IONumber,a.StoreID,b.ProductCode,b.CurrencyCode,b.Price,b.Qty from BizReceivingNote r
                            left join BizStoreIO a on r.RNNumber=a.SourceNO and a.IOType=0 and a.DoType=70 and isnull(a.IsCanceled,'')<>'1'
                            left join BizStoreIODetail b on a.RecordID=b.IORecordID
                            where r.RecordID=@RecordID  ";
            SugarParameter[] paraters = new SugarParameter[]
            {
                new SugarParameter("@RecordID",recordId)
            };

            return dal.QueryDataTable(sql, paraters);
        }

        /// <summary>
        /// 获取配置 是否允许负库存出库
        /// </summary>
        /// <returns></returns>
        public string GetIsNegativeOutStore()
        {
            // Returns the trimmed ParaValue of the IsNegativeOutStore parameter, or an empty
            // string when the parameter row is missing.
            BaseBLL<ScanReceiptModel> dal = new BaseBLL<ScanReceiptModel>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string sql = @"select ParaValue from SystemParameter where ParaID='IsNegativeOutStore'";
            DataTable dt = dal.QueryDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.Rows[0][0].ToString().Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// 撤销收货
        /// </summary>
        /// <param name="idList"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public ReturnResponse CancelInStoreOperation(List<string> idList, string userId)
        {
            // Each note is reversed in its own transaction, so one note's failure does not undo
            // others. Every problem is collected in returnList, and any entry makes the overall
            // response a failure.
            ReturnResponse response = new ReturnResponse();
            List<string> returnList = new List<string>();
            foreach (string id in idList)
            {
                List<ExcuteData> lstSql = new List<ExcuteData>();
                List<string> returnChildList = new List<string>();
                // An ID with no matching note returns no rows and is skipped without any message.
                DataTable dt = GetReceivingNoteInfo(id);
                if (dt != null && dt.Rows.Count > 0)
                {
                    string RNNumber = dt.Rows[0]["RNNumber"].ToString().Trim();
                    // An already canceled note, or one never confirmed (empty AccountUserID), is
                    // reported and skipped. This check stops a note from being reversed twice,
                    // because the note is flagged canceled as the last queued step.
                    if (dt.Rows[0]["IsCanceled"].ToString().Trim() == "1")
                    {
                        returnList.Add("收货单号为: " + RNNumber + " 的单据已撤销收货");
                        continue;
                    }
                    else if (dt.Rows[0]["AccountUserID"].ToString().Trim() == string.Empty)
                    {
                        returnList.Add("收货单号为: " + RNNumber + " 的单据未确认收货");
                        continue;
                    }

                    #region 插入出库单

                    //出库单主单生成
                    string recordID = DefaultFunction.GetGuid();
                    // The reversal gets a new outbound (type "1") number. It is inserted already
                    // checked and accounted, with SourceNO pointing at the inbound document being
                    // reversed.
                    string ioNumber = GetNewIONumber("1");
                    string sql1 = $@"insert into BizStoreIO(RecordID,IONumber,IOType,DoType,StoreID,InputUserID,InputDate,UpdateUserID,UpdateDate,Remark,InStoreStatus,CheckUserID,CheckDate,AccountUserID,AccountDate,SourceNO) select @recordID,@ioNumber,@ioType,@doType,@storeID,@userID,getDate(),@userID,getDate(),@remark,@InStoreStatus,@userID,getDate(),@userID,getDate(),@SourceNO";
                    SqlParameter[] parameter = new SqlParameter[]
                    {
                        new SqlParameter("@recordID",recordID),
                        new SqlParameter("@ioNumber",ioNumber),
                        new SqlParameter("@ioType","1"),
                        new SqlParameter("@doType","71"),
                        new SqlParameter("@storeID",dt.Rows[0]["StoreID"].ToString().Trim()),
                        new SqlParameter("@userID",userId),
                        new SqlParameter("@remark","收货单号：" + RNNumber + " 撤销收货 " + DateTime.Now.ToString()),
                        new SqlParameter("@InStoreStatus",1),
                        new SqlParameter("@SourceNO",dt.Rows[0]["IONumber"].ToString().Trim())
                    };
                    lstSql.Add(new ExcuteData(sql1, parameter));

                    //修改原入库单为已撤销
                    string sqlupdate = @"update BizStoreIO set IsCanceled='1',Remark=Remark+@Remark where RecordID=@RecordID ";
                    // The inbound document is flagged canceled and its Remark gets a timestamp
                    // appended. It will then no longer match the join in GetReceivingNoteInfo.
                    SqlParameter[] parametsud = new SqlParameter[]
                    {
                      new SqlParameter("@Remark","【已撤销】" + DateTime.Now.ToString()),
                      new SqlParameter("@RecordID",dt.Rows[0]["IORecordID"].ToString().Trim())
                    };
                    lstSql.Add(new ExcuteData(sqlupdate, parametsud));

                    //出库单详情
                    foreach (DataRow row in dt.Rows)
                    {
                        string recordDetailID = DefaultFunction.GetGuid();
                        // The current stock is read directly, outside the pending transaction, for
                        // this product and store. A missing BizStore row is treated as 0. The
                        // query text is escaped for one literal level.
                        object val = SqlHelper.ExecuteScalar(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), CommandType.Text, "select Qty from BizStore where ProductCode = '" + EscapeSqlValue(row["ProductCode"].ToString()) + "' and StoreID='" + EscapeSqlValue(row["StoreID"].ToString().Trim()) + "'");
                        string sumQty = val == null ? "0" : val.ToString();
                        // Only stock of zero or below is reported; a positive stock smaller than
                        // the received quantity still proceeds. With 4 on hand and 6 received,
                        // begQty is 4 and endQty is −2.
                        if (Convert.ToInt32(sumQty) <= 0)
                        {
                            returnChildList.Add("收货单号为: " + RNNumber + " 的单据对应的产品编号: " + row["ProductCode"].ToString() + " 库存不足");
                        }

                        string endQty = (Convert.ToInt32(sumQty) - Convert.ToInt32(row["Qty"].ToString())).ToString();

                        // Qty and Price are copied from the inbound detail, so SumPrice is their
                        // product. Because CurrencyCode is copied too, AddStoreOfOutStore replaces
                        // the price only when it is 0.
                        double qty = (double.Parse(row["Qty"].ToString().Trim()));
                        double price = (double.Parse(row["Price"].ToString().Trim()));
                        string sql2 = $@"insert into BizStoreIODetail(RecordID,IORecordID,ProductCode,Qty,Price,CurrencyCode,SumPrice,begQty,endQty) select @recordDetailID,@recordID,@productCode,@qty,@Price,@CurrencyCode,@SumPrice,@begQty,@endQty";
                        SqlParameter[] parameter2 = new SqlParameter[]
                        {
                            new SqlParameter("@recordDetailID",recordDetailID),
                            new SqlParameter("@recordID",recordID),
                            new SqlParameter("@productCode",row["ProductCode"].ToString().Trim()),
                            new SqlParameter("@qty",row["Qty"].ToString().Trim()),
                            new SqlParameter("@Price",row["Price"].ToString().Trim()),
                            new SqlParameter("@CurrencyCode",row["CurrencyCode"].ToString().Trim()),
                            new SqlParameter("@SumPrice",qty*price),
                            new SqlParameter("@begQty",sumQty),
                            new SqlParameter("@endQty",endQty),
                        };
                        lstSql.Add(new ExcuteData(sql2, parameter2));
                    }

                    //更新产品成本及库存
                    lstSql.Add(AddStoreOfOutStore(ioNumber, userId));

                    //添加日志
                    string recordId = DefaultFunction.GetGuid();
                    string desc = "用户“" + userId + "”撤销了收货单号为“" + RNNumber + "”的收货操作";
                    string sql3 = "insert into SystemLog(RecordID,OperDate,UserID,ip,MAC,Description) select @recordId,GETDATE(),@userID,@ip,'',@desc";
                    SqlParameter[] parameter4 = new SqlParameter[]
                    {
                        new SqlParameter("@recordId",recordId),
                        new SqlParameter("@userID",userId),
                        new SqlParameter("@desc",desc),
                        new SqlParameter("@ip",HttpContext.Current.Request.UserHostAddress)
                    };
                    lstSql.Add(new ExcuteData(sql3, parameter4));

                    #endregion

                    //最后修改收货单状态
                    string sqlreceiptnote = @"update BizReceivingNote set IsCanceled='1' where RecordID=@RecordID ";
                    // The note is flagged canceled as the last statement, so it is committed only
                    // together with the stock reversal.
                    SqlParameter[] para = new SqlParameter[]
                    {
                      new SqlParameter("@RecordID",id)
                    };
                    lstSql.Add(new ExcuteData(sqlreceiptnote, para));


                    // If any product lacked stock, every statement queued for this note is
                    // discarded, and nothing is written for it.
                    if (returnChildList.Count > 0)
                    {
                        returnList.AddRange(returnChildList);
                        continue;
                    }
                    else
                    {
                        //执行数据库事务
                        try
                        {
                            // A failed transaction rolls back only this note. Notes already
                            // processed stay committed, and the loop continues with the next ID.
                            ExcuteData.ExecuteSqlTrans(lstSql, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                        }
                        catch
                        {
                            returnList.Add("收货单号为: " + RNNumber + " 的单据撤销收货失败");
                        }
                    }
                }
            }

            if (returnList.Count > 0)
            {
                // Messages are joined with a full-width semicolon. The response is a failure even
                // when other notes in the same call were reversed successfully.
                response.IsSuccess = false;
                response.MessageData = string.Join("；", returnList.ToArray()) + "；请检查后重试！";
                return response;
            }

            response.IsSuccess = true;
            response.MessageData = "操作成功";
            return response;
        }

        /// <summary>
        /// 出库与冲减库存子过程
        /// </summary>
        /// <param name="IONumber"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public ExcuteData AddStoreOfOutStore(string IONumber, string UserID)
        {
            // Builds, but does not run, the batch that deducts an outbound document's stock. The
            // caller must queue it after the document's detail rows and execute it in the same
            // transaction.
            SqlParameter[] parameter = new SqlParameter[]
            {
                 new SqlParameter("@IONumber", SqlDbType.VarChar, 50),
                 new SqlParameter("@UserID", UserID)
            };
            // @IONumber is typed VarChar(50) and given its value after construction, while @UserID
            // takes its type from the value.
            parameter[0].Value = IONumber;

            // If the log already holds this document, the quantities logged under its latest
            // IOTimes are first added back, and then a new IOTimes is used. A first call finds 0,
            // restores nothing and logs with 1. A second call restores the amounts logged with 1,
            // logs with 2 and deducts again, so the net result is one deduction. Details with no
            // currency or a zero price then take the store's ProductCost if it is positive, else
            // BuyPrice. Existing stock is reduced, missing BizStore rows are inserted with
            // negative quantities, and positive average costs are written back.
            string excuteSql = $@"
                        --取出本库存单中最后一次冲减的记录
                        declare @IOTimes int=0
                        select  @IOTimes=isnull(max(IOTimes),0) from BizStoreLog where IONumber = @IONumber
                        if(@IOTimes>0) begin
                        update b set b.Qty=b.Qty+ISNULL(a.Qty,0),b.QtyBad=b.QtyBad+isnull(a.QtyBad,0),b.UpdateDate=getDate() from 
                        (select StoreID,ProductCode,SUM(Qty) Qty,SUM(QtyBad) QtyBad from BizStoreLog where IONumber=@IONumber and IOTimes=@IOTimes
                        group by StoreID,ProductCode
                        ) a inner join BizStore b on a.StoreID=b.StoreID and a.ProductCode=b.ProductCode
                        end
                        set @IOTimes=isnull(@IOTimes,0)+1

                         --更新出库单产品成本
                        update BizStoreIODetail set Price=case when o.RecordID is null or isnull(o.ProductCost,0)<=0 then ISNULL(c.BuyPrice,0) else o.ProductCost end,
                        SumPrice=case when o.RecordID is null or isnull(o.ProductCost,0)<=0 then ISNULL(c.BuyPrice,0)*b.Qty else o.ProductCost*b.Qty end,CurrencyCode='003',
                        AvgProductCost=case when o.RecordID is null or isnull(o.ProductCost,0)<=0 then ISNULL(c.BuyPrice,0) else o.ProductCost end 
                        From BizStoreIO a 
                        inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        left join BizProductItem c on b.ProductCode=c.ProductCode
                        left join BizStore o on o.ProductCode=b.ProductCode and o.StoreID=a.StoreID
                        where a.IONumber=@IONumber and (ISNULL(b.CurrencyCode,'')='' or IsNull(b.Price,0)=0)

                        --写入库存日志
                        INSERT INTO BizStoreLog(StoreID,IOType,IONumber,ProductCode,Qty,IOTimes,UpdateUserID,ProductCost,QtyBad)
                        select a.StoreID,a.IOType,a.IONumber,b.ProductCode,b.Qty,@IOTimes,@UserID,isnull(b.AvgProductCost,0),ISNULL(b.QtyBad,0) From BizStoreIO a inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        where a.IONumber=@IONumber

                        --更新库存
                        update BizStore set Qty=c.Qty-ISNULL(b.Qty,0),QtyBad=c.QtyBad-ISNULL(b.QtyBad,0),UpdateDate=getDate(),UpdateUserID=@UserID From(
                        select a.StoreID,b.ProductCode,SUM(b.Qty) Qty,SUM(b.QtyBad) QtyBad from  BizStoreIO a 
                        inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        where a.IONumber=@IONumber
                        group by a.StoreID,b.ProductCode
                        ) b inner join BizStore c on b.StoreID=c.StoreID and b.ProductCode =c.ProductCode

                        INSERT INTO BizStore(RecordID,ProductCode,StoreID,Qty,UpdateUserID,UpdateDate,ProductCost,QtyBad,InputDate,InputUserID)
                        select replace(lower(NEWID()),'-',''),a.ProductCode,a.StoreID,-a.Qty,@UserID,GETDATE(),0,-ISNULL(a.QtyBad,0),GETDATE(),@UserID From(
                        select a.StoreID,b.ProductCode,SUM(b.Qty) Qty,SUM(b.QtyBad) QtyBad from  BizStoreIO a 
                        inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        where a.IONumber=@IONumber
                        group by a.StoreID,b.ProductCode
                        ) a left join BizStore c on a.StoreID=c.StoreID and a.ProductCode =c.ProductCode
                        where c.RecordID is null

                        --更新库存加权平均成本
                        update BizStore set ProductCost=b.AvgProductCost From BizStoreIO a 
                        inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        inner join  BizStore c on a.StoreID=c.StoreID and b.ProductCode =c.ProductCode
                        where a.IONumber=@IONumber and b.AvgProductCost>0 ";
            // The SQL and parameters are returned together in one ExcuteData, so the caller can
            // add them to its statement list.
            ExcuteData model = new ExcuteData()
            {
                Paramters = parameter,
                ExcuteSql = excuteSql
            };

            return model;
        }
    }
}
