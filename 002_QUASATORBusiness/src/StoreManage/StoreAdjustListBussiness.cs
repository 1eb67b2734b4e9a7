/*
 * Handles stock adjustment orders: paged listing and export queries, checking a submitted order,
 * saving it, reading one back, and issuing order numbers. The read queries are built as SQL text,
 * with caller values quoted through EscapeSql, while saving uses parameterized statements.
 * AddStoreAdjust gives the order a new id, a number from GetNewSANumber and the user, then splits
 * its lines into one inbound and one outbound BizStoreIO record through BuildInOutStoreModel and
 * BuildInOutStoreDetailsModel, and hands every insert in one list to ExecuteSqlTrans. Each IO
 * record's SourceNO holds the order number, which is how ExportBySearch joins them back. Database
 * access uses the connection string held in the shared tokenResponse.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.Response;
using QUASATOR.Model.StoreManage;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace QUASATOR.Business.StoreManage
{
    /// <summary>
    /// Holds no state of its own beyond the tokenResponse inherited from BaseBussiness; every query
    /// decodes the connection string from it through DefaultFunction.ToDBConneactionDESDecrype
    /// before use.
    /// </summary>
    public class StoreAdjustListBussiness : BaseBussiness
    {
        public StoreAdjustListBussiness()
        {
            // Writes MainDBConn into the inherited tokenResponse instance rather than creating a
            // new one.
            tokenResponse.DBconnstr = MainDBConn;
        }

        public StoreAdjustListBussiness(TokenResponse token)
        {
            // Replaces the inherited token, so all later queries use this token's connection
            // string.
            tokenResponse = token;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; a null input returns null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        public DataListResponse<BizStoreAdjust> GetStoreAdjustList(Model.StoreManage.Request.QueryStoreAdjustListRequest req)
        {
            // The boolean passed to BaseBLL is false in every method here.
            BaseBLL<BizStoreAdjust> Bll = new BaseBLL<BizStoreAdjust>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<BizStoreAdjust> rep = new DataListResponse<BizStoreAdjust>();
            string select = "select {0} from BizStoreAdjust where 1=1 ";
            string selectfield = " * ";
            StringBuilder sbWhere = new StringBuilder();
            // The "where 1=1" lets each optional filter below start with " and " whatever filters
            // come before it.
            sbWhere.AppendFormat(select, selectfield);
            if (StringHelper.IsNotNull(req.SANumber))
            {
                sbWhere.Append($" and SANumber like '%{EscapeSql(req.SANumber.Trim())}%' ");
            }
            if (StringHelper.IsNotNull(req.Store))
            {
                sbWhere.Append($" and StoreID like '%{EscapeSql(req.Store.Trim())}%' ");
            }
            if (StringHelper.IsNotNull(req.ProductCode))
            {
                // Matches orders that have at least one detail line whose product code contains
                // the text, so the list still shows one row per order.
                sbWhere.Append($" and RecordID IN (select PRecordID from BizStoreAdjustDetail WHERE ProductCode like '%{EscapeSql(req.ProductCode.Trim())}%') ");
            }
            if (StringHelper.IsNotNull(req.InputDateFrom))
            {
                // Dates are compared as quoted text, so SQL Server converts them to the InputDate
                // column's type.
                sbWhere.Append($" and InputDate >= '{EscapeSql(req.InputDateFrom.Trim())}' ");
            }
            if (StringHelper.IsNotNull(req.InputDateTo))
            {
                sbWhere.Append($" and InputDate <= '{EscapeSql(req.InputDateTo.Trim())}' ");
            }
            // Numbers the filtered rows newest order number first, then by date, so paging below
            // has a stable order.
            string sqlAll = " select row_number() over ( order by K.SANumber desc, K.InputDate desc ) as RowNumber,k.* from(" + sbWhere.ToString() + ") k ";
            // Keeps rows in the range ((PageNum-1)*PageSize, PageNum*PageSize]; for PageNum 2 and
            // PageSize 20 that is rows 21 to 40. PageNum 0 or less gives a range with no rows.
            string sql = " select * from (" + sqlAll + ") m where  m.RowNumber > " + ((req.PageNum - 1) * req.PageSize).ToString() + " and m.RowNumber <= " + (req.PageSize * req.PageNum).ToString()
                         + " ;";
            // A second statement counts every matching row without paging, so one round trip
            // returns two result sets.
            sql = sql + "  select  count(1) as Count from(" + sbWhere.ToString() + ") k; ";

            try
            {
                DataSet ds = Bll.GetDataSetAll(sql);
                // Tables[1] is the count from the second statement and Tables[0] the requested
                // page; the order matches the statement order in sql.
                rep.Total = (int)ds.Tables[1].Rows[0]["Count"];
                rep.List = ds.Tables[0].ToDataList<BizStoreAdjust>();
                return rep;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        public System.Data.DataTable ExportBySearch(Model.StoreManage.Request.QueryStoreAdjustListRequest req)
        {
            BaseBLL<BizStoreAdjust> Bll = new BaseBLL<BizStoreAdjust>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Returns one row per detail line rather than per order. BizStoreIO is matched on
            // SourceNO equal to the order number and on IOType 0 for In lines or 1 for Out lines,
            // the same values BuildInOutStoreModel writes, so each line shows only the IO number
            // of its own direction. Any Type other than 'Out' takes the else branch of the type
            // column.
            string select = @"select b.SANumber as '调剂单号',
                                case when a.Type='Out' then o.IONumber else '' end as '出库单号',
                                case when a.Type='In' then o.IONumber else '' end as '入库单号',
                                b.StoreID as '调剂仓库',a.ProductCode as '产品编号',a.ParentProductCode as '父产品编号',
                                p.CName as '产品名称',case when a.Type='Out' then '出库' else '入库' end as '调剂类型',
                                a.Qty as '调剂数量',b.InputUserID as '调剂人ID',b.InputUserID as '调剂人',b.InputDate as '调剂日期','已完成' as '调剂状态',b.Remark as '备注'
                                from BizStoreAdjustDetail a 
                                inner join BizStoreAdjust b on a.PRecordID=b.RecordID
                                left join BizProductItem p on a.ProductCode =p.ProductCode
                                left join BizStoreIO o on b.SANumber=o.SourceNO and ((o.IOType='0' and a.Type='In') or (o.IOType='1' and a.Type='Out'))
                                where 1=1 ";
            // The filters mirror the list query, but here the columns shared by the joined tables
            // carry the order table's alias.
            StringBuilder sbWhere = new StringBuilder(select);
            if (StringHelper.IsNotNull(req.SANumber))
            {
                sbWhere.Append($" and SANumber like '%{EscapeSql(req.SANumber.Trim())}%' ");
            }
            if (StringHelper.IsNotNull(req.Store))
            {
                sbWhere.Append($" and b.StoreID like '%{EscapeSql(req.Store.Trim())}%' ");
            }
            if (StringHelper.IsNotNull(req.ProductCode))
            {
                sbWhere.Append($" and b.RecordID IN (select PRecordID from BizStoreAdjustDetail WHERE ProductCode like '%{EscapeSql(req.ProductCode.Trim())}%') ");
            }
            if (StringHelper.IsNotNull(req.InputDateFrom))
            {
                sbWhere.Append($" and b.InputDate >= '{EscapeSql(req.InputDateFrom.Trim())}' ");
            }
            if (StringHelper.IsNotNull(req.InputDateTo))
            {
                sbWhere.Append($" and b.InputDate <= '{EscapeSql(req.InputDateTo.Trim())}' ");
            }
            try
            {
                DataSet ds = Bll.GetDataSetAll(sbWhere.ToString());
                // The column headings come from the aliases in the query, so the returned table is
                // ready for export without renaming.
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Runs three checks in order and returns at the first failure with IsSuccess false and a
        /// message naming the product; passing all of them returns IsSuccess true with no message.
        /// </summary>
        public ReturnResponse CheckStoreAdjustData(Model.StoreManage.Request.SaveStoreAdjustRequest model)
        {
            ReturnResponse result = new ReturnResponse() { IsSuccess = true };
            var details = model.Details;
            // Lines with no parent code are treated as parent lines.
            var parentProductDetails = details.Where(x => string.IsNullOrEmpty(x.ParentProductCode)).ToList();
            // Parent lines are balanced together with the group of their children, so the group
            // whose key is null or empty is not checked on its own.
            var parentProductCodegroups = details.GroupBy(x => x.ParentProductCode).Select(x => x.Key).ToList();
            foreach (var item in parentProductDetails)
            {
                // Each parent line needs at least one line whose ParentProductCode equals its
                // ProductCode, otherwise the check fails on it.
                var thisDetail = details.Where(x => x.ParentProductCode == item.ProductCode).Any();
                if (!thisDetail)
                {
                    result.IsSuccess = false;
                    result.MessageData = $"产品编号为‘{item.ProductCode}’的产品没有相应的子产品调剂明细！";
                    return result;
                }
            }
            foreach (var parentProductCode in parentProductCodegroups)
            {
                if (string.IsNullOrEmpty(parentProductCode))
                {
                    continue;
                }
                // Gathers the children of this parent plus the parent's own line. For example,
                // parent P Out 5 with children C1 In 3 and C2 In 2 gives in 5 and out 5, which
                // passes; C2 In 1 would give 4 and fail.
                var thisDetails = details.Where(x => x.ParentProductCode == parentProductCode || (string.IsNullOrEmpty(x.ParentProductCode) && x.ProductCode == parentProductCode)).ToList();
                // Type is compared exactly here, so a value with spaces or other casing counts
                // towards neither sum.
                int inQty = thisDetails.Where(x => x.Type == "In").Sum(x => x.Qty);
                int outQty = thisDetails.Where(x => x.Type == "Out").Sum(x => x.Qty);
                if (inQty != outQty)
                {
                    result.IsSuccess = false;
                    result.MessageData = $"与父产品编号为‘{parentProductCode}’的相关产品出入库数量不一致！";
                    return result;
                }
            }
            // The stock check below is skipped only when this parameter is exactly "1".
            string isNegativeOutStore = new BusinessParameter(tokenResponse).GetSystemParameterStringByParaID("IsNegativeOutStore");
            //系统设置不允许负库存出库
            if (isNegativeOutStore != "1")
            {
                // Any line whose trimmed Type is not "In", a null Type included, is checked as
                // outbound.
                foreach (var item in details.Where(x => x.Type?.Trim() != "In"))
                {
                    // The stock check compares each outbound line's quantity with the current stock of that
                    // product in the chosen store, and it stops at the first product whose
                    // quantity is greater.
                    int inStoreQty = new InStoreListBussiness(tokenResponse).GetProductStoreQty(item.ProductCode.Trim(), model.StoreID.Trim());
                    if (item.Qty > inStoreQty)
                    {
                        result.IsSuccess = false;
                        result.MessageData = $"产品编号为‘{item.ProductCode}’在当前仓库库存不足，不能出库！";
                        return result;
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// Does not run CheckStoreAdjustData itself. Failures while executing the statements are
        /// caught and returned as IsSuccess false with the exception message, not thrown;
        /// exceptions while building the statements are not caught.
        /// </summary>
        public ReturnResponse AddStoreAdjust(Model.StoreManage.Request.SaveStoreAdjustRequest model, string userId)
        {
            InStoreListBussiness inStoreService = new InStoreListBussiness(tokenResponse);
            ReturnResponse result = new ReturnResponse();
            List<ExcuteData> excuteDataList = new List<ExcuteData>();
            model.RecordID = DefaultFunction.GetGuid();
            // SANumber and InputUserID must be set before BuildInOutStoreModel runs, because it
            // copies both into the IO records.
            model.SANumber = GetNewSANumber();
            model.InputUserID = userId;
            string sql = $@"insert into BizStoreAdjust(RecordID,SANumber,StoreID,InputUserID,InputDate,Remark)
                               select @RecordID,@SANumber,@StoreID,@InputUserID,@InputDate,@Remark";
            SqlParameter[] pp = new SqlParameter[]{
                                                           new SqlParameter("@RecordID",model.RecordID),
                                                           new SqlParameter("@SANumber",model.SANumber),
                                                           new SqlParameter("@StoreID",model.StoreID),
                                                           new SqlParameter("@InputUserID",model.InputUserID),
                                                           new SqlParameter("@InputDate",model.InputDate),
                                                           new SqlParameter("@Remark",model.Remark)
                                                 };
            excuteDataList.Add(new ExcuteData(sql, pp));
            //创建入库单
            BizStoreIO inStoreModel = this.BuildInOutStoreModel(model, true);
            inStoreModel.Details = new List<BizStoreIODetail>();
            //创建出库单
            BizStoreIO outStoreModel = this.BuildInOutStoreModel(model, false);
            outStoreModel.Details = new List<BizStoreIODetail>();

            foreach (var item in model.Details)
            {
                string sql2 = $@"insert into BizStoreAdjustDetail(RecordID,PRecordID,ProductCode,ParentProductCode,Type,Qty)
                                     select @RecordID,@PRecordID,@ProductCode,@ParentProductCode,@Type,@Qty";
                SqlParameter[] pp2 = new SqlParameter[]{
                                                           new SqlParameter("@RecordID",item.RecordID),
                                                           new SqlParameter("@PRecordID",model.RecordID),
                                                           new SqlParameter("@ProductCode",item.ProductCode),
                                                           new SqlParameter("@ParentProductCode",item.ParentProductCode),
                                                           new SqlParameter("@Type",item.Type),
                                                           new SqlParameter("@Qty",item.Qty)
                                                 };
                excuteDataList.Add(new ExcuteData(sql2, pp2));
                //入库产品
                if (item.Type.Trim() == "In")
                {
                    var inStoreDetail = this.BuildInOutStoreDetailsModel(inStoreModel, item);
                    inStoreModel.Details.Add(inStoreDetail);
                }
                //出库产品
                else
                {
                    var outStoreDetail = this.BuildInOutStoreDetailsModel(outStoreModel, item);
                    outStoreModel.Details.Add(outStoreDetail);
                }
            }
            if (inStoreModel.Details.Count > 0)
            {
                // The IO statements are appended after the adjustment inserts, so the list keeps
                // header, details, then inbound and outbound records.
                excuteDataList.AddRange(inStoreService.BuildAddInOutStoreExcuteData(inStoreModel));
            }
            if (outStoreModel.Details.Count > 0)
            {
                excuteDataList.AddRange(inStoreService.BuildAddInOutStoreExcuteData(outStoreModel));
            }
            try
            {
                ExcuteData.ExecuteSqlTrans(excuteDataList, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                result.IsSuccess = true;
                result.MessageData = "保存成功！";
            }
            catch (Exception ex)
            {
                result.IsSuccess = false;
                result.MessageData = $"保存失败：{ex.Message}";
            }
            return result;
        }

        /// <summary>
        /// On success MessageData carries the BizStoreAdjust entity itself; when no row matches it
        /// carries a text message instead, so callers must check IsSuccess before casting.
        /// </summary>
        public ReturnResponse QueryStoreAdjustInfo(string RecordID)
        {
            ReturnResponse rel = new ReturnResponse();
            BizStoreAdjust opFnsku = new BizStoreAdjust();
            BaseBLL<BizStoreAdjust> Bll = new BaseBLL<BizStoreAdjust>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string sql = $"select * from BizStoreAdjust a where a.RecordID='{EscapeSql(RecordID)}'";
            var list = Bll.GetSqlJoin(sql);
            if (list.Count > 0)
            {
                opFnsku = list[0];
                rel.IsSuccess = true;
                rel.MessageData = opFnsku;
            }
            else
            {
                rel.IsSuccess = false;
                rel.MessageData = "单据已被删除";
            }
            return rel;
        }

        public DataListResponse<BizStoreAdjustDetail> QueryStoreAdjustDetail(string RecordID)
        {
            DataListResponse<BizStoreAdjustDetail> rel = new DataListResponse<BizStoreAdjustDetail>();
            BaseBLL<BizStoreAdjustDetail> Bll = new BaseBLL<BizStoreAdjustDetail>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Stock is read from BizStore for the order's own store; with no isnull here, a
            // product with no stock row comes back with a null InStoreQty, unlike
            // QueryProductInfoAndStoreQty which returns 0.
            string sql = $@"select d.RecordID,d.PRecordID,d.ProductCode,d.ParentProductCode,d.Qty,d.Type,b.CName,s.Qty as InStoreQty,b.imageurl1 as ImageUrl from  BizStoreAdjust a 
            inner join BizStoreAdjustDetail d on a.recordid=d.Precordid
            left join BizProductItem b on b.ProductCode =d.ProductCode
            LEFT JOIN BizStore s on d.ProductCode=s.ProductCode and a.storeid=s.storeid 
            where a.RecordID='{EscapeSql(RecordID)}'";
            var dt = Bll.QueryDataTable(sql);
            rel.List = dt.ToDataList<BizStoreAdjustDetail>();
            return rel;
        }

        /// <summary>
        /// Numbers are SA plus the current two-digit year and month plus a six-digit counter that
        /// restarts each month.
        /// </summary>
        public string GetNewSANumber()
        {
            BaseBLL<BizStoreAdjust> Bll = new BaseBLL<BizStoreAdjust>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string sysNumber = string.Empty;
            string sysName = string.Empty;
            sysNumber = "SA" + DateTime.Now.ToString("yyMM");
            // MAX over the month's prefix finds the highest number issued so far; the text order
            // works because every number of one month has the same length.
            string sqlText2 = $"select MAX(SANumber) SANumber from BizStoreAdjust where SANumber LIKE '{sysNumber}%'";
            System.Data.DataTable dt2 = Bll.QueryDataTable(sqlText2);
            if (dt2 != null && dt2.Rows.Count > 0)
            {
                sysName = dt2.Rows[0]["SANumber"].ToString().Trim();
                // With no match MAX returns a single null row, whose text is empty, so the first
                // number of the month ends in 000001.
                if (sysName.Trim() == string.Empty)
                {
                    sysName = sysNumber + "000001";
                }
                else
                {
                    // Takes the last six digits and adds one, for example a counter of 000041
                    // gives 000042. Past 999999 the result has seven digits, because PadLeft never
                    // shortens.
                    sysName = sysName.Substring(sysName.Length - 6, 6);
                    sysName = Convert.ToString(Convert.ToInt32(sysName) + 1).PadLeft(6, '0');
                    sysName = sysNumber + sysName;
                }
            }
            // Returns an empty string if the query gives no table or no rows.
            return sysName;
        }

        /// <summary>
        /// Every date and user field takes the same value, the current time and the order's user,
        /// so the IO record is stored as already checked and posted. The current time is used, not
        /// the order's InputDate.
        /// </summary>
        public BizStoreIO BuildInOutStoreModel(BizStoreAdjust bizStoreAdjust,bool isInStore)
        {
            string inputDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string userId = bizStoreAdjust.InputUserID;
            BizStoreIO model = new BizStoreIO();
            model.RecordID = DefaultFunction.GetGuid();
            model.InputDate = inputDate;
            model.UpdateDate = DateTime.Now;
            model.CheckDate = inputDate;
            model.AccountDate = inputDate;
            model.InputUserID = userId;
            model.UpdateUserID = userId;
            model.CheckUserID = userId;
            model.AccountUserID = userId;
            // IOType 0 is inbound and 1 outbound, matching the IOType join in ExportBySearch.
            model.IOType = isInStore ? 0 : 1;
            model.DoType = isInStore ? 26 : 27;
            // The IO number is drawn per direction, using IOType as text.
            string io = new InStoreListBussiness(tokenResponse).GetNewIONumber(model.IOType.ToString());
            model.IONumber = io;
            model.StoreID = bizStoreAdjust.StoreID;
            // SourceNO links the IO record back to the adjustment order through its number.
            model.SourceNO = bizStoreAdjust.SANumber;
            model.Remark = (isInStore ? "库存调剂入库." : "库存调剂出库.") + DateTime.Now.ToString();
            return model;
        }

        public BizStoreIODetail BuildInOutStoreDetailsModel(BizStoreIO bizStoreIO, BizStoreAdjustDetail bizStoreAdjustDetail)
        {
            BizStoreIODetail model = new BizStoreIODetail();
            model.RecordID = DefaultFunction.GetGuid();
            model.IORecordID = bizStoreIO.RecordID;
            model.ProductCode = bizStoreAdjustDetail.ProductCode;
            model.Qty = bizStoreAdjustDetail.Qty;
            // SourceID copies the IO record's SourceNO, so each IO detail also carries the
            // adjustment number.
            model.SourceID = bizStoreIO.SourceNO;
            return model;
        }

        public List<BizStoreAdjustDetail> QueryProductInfoAndStoreQty(string store, List<string> productCodes)
        {
            BaseBLL<BizStoreAdjustDetail> Bll = new BaseBLL<BizStoreAdjustDetail>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // The self-join finds each product's parent code through ParentRecordID, and isnull
            // turns a missing stock row in the given store into 0. Each code is escaped and
            // joined, so ["A","B"] becomes in ('A','B'); codes with no product row return nothing.
            string sql = $@"select b.ProductCode,c.ProductCode as ParentProductCode,b.CName,isnull(s.Qty,0) as InStoreQty,b.imageurl1 as ImageUrl from   BizProductItem b 
                            LEFT JOIN BizProductItem c ON b.ParentRecordID = c.RecordID
                            LEFT JOIN BizStore s on b.ProductCode=s.ProductCode and s.storeid='{EscapeSql(store)}'
                            where b.productcode in ('{string.Join("','", productCodes.Select(EscapeSql).ToArray())}') ";
            var dt = Bll.QueryDataTable(sql);
            return dt.ToDataList<BizStoreAdjustDetail>();
        }
    }
}
