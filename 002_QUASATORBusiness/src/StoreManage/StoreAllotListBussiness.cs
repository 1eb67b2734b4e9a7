/*
 * Searches stock-transfer detail rows, joined to their transfer header and product record, using
 * optional filters taken from a QueryStoreAllotListRequest. Both public methods build the same SQL
 * text the same way: a fixed select over the three tables, then an " and ..." clause for each
 * filled-in field, with every user value trimmed and passed through EscapeSql.
 * GetStoreAllotDetailList wraps that text in a ROW_NUMBER page query plus a count query and runs
 * both in one batch. ExportBySearch runs the unpaged text and returns the raw table. The
 * connection string comes from tokenResponse.DBconnstr and goes through ToDBConneactionDESDecrype
 * before each query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Response;


namespace QUASATOR.Business.StoreManage
{
    /// <summary>
    ///  仓库系统-调拨单列表
    /// </summary>
    public class StoreAllotListBussiness : BaseBussiness
    {
        public StoreAllotListBussiness()
        {
            // The parameterless constructor points the business object at MainDBConn.
            tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }
        public StoreAllotListBussiness(TokenResponse token)
        {
            // The caller's token is used as given, so its DBconnstr decides which database both
            // queries run against.
            tokenResponse = token;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil. A null input returns null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 分页查询调拨单明细
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public DataListResponse<QUASATOR.Model.StoreManage.Response.StoreAllotListResponse> GetStoreAllotDetailList(QUASATOR.Model.StoreManage.Request.QueryStoreAllotListRequest req)
        {
            // The DAL object is typed to the list response model and uses the connection string
            // taken from the token.
            var baseDAL = new BaseBLL<QUASATOR.Model.StoreManage.Response.StoreAllotListResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            var response = new DataListResponse<QUASATOR.Model.StoreManage.Response.StoreAllotListResponse>();

            #region //sql语句需要修改的地方
            // The {0} placeholder receives the column list below. The base WHERE already holds
            // C.isvalid='1', so every filter appended later can start with " and". The inner join
            // drops detail rows with no header. The left join keeps detail rows whose product code
            // has no BizProductItem match, and their ProductName is NULL.
            string str_SqlAllSelect = @" select {0} from BizStoreAllotDetail D  
                                    inner join BizStoreAllot C on C.RecordID =D.PRecordID 
                                    left join BizProductItem P on D.ProductCode =P.ProductCode
                                    where C.isvalid='1' 
                                     ";
            // DeliveryDays counts whole days from the last out-store date to now and is NULL while
            // that date is NULL. UnReceivedQty is Qty minus ReceivedQty, e.g. Qty 10 and
            // ReceivedQty 4 give 6.
            string strSelect = " C.InputDate,C.LastOutStoreDate,C.AllotNumber,C.OutStoreID,C.InStoreID,C.LastInStoreDate," +
                                    "C.TrackingNumber,C.RecordID,DATEDIFF(DAY ,C.LastOutStoreDate,GETDATE()) as DeliveryDays,"+
                                    @"D.ProductCode,D.OutQty,D.ReceivedQty,D.Qty-D.ReceivedQty  as UnReceivedQty ,P.CName as ProductName ";

            #endregion
            StringBuilder strSb = new StringBuilder();
            //给语句赋值
            strSb.AppendFormat(str_SqlAllSelect, strSelect);

            // A filter is added only when StringHelper.IsNotNull accepts the field. Otherwise that
            // field places no restriction on the query.
            if (StringHelper.IsNotNull(req.AllotNumber))
            {
                // The allot number is matched as a substring with LIKE '%...%'.
                strSb.Append(" and C.AllotNumber like '%" + EscapeSql(req.AllotNumber.Trim()) + "%' ");
            }
            if (StringHelper.IsNotNull(req.InputDateFrom))
            {
                // The date bounds are inclusive and are sent as quoted strings, so SQL Server
                // converts them to InputDate's type when it compares them.
                strSb.Append(" and C.InputDate >= '" + EscapeSql(req.InputDateFrom.Trim()) + "' ");
            }
            if (StringHelper.IsNotNull(req.InputDateTo))
            {
                strSb.Append(" and C.InputDate <= '" + EscapeSql(req.InputDateTo.Trim()) + "' ");
            }
            if (StringHelper.IsNotNull(req.TrackingNumber))
            {
                strSb.Append(" and C.TrackingNumber like '%" + EscapeSql(req.TrackingNumber.Trim()) + "%' ");
            }
            if (StringHelper.IsNotNull(req.ProductCode))
            {
                strSb.Append(" and D.ProductCode = '" + EscapeSql(req.ProductCode.Trim()) + "' ");
            }
            if (StringHelper.IsNotNull(req.ProductName))
            {
                // The product name must match exactly, not by LIKE, unlike the allot and tracking
                // numbers.
                strSb.Append(" and P.CName = '" + EscapeSql(req.ProductName.Trim()) + "' ");
            }
            if (StringHelper.IsNotNull(req.InputUser))
            {
                strSb.Append(" and C.InputUserID = '" + EscapeSql(req.InputUser.Trim()) + "' ");
            }
            //调拨单状态：0未出库、1已出库未收货、2待调货差异处理、3已收货、4已作废
            switch (req.AllotStatus)
            {
                // Status is judged per detail row, so a transfer whose lines are at different
                // stages can appear under more than one status. Cases 0 to 3 require the header
                // Status to be NULL or empty, and case 4 requires Status '0'. Any other
                // AllotStatus value, including null, adds no status filter.
                case "0": //未出库
                    strSb.Append(" and isnull(C.LastOutStoreUserID,'')='' and isnull(c.status,'')='' ");
                    break;
                case "1"://已出库未收货
                    strSb.Append(" and isnull(C.LastOutStoreUserID,'')!='' and d.ReceivedQty=0 and isnull(c.status,'')='' ");
                    break;
                case "2"://待调货差异处理
                    // A row is partly received here. With Qty 10, ReceivedQty 4 falls in this
                    // case, 0 falls in case 1 and 10 falls in case 3.
                    strSb.Append(" and isnull(C.LastOutStoreUserID,'')!=''  and d.ReceivedQty<d.Qty and d.ReceivedQty>0 and isnull(c.status,'')='' ");
                    break;
                case "3"://已收货
                    // This case is decided by quantities and header status alone.
                    strSb.Append(" and d.ReceivedQty>=d.Qty and isnull(c.status,'')='' ");
                    break;
                case "4"://已作废
                    strSb.Append(" and  c.Status='0'  ");
                    break;

            }
            //调拨类型  0调出--》 1调入 <--
            if (StringHelper.IsNotNull(req.AllotType))
            {
                //用户的仓库
                if (req.StoreIDList != null && req.StoreIDList.Count > 0)
                {
                    //去除每个元素的首尾空格
                    for (int i = 0; i < req.StoreIDList.Count; i++) { req.StoreIDList[i] = req.StoreIDList[i].Trim(); }
                    // AllotType "0" limits results to transfers leaving the listed stores, and "1"
                    // to transfers arriving at them. Any other non-empty value adds no store
                    // filter. If StoreIDList is null or empty, no store filter is added in either
                    // branch. The trimming above writes back into the caller's list.
                    switch (req.AllotType)
                    {
                        case "0":
                            strSb.Append("  and C.OutStoreID in ('" + string.Join("','", req.StoreIDList.Select(EscapeSql).ToArray()) + "') ");
                            break;
                        case "1":
                            strSb.Append("  and C.InStoreID in ('" + string.Join("','", req.StoreIDList.Select(EscapeSql).ToArray()) + "') ");
                            break;
                    }
                }
            }
            else
            {
                //用户的仓库
                if (req.StoreIDList != null && req.StoreIDList.Count > 0)
                {
                    //去除每个元素的首尾空格
                    for (int i = 0; i < req.StoreIDList.Count; i++) { req.StoreIDList[i] = req.StoreIDList[i].Trim(); }
                    // With no AllotType, a transfer matches when either end is one of the listed
                    // stores. The joined list fills both {0} slots. For example, ["A","B"] joins
                    // to A','B, and the surrounding quotes turn it into ('A','B').
                    strSb.AppendFormat(" and (C.InStoreID in ('{0}') or C.OutStoreID in ('{0}') )", string.Join("','", req.StoreIDList.Select(EscapeSql).ToArray()));
                }
            }

            // Rows are numbered newest InputDate first. AllotNumber and ProductCode break ties so
            // that page boundaries stay stable. The outer query keeps numbers in the range
            // (PageNum-1)*PageSize < n <= PageNum*PageSize, so PageNum 3 with PageSize 20 returns
            // rows 41 to 60.
            string strRowNumber = " select row_number() over ( order by K.InputDate desc, K.AllotNumber,K.ProductCode ) as RowNumber,k.* from(" + strSb.ToString() + ") k ";
            //给语句赋值
            string str_Sql = " select * from ( " + strRowNumber + ") m where  m.RowNumber > " + ((req.PageNum - 1) * req.PageSize).ToString() + " and m.RowNumber <= " + (req.PageSize * req.PageNum).ToString();
            // The count statement is appended to the same batch, so the returned DataSet holds the
            // page in table 0 and the total in table 1. The count runs over the unpaged filtered
            // query.
            str_Sql = str_Sql + "  select  count(1) as Count from(" + strSb.ToString() + ") k "; //一起返回总的数量
            System.Data.DataSet ds = baseDAL.GetDataSetAll(str_Sql);
            // count(1) returns an int in SQL Server, which is why the direct (int) unboxing works.
            response.Total = (int)ds.Tables[1].Rows[0]["Count"];

            // The page rows, including the extra RowNumber column, are converted into the typed
            // response list.
            response.List = ds.Tables[0].ToDataList<QUASATOR.Model.StoreManage.Response.StoreAllotListResponse>();
            return response;
        }
        /// <summary>
        /// Applies the same filters as GetStoreAllotDetailList but with no paging, no count and no
        /// ORDER BY, so the row order in the export is not defined by the query.
        /// </summary>
        public DataTable ExportBySearch(QUASATOR.Model.StoreManage.Request.QueryStoreAllotListRequest req)
        {
            var baseDAL = new BaseBLL<QUASATOR.Model.StoreManage.Response.StoreAllotListResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            #region //sql语句需要修改的地方
            string str_SqlAllSelect = @" select {0} from BizStoreAllotDetail D  
                                    inner join BizStoreAllot C on C.RecordID =D.PRecordID 
                                    left join BizProductItem P on D.ProductCode =P.ProductCode
                                    where C.isvalid='1' 
                                     ";
            string strSelect = " C.InputDate,C.LastOutStoreDate,C.AllotNumber,C.OutStoreID,C.InStoreID,C.LastInStoreDate," +
                                    "C.TrackingNumber,C.RecordID,DATEDIFF(DAY ,C.LastOutStoreDate,GETDATE()) as DeliveryDays," +
                                    @"D.ProductCode,D.OutQty,D.ReceivedQty,D.Qty-D.ReceivedQty  as UnReceivedQty ,P.CName as ProductName ";

            #endregion
            StringBuilder strSb = new StringBuilder();
            //给语句赋值
            strSb.AppendFormat(str_SqlAllSelect, strSelect);

            if (StringHelper.IsNotNull(req.AllotNumber))
            {
                strSb.Append(" and C.AllotNumber like '%" + EscapeSql(req.AllotNumber.Trim()) + "%' ");
            }
            if (StringHelper.IsNotNull(req.InputDateFrom))
            {
                strSb.Append(" and C.InputDate >= '" + EscapeSql(req.InputDateFrom.Trim()) + "' ");
            }
            if (StringHelper.IsNotNull(req.InputDateTo))
            {
                strSb.Append(" and C.InputDate <= '" + EscapeSql(req.InputDateTo.Trim()) + "' ");
            }
            if (StringHelper.IsNotNull(req.TrackingNumber))
            {
                strSb.Append(" and C.TrackingNumber like '%" + EscapeSql(req.TrackingNumber.Trim()) + "%' ");
            }
            if (StringHelper.IsNotNull(req.ProductCode))
            {
                strSb.Append(" and D.ProductCode = '" + EscapeSql(req.ProductCode.Trim()) + "' ");
            }
            if (StringHelper.IsNotNull(req.ProductName))
            {
                strSb.Append(" and P.CName = '" + EscapeSql(req.ProductName.Trim()) + "' ");
            }
            if (StringHelper.IsNotNull(req.InputUser))
            {
                strSb.Append(" and C.InputUserID = '" + EscapeSql(req.InputUser.Trim()) + "' ");
            }
            //调拨单状态：0未出库、1已出库未收货、2待调货差异处理、3已收货、4已作废
            switch (req.AllotStatus)
            {
                case "0": //未出库
                    strSb.Append(" and isnull(C.LastOutStoreUserID,'')='' and isnull(c.status,'')='' ");
                    break;
                case "1"://已出库未收货
                    strSb.Append(" and isnull(C.LastOutStoreUserID,'')!='' and d.ReceivedQty=0 and isnull(c.status,'')='' ");
                    break;
                case "2"://待调货差异处理
                    strSb.Append(" and isnull(C.LastOutStoreUserID,'')!=''  and d.ReceivedQty<d.Qty and d.ReceivedQty>0 and isnull(c.status,'')='' ");
                    break;
                case "3"://已收货
                    strSb.Append(" and d.ReceivedQty>=d.Qty and isnull(c.status,'')='' ");
                    break;
                case "4"://已作废
                    strSb.Append(" and  c.Status='0'  ");
                    break;

            }
            //调拨类型  0调出--》 1调入 <--
            if (StringHelper.IsNotNull(req.AllotType))
            {
                //用户的仓库
                if (req.StoreIDList != null && req.StoreIDList.Count > 0)
                {
                    //去除每个元素的首尾空格
                    for (int i = 0; i < req.StoreIDList.Count; i++) { req.StoreIDList[i] = req.StoreIDList[i].Trim(); }
                    switch (req.AllotType)
                    {
                        case "0":
                            strSb.Append("  and C.OutStoreID in ('" + string.Join("','", req.StoreIDList.Select(EscapeSql).ToArray()) + "') ");
                            break;
                        case "1":
                            strSb.Append("  and C.InStoreID in ('" + string.Join("','", req.StoreIDList.Select(EscapeSql).ToArray()) + "') ");
                            break;
                    }
                }
            }
            else
            {
                //用户的仓库
                if (req.StoreIDList != null && req.StoreIDList.Count > 0)
                {
                    //去除每个元素的首尾空格
                    for (int i = 0; i < req.StoreIDList.Count; i++) { req.StoreIDList[i] = req.StoreIDList[i].Trim(); }
                    strSb.AppendFormat(" and (C.InStoreID in ('{0}') or C.OutStoreID in ('{0}') )", string.Join("','", req.StoreIDList.Select(EscapeSql).ToArray()));
                }
            }
            // The batch holds a single select, so table 0 holds every matching detail row.
            System.Data.DataTable ds = baseDAL.GetDataSetAll(strSb.ToString()).Tables[0];
            return ds;
        }
    }
}
