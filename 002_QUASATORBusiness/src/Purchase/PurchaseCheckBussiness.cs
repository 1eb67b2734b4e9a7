/*
 * Handles purchase acceptance ("check") documents and the stock receipt that follows them. It
 * lists, exports, edits, approves, deletes and reverses check records (BizOrderCheck header and
 * BizOrderCheckDetail lines). As it does so, it keeps the linked purchase order lines in
 * BizOrderDetail consistent. Search and export build T-SQL text inside T-SQL and run it with exec,
 * so user values are quoted twice. Single statements run through BaseBLL with SugarParameter
 * values. Multi-step changes are queued as TrackInfo items with SqlParameter values and sent
 * together to UserDbHelperSQL.ExecuteSqlTran, whose positive return counts as success.
 * UpdateInStoreInfo chains the cost, currency, tax and stock helpers and finally appends the batch
 * that AddStoreOfInStore returns.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using QUASATOR.Business;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Xml.Serialization;

namespace QUASATOR.Business.Purchase
{
    /// <summary>
    /// 采购验收业务
    /// </summary>
    public class PurchaseCheckBussiness : BaseBussiness
    {
        /// <summary>
        /// The default constructor copies the base class MainDBConn into tokenResponse.DBconnstr,
        /// so every method below reads its connection string from the same place as with a caller
        /// token.
        /// </summary>
        public PurchaseCheckBussiness()
        {
            this.tokenResponse.DBconnstr = MainDBConn;
        }

        /// <summary>
        /// Replaces the inherited tokenResponse with the caller's. Each method then passes its
        /// DBconnstr through DefaultFunction.ToDBConneactionDESDecrype to open its own BaseBLL or
        /// transaction.
        /// </summary>
        public PurchaseCheckBussiness(Model.Response.TokenResponse token)
        {
            tokenResponse = token;//当前访问用户的Token信息
        }

        /// <summary>
        /// 转义拼接到动态SQL中的字符串值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeDynamicSqlValue(object value)
        {
            // Each single quote becomes four because the value sits two literal levels deep.
            // Inside the outer "set @SqlCondition = '...'" literal, four quotes collapse to two.
            // When exec runs @SqlCondition, those two collapse to one quote inside the inner
            // '%...%' literal. For example, O'Brien is appended as O''''Brien and reaches the
            // final query as the text O'Brien. A null value stays null.
            return value == null ? null : value.ToString().Replace("'", "''''");
        }

        #region 验收列表

        public DataListResponse<Model.PurchaseManage.BizOrderCheck> GetPurchaseCheckList(Model.PurchaseManage.Request.QueryPurchaseCheck req)
        {
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<QUASATOR.Model.PurchaseManage.BizOrderCheck> res = new DataListResponse<QUASATOR.Model.PurchaseManage.BizOrderCheck>();

            // Placeholder {0} takes the optional "top n" clause and {1} the column list. The
            // trailing "where 1=1" lets every filter start with " and ".
            string strSqlTemp = "select {0} {1} from BizOrderCheck as C left join BizVendor v on v.VendorID=c.VendorID where 1=1 ";//PageSize不等于0 则则要分页;top子语句时取出的记录数
            // A check header has no PO number of its own, so the PO number of one of its detail
            // lines is shown. The PoNumber filter below repeats this same subquery so that the
            // filter matches what is displayed.
            string queryColumns = @" (select top 1 b.PONumber from BizOrderCheckDetail b where b.PRecordID=C.RecordID) as PoNumber,C.*,v.Name VendorName  ";
            string strSqlEnd = " order by C.InputDate desc";
            StringBuilder sbSqlExec = new StringBuilder();//sql语句
            // With nocount on, the insert/update row-count messages from the set statements are
            // not returned. Only the exec result sets come back to GetDataSetAll.
            sbSqlExec.Append("set nocount on\n");
            // All filter fragments, the paging subquery and the count query must fit into this
            // varchar(4000) once concatenated.
            sbSqlExec.Append("declare @ExecSql varchar(4000)\n");
            sbSqlExec.Append("declare @SqlCondition varchar(1000)\n");
            sbSqlExec.Append("set @ExecSql = ''  --初始化\n");
            sbSqlExec.Append("set @SqlCondition = ''  --初始化\n");

            if (StringHelper.IsNotNull(req.PoNumber.Trim()))
            {
                // Each filter adds an escaped literal to @SqlCondition. The doubled quotes around
                // %...% become single quotes when @SqlCondition is spliced into @ExecSql.
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and (select top 1 b.PONumber from BizOrderCheckDetail b where b.PRecordID=C.RecordID) like ''%" + EscapeDynamicSqlValue(req.PoNumber.Trim()) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.PCNumber.Trim()))
            {
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and C.PCNumber like ''%" + EscapeDynamicSqlValue(req.PCNumber.Trim()) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.InputDateFrom))
            {
                // Only a date is expected here. The time suffixes make From inclusive from
                // midnight and To inclusive up to 23:59:59, so a single day passed as both bounds
                // matches the whole day.
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and C.InputDate >= ''" + EscapeDynamicSqlValue(req.InputDateFrom) + " 0:00:00'''\n");
            }
            if (StringHelper.IsNotNull(req.InputDateTo))
            {
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and C.InputDate <= ''" + EscapeDynamicSqlValue(req.InputDateTo) + " 23:59:59'''\n");
            }
            if (StringHelper.IsNotNull(req.SendNO))
            {
                // Full-width commas are normalised to ASCII commas first, so "A，B" and "A,B" both
                // split into two delivery numbers.
                string[] sendNos = req.SendNO.Trim().Replace("，", ",").Split(',');
                List<string> SendNOlist = new List<string>();
                if (sendNos != null && sendNos.Length > 0)
                {
                    foreach (string item in sendNos)
                    {
                        SendNOlist.Add(" C.SendNO like ''%" + EscapeDynamicSqlValue(item) + "%''");
                    }
                    // The per-number LIKE tests are joined with or and wrapped in parentheses, so
                    // a header matches if any of the numbers matches while the other and-filters
                    // still apply. For example, "A,B" adds "and ( C.SendNO like '%A%' or C.SendNO
                    // like '%B%')".
                    sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and (" + string.Join(" or ", SendNOlist.ToArray()) + ")'\n");
                }
            }
            if (StringHelper.IsNotNull(req.VendorID))
            {
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and C.VendorID = ''" + EscapeDynamicSqlValue(req.VendorID) + "'''\n");
            }
            if (StringHelper.IsNotNull(req.ProductName))
            {
                // The list returns headers, so product name is tested with exists. The query looks
                // for a detail line of this check whose product (joined by ProductCode to
                // BizProductItem) has a matching CName. Headers are therefore not duplicated per
                // line.
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and exists (select 1 from BizOrderCheckDetail bppd where  PRecordID=C.RecordID and  exists(select 1 from BizProductItem bpi where  bppd.ProductCode=bpi.ProductCode and bpi.CName like ''%" + EscapeDynamicSqlValue(req.ProductName.Trim()) + "%''))'\n");
            }
            if (StringHelper.IsNotNull(req.ProductCode))
            {
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and exists (select * from BizOrderCheckDetail where ProductCode like ''%" + EscapeDynamicSqlValue(req.ProductCode.Trim()) + "%'' and PRecordID=C.RecordID)'\n");
            }
            // "0" keeps unapproved checks, where Checker is null or empty. "1" keeps approved
            // ones; Checker<>'' is false for null, so nulls are excluded there too. Any other
            // value applies no approval filter.
            if (req.CheckState == "0")
            {
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and isnull(C.Checker,'''')='''' '\n");
            }
            else if (req.CheckState == "1")
            {
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and  C.Checker<>'''' '\n");
            }
            // Same three-way rule on Passder for the posting state: "0" means not posted, "1"
            // means posted, anything else means no filter.
            if (req.PostingState == "0")
            {
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and isnull(C.Passder,'''')='''' '\n");
            }
            else if (req.PostingState == "1")
            {
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and  C.Passder<>'''' '\n");
            }

            // When PageNum is non-zero, "top ' + str(PageSize) + '" is injected so the server
            // computes the limit. str() pads the number with leading spaces, which T-SQL accepts
            // after top. When PageNum is 0, no top is added and every matching row is returned.
            sbSqlExec.Append("set @ExecSql = '" + string.Format(strSqlTemp, ((req.PageNum != 0) ? "top ' + str(" + req.PageSize + ") + '" : ""), queryColumns) + "'\n");

            // Page 0 or 1 needs no offset: the filtered, ordered select with its top limit is
            // already the first page.
            if (req.PageNum <= 1)
            {
                sbSqlExec.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + strSqlEnd + "'\n");
            }
            else
            {
                // Later pages skip earlier rows with "RecordID not in (top (PageNum-1)*PageSize
                // ...)", using the same conditions and order. For example, PageNum 3 and PageSize
                // 20 take top 20 rows whose RecordID is not among the first 40.
                sbSqlExec.Append("set @ExecSql = @ExecSql + ' and  C.RecordID not in (" + string.Format(strSqlTemp, "top ' + str((" + req.PageNum + " - 1) * " + req.PageSize + ") + '", "C.RecordID") + "' + @SqlCondition + '" + strSqlEnd + ")' + @SqlCondition + '" + strSqlEnd + "'\n");
            }
            // The count query is appended to the same @ExecSql without paging or ordering. exec
            // therefore returns the page as the first result set and the total as the second.
            sbSqlExec.Append(" set @ExecSql = @ExecSql + ' " + string.Format(strSqlTemp, "", "count(1)") + "' + @SqlCondition \n");
            sbSqlExec.Append("exec(@ExecSql)\n");
            try
            {
                // GetDataSetAll receives the whole script; Tables[0] is the page and Tables[1] the
                // single-row count.
                DataSet dataSet = orCheck.GetDataSetAll(sbSqlExec.ToString());

                // count(1) has no alias, so the DataTable gives the column the default name
                // Column1; DataRow lookup by name ignores case, so "column1" finds it.
                res.Total = (int)dataSet.Tables[1].Rows[0]["column1"];
                res.List = ExtendMethod.ToDataList<QUASATOR.Model.PurchaseManage.BizOrderCheck>(dataSet.Tables[0]);

                return res;

            }
            catch (Exception ex)
            {

                throw ex;

            }
        }

        /// <summary>
        /// 获取登陆人所在的公司所有用户
        /// </summary>
        /// <returns></returns>
        public DataTable GetCompanyUserList(int CompanyId)
        {
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            // CompanyId is an int, so the text placed inside the quotes can only be digits or a
            // minus sign.
            string strSql = "select UserID,UserName from SystemUser where CompanyID='" + CompanyId.ToString() + "'";
            return orCheck.QueryDataTable(strSql);
        }

        /// <summary>
        /// 根据主表objectId获取采购验收单明细
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public DataListResponse<QUASATOR.Model.PurchaseManage.BizOrderCheckDetail> QueryCheckDetailByRecordId(string recordId)
        {
            DataListResponse<QUASATOR.Model.PurchaseManage.BizOrderCheckDetail> res = new DataListResponse<QUASATOR.Model.PurchaseManage.BizOrderCheckDetail>();
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheckDetail> orCheckDetail = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheckDetail>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            SugarParameter[] paramters = new SugarParameter[] { new SugarParameter("@RecordID", recordId) };
            // LeftReceivedQty is what may still be received on the order line: ordered, minus
            // released, checked and inbound, plus returned. For example, 100 - 30 - 20 - 10 + 5
            // gives 45. Null release, check, inbound or return amounts count as 0. A null
            // OrderAmount yields null.
            string strSql = @"select a.ProductCode,p.CName,p.EName,p.ImageUrl1,p.RecordID as ProductRecordID,a.Qty as ReceivedQty,a.OkQty,a.NgQty,a.QtyLost,a.Remark,
            a.StoreID as StoreCode,b.ReleaseAmount,b.OrderAmount,(b.OrderAmount-ISNULL(b.ReleaseAmount,0)-ISNULL(b.CheckAmount,0)-ISNULL(b.InboundQty,0)+isnull(b.ReturnAmount,0)) as LeftReceivedQty,
            b.MerchantSKU,b.FNSKU from BizOrderCheckDetail a
            left join BizProductItem p on p.ProductCode =a.ProductCode
            left join BizOrderDetail b on a.OrderDtlRecordID=b.RecordID 
            where a.PRecordID=@RecordID";

            DataSet ds = orCheckDetail.GetDataSetAll(strSql, paramters);

            // The detail rows are mapped onto BizOrderCheckDetail through the first table of the
            // DataSet.
            res.List = ExtendMethod.ToDataList<QUASATOR.Model.PurchaseManage.BizOrderCheckDetail>(ds.Tables[0]);
            return res;
        }

        /// <summary>
        /// 核准验收单
        /// </summary>
        /// <param name="SelectedRowKeys"></param>
        /// <returns></returns>
        public ReturnResponse UpdateCheckStatus(List<string> SelectedRowKeys, string CheckUserID)
        {
            // Approves several checks as one batch. One parameterised update per key is queued and
            // all are handed together to ExecuteSqlTran, so they succeed or fail as one call.
            List<TrackInfo> createSql = new List<TrackInfo>();

            ReturnResponse res = new ReturnResponse();
            try
            {
                // DateTime.Now is read per item, so keys approved in one call can carry approval
                // times that differ by milliseconds.
                foreach (var item in SelectedRowKeys)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("Update BizOrderCheck set Checker=@Checker,ApproveDate=@ApproveDate ");
                    sb.Append(" where RecordID=@RecordID ");

                    SqlParameter[] paramters = new SqlParameter[] { new SqlParameter("@RecordID", item),
                                                                    new SqlParameter("@Checker",CheckUserID),
                                                                    new SqlParameter("@ApproveDate", DateTime.Now)};
                    createSql.Add(new TrackInfo()
                    {
                        Paramters = paramters,
                        ExcuteSql = sb.ToString()

                    });
                }


                // A positive return from ExecuteSqlTran counts as success. Exceptions, such as a
                // connection failure, are turned into IsSuccess false with the exception message.
                int flag = UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), createSql);
                if (flag > 0)
                {
                    res.IsSuccess = true;
                    res.MessageData = "操作成功！";
                }
                else
                {
                    res.IsSuccess = false;
                    res.MessageData = "操作失败！";
                }
            }
            catch (Exception ex)
            {

                res.IsSuccess = false;
                res.MessageData = ex.Message;
            }
            return res;

        }

        /// <summary>
        /// 单独反核准验收单
        /// </summary>
        /// <param name="RecordID"></param>
        /// <returns></returns>
        public ReturnResponse UpdateReverseCheckStatus(string RecordID)
        {
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            ReturnResponse res = new ReturnResponse();

            StringBuilder sb = new StringBuilder();
            // Checker is reset to an empty string, which the "isnull(Checker,'')=''" tests treat
            // the same as null, so the check counts as unapproved again.
            sb.Append("Update BizOrderCheck set Checker='',ApproveDate=null ");
            sb.Append(" where RecordID=@RecordID ");

            SugarParameter[] paramters = new SugarParameter[] { new SugarParameter("@RecordID", RecordID) };

            // Success means at least one row changed. An unknown RecordID therefore reports
            // failure rather than throwing.
            if (orCheck.ExecuteNonQuery(sb.ToString(), paramters) > 0)
            {
                res.IsSuccess = true;
                res.MessageData = "操作成功！";
            }
            else
            {
                res.IsSuccess = false;
                res.MessageData = "操作失败！";
            }


            return res;

        }
        #endregion


        #region 导出

        /// <summary>
        ///导出验收订单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public DataTable ExportCheckPurchase(Model.PurchaseManage.Request.QueryPurchaseCheck req)
        {
            // Export works at detail level: one row per check line, joined to its header, product
            // and vendor. It uses the same filter inputs as GetPurchaseCheckList but with
            // different table aliases and no paging.
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<QUASATOR.Model.PurchaseManage.BizOrderCheck> res = new DataListResponse<QUASATOR.Model.PurchaseManage.BizOrderCheck>();

            string strSqlTemp = @"select {0} {1} from BizOrderCheckDetail a
                                    inner join BizOrderCheck b on a.PRecordID=b.RecordID
                                    left join BizProductItem p on a.ProductCode=p.ProductCode
                                    left join BizVendor v on b.VendorID=v.VendorID
                                    where 1=1   ";
            // The Chinese aliases become the DataTable column names, so they serve directly as the
            // export headers. Changing them changes the exported file's headings.
            string queryColumns = @" b.PCNumber as 验收单号,a.PONumber as 采购订单号,v.Name as 供应商,a.StoreID as 仓库,a.ProductCode as 产品编号,
                                   p.CName as 产品名称,a.Qty as 到货数量,a.OkQty as 良品数量,a.NgQty as 次品数量,a.QtyLost as 遗失数量,
                                   b.SendNO 送货单号,b.InputUserID as 制单人,b.InputDate as 制单日期,b.Checker as 核准人,b.ApproveDate as 核准日期,b.Passder as 验收人,b.PassDate as 验收日期 ";
            string strSqlEnd = "  order by b.InputDate desc,b.PCNumber desc ";
            StringBuilder sbSqlExec = new StringBuilder();//sql语句
            sbSqlExec.Append("set nocount on\n");
            // varchar(max) here allows a long list of selected keys in the RecordID IN filter
            // without truncating the script.
            sbSqlExec.Append("declare @ExecSql varchar(max)\n");
            sbSqlExec.Append("declare @SqlCondition varchar(4000)\n");
            sbSqlExec.Append("set @ExecSql = ''  --初始化\n");
            sbSqlExec.Append("set @SqlCondition = ''  --初始化\n");
            if (req.SelectedRowKeys != null && req.SelectedRowKeys.Count > 0)
            {
                // Selected header keys are escaped one by one and joined into an IN list. For
                // example, keys A and B become " and b.RecordID in (''A'',''B'')" in the outer
                // literal, which exec sees as in ('A','B').
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and b.RecordID in (''" + string.Join("'',''", req.SelectedRowKeys.Select(key => EscapeDynamicSqlValue(key)).ToArray()) + "'')'\n");
            }
            if (StringHelper.IsNotNull(req.PoNumber.Trim()))
            {
                // Unlike the list, PO number is filtered on each detail line's own PONumber, since
                // every exported row is a detail line.
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and a.PoNumber like ''%" + EscapeDynamicSqlValue(req.PoNumber.Trim()) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.PCNumber.Trim()))
            {
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and  b.PCNumber like ''%" + EscapeDynamicSqlValue(req.PCNumber.Trim()) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.InputDateFrom))
            {
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and b.InputDate >= ''" + EscapeDynamicSqlValue(req.InputDateFrom) + " 0:00:00'''\n");
            }
            if (StringHelper.IsNotNull(req.InputDateTo))
            {
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and b.InputDate <= ''" + EscapeDynamicSqlValue(req.InputDateTo) + " 23:59:59'''\n");
            }
            if (StringHelper.IsNotNull(req.SendNO))
            {
                string[] sendNos = req.SendNO.Trim().Replace("，", ",").Split(',');
                List<string> SendNOlist = new List<string>();
                if (sendNos != null && sendNos.Length > 0)
                {
                    foreach (string item in sendNos)
                    {
                        SendNOlist.Add(" b.SendNO like ''%" + EscapeDynamicSqlValue(item) + "%''");
                    }
                    sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and (" + string.Join(" or ", SendNOlist.ToArray()) + ")'\n");
                }
            }
            if (StringHelper.IsNotNull(req.VendorID))
            {
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and b.VendorID = ''" + EscapeDynamicSqlValue(req.VendorID) + "'''\n");
            }
            if (StringHelper.IsNotNull(req.ProductName))
            {
                // Because rows are already per product line, product name and code filter the
                // joined product row directly instead of using exists. These two values are not
                // trimmed here, unlike in the list query.
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and p.CName like ''%" + EscapeDynamicSqlValue(req.ProductName) + "%'''\n");
            }
            if (StringHelper.IsNotNull(req.ProductCode))
            {
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and  p.ProductCode like ''%" + EscapeDynamicSqlValue(req.ProductCode) + "%'''\n");
            }
            if (req.CheckState == "0")
            {
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and isnull(b.Checker,'''')='''' '\n");
            }
            else if (req.CheckState == "1")
            {
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and  b.Checker<>'''' '\n");
            }
            if (req.PostingState == "0")
            {
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and isnull(b.Passder,'''')='''' '\n");
            }
            else if (req.PostingState == "1")
            {
                sbSqlExec.Append("set @SqlCondition = @SqlCondition + ' and  b.Passder<>'''' '\n");
            }

            // The template receives an empty {0}, so no top clause is added and every matching
            // line is exported.
            sbSqlExec.Append("set @ExecSql = '" + string.Format(strSqlTemp, "", queryColumns) + "'\n");

            sbSqlExec.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + strSqlEnd + "'\n");
            sbSqlExec.Append("exec(@ExecSql)\n");
            try
            {
                DataSet dataSet = orCheck.GetDataSetAll(sbSqlExec.ToString());
                // Only the first result set exists here, since no count query is appended.
                return dataSet.Tables[0];
            }
            catch (Exception ex)
            {

                throw ex;

            }
        }


        #endregion

        #region 验收采购订单

        /// <summary>
        /// 查询采购验收单的基本信息
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public Model.PurchaseManage.BizOrderCheck GetModel(string recordId)
        {
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            
            QUASATOR.Model.PurchaseManage.BizOrderCheck res = new Model.PurchaseManage.BizOrderCheck();
            SugarParameter[] paramters = new SugarParameter[] { new SugarParameter("@RecordID", recordId) };
            // Besides all header columns, the vendor name comes from a correlated subquery and
            // CheckDate is formatted with CONVERT style 23 (yyyy-mm-dd) as TakeCheckDate.
            string strSql = @"select *,(select Name from BizVendor where VendorID=BizOrderCheck.VendorID) VendorName,CONVERT(varchar(100),CheckDate,23) TakeCheckDate 
            from BizOrderCheck where RecordID=@RecordID";

            DataTable dt = orCheck.QueryDataTable(strSql.ToString(), paramters);

            // When no row matches, the freshly constructed empty model is returned instead of
            // null, so callers must check its fields rather than test for null.
            if (dt.Rows.Count > 0)
            {
                res = ExtendMethod.ToDataList<QUASATOR.Model.PurchaseManage.BizOrderCheck>(dt)[0];
            }
            return res;
        }

        /// <summary>
        /// 根据主表objectId获取采购验收单明细
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public DataListResponse<Model.PurchaseManage.BizOrderCheckDetail> GetModelDetail(string recordId)
        {
            DataListResponse<Model.PurchaseManage.BizOrderCheckDetail> res = new DataListResponse<Model.PurchaseManage.BizOrderCheckDetail>();
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheckDetail> orCheckDetail = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheckDetail>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            SugarParameter[] paramters = new SugarParameter[] { new SugarParameter("@RecordID", recordId) };

            // PNgQty defaults a missing NgQty to 0 and POkQty starts as the full received Qty.
            // These prefilled good/defective values are what CheckAccountPurchaseOrder later reads
            // back from the submitted rows. LeftReceivedQty uses the same formula as
            // QueryCheckDetailByRecordId.
            string strSql = @"select a.*,ISNULL(a.NgQty,0) PNgQty,a.Qty POkQty, b.ReleaseAmount,b.OrderAmount,b.PRecordID OrderRecordID,(b.OrderAmount - ISNULL(b.ReleaseAmount, 0) - ISNULL(b.CheckAmount, 0) - ISNULL(b.InboundQty, 0) + isnull(b.ReturnAmount, 0)) as LeftReceivedQty,
            b.MerchantSKU, b.FNSKU,p.CName,p.EName from BizOrderCheckDetail a 
            left join BizOrderDetail b on a.OrderDtlRecordID = b.RecordID 
            left join BizProductItem p on p.ProductCode =a.ProductCode 
            where a.PRecordID =@RecordID";

            orCheckDetail.QueryDataTable(strSql.ToString(), paramters);

            // The detail list used by SavePurchaseCheck comes from this result.
            DataSet ds = orCheckDetail.GetDataSetAll(strSql, paramters);

            res.List = ExtendMethod.ToDataList<QUASATOR.Model.PurchaseManage.BizOrderCheckDetail>(ds.Tables[0]);
            return res;

        }

        /// <summary>
        /// 删除验收订单
        /// </summary>
        /// <param name="SelectedRowKeys"></param>
        /// <returns></returns>
        public ReturnResponse DelPurchaseCheck(List<string> SelectedRowKeys)
        {
            ReturnResponse res = new ReturnResponse();
            try
            {
                // Each check is deleted by its own DeleteCheckOrder call and its own transaction.
                // If one throws, the loop stops and the checks already deleted stay deleted.
                for (int i = 0; i < SelectedRowKeys.Count; i++)
                {
                    DeleteCheckOrder(SelectedRowKeys[i]);
                }
                res.IsSuccess = true;
            }
            catch (Exception ex)
            {
                // On failure only IsSuccess is cleared; no message is set.
                res.IsSuccess = false;
            }
            return res;
        }

        /// <summary>
        /// 删除采购验收单
        /// </summary>
        /// <param name="RecordID"></param>
        public void DeleteCheckOrder(string RecordID)
        {

            List<TrackInfo> createSql = new List<TrackInfo>();
            SqlParameter[] paramters = new SqlParameter[] { new SqlParameter("@RecordID", RecordID) };

            StringBuilder sb = new StringBuilder();

            // The temporary table records which order lines this check touched before its details
            // are deleted. The CheckAmount recalculation at the end still needs those line ids
            // after BizOrderCheckDetail no longer has them.
            string strSqlDtl = " Create Table #DeleteOrderCheck (OrderDtlRecordID varchar(32))  \n";
            strSqlDtl = strSqlDtl + "insert into #DeleteOrderCheck(OrderDtlRecordID) select OrderDtlRecordID from BizOrderCheckDetail where PRecordID=@RecordID group by OrderDtlRecordID  \n";

            //更新已到货数量
            strSqlDtl = strSqlDtl + @"update a set a.ReceivedQty=a.ReceivedQty-b.Qty from BizOrderDetail a inner join (
                            select OrderDtlRecordID,SUM(Qty) Qty from BizOrderCheckDetail where PRecordID=@RecordID
                            group by OrderDtlRecordID
                         ) b  on a.RecordID=b.OrderDtlRecordID ";
            // The header and detail rows are deleted only after the received quantities have been
            // reduced, because that reduction sums the detail rows being removed.
            strSqlDtl = strSqlDtl + " delete from BizOrderCheck where RecordID=@RecordID  \n";
            strSqlDtl = strSqlDtl + " delete from BizOrderCheckDetail where PRecordID=@RecordID  \n";
            sb.Append(strSqlDtl);

            // Each affected order line's CheckAmount is recomputed from scratch as the sum of
            // quantities on the remaining unposted checks. The left join with isnull gives 0 when
            // none remain. For example, a line with 5 on this check and 3 on another unposted
            // check ends with CheckAmount 3, and its ReceivedQty drops by 5.
            sb.Append("  update b set b.CheckAmount=a.TotalCheckAmt  from( \n");
            sb.Append("  select a.OrderDtlRecordID,isnull(SUM(b.Qty),0) as TotalCheckAmt  from #DeleteOrderCheck  as a \n");
            // Only checks with an empty Passder (not yet posted) count toward CheckAmount. Posted
            // quantities are tracked elsewhere on the order line.
            sb.Append("  left join (select a.* from BizOrderCheckDetail a inner join BizOrderCheck b on a.PRecordID=b.RecordID where ISNULL(b.Passder,'')='' ) as b  on a.OrderDtlRecordID=b.OrderDtlRecordID \n");
            sb.Append("  group by a.OrderDtlRecordID \n");
            sb.Append("  ) as a inner join BizOrderDetail as b on a.OrderDtlRecordID=b.RecordID \n");
            sb.Append(" drop table #DeleteOrderCheck ");

            createSql.Add(new TrackInfo() { Paramters = paramters, ExcuteSql = sb.ToString() });
            // The whole script runs as one TrackInfo, so the temp table exists for its full
            // length. The return value is not inspected; failures surface only as exceptions.
            UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), createSql);
        }

        /// <summary>
        /// 采购验收单是否已被核准
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public bool IsOrderCheckIsChecked(string recordId)
        {
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            bool res = false;
            SugarParameter[] paramters = new SugarParameter[] { new SugarParameter("@RecordID", recordId) };
            // Any row means the check has a non-empty Checker, that is, it has been approved.
            string strSql = @" select 1 from BizOrderCheck where ISNULL(Checker,'')!='' and RecordID=@RecordID";

            // Tables[0] of the DataSet holds the single-column probe result; zero rows means not
            // approved.
            DataTable dt = orCheck.GetDataSetAll(strSql.ToString(), paramters).Tables[0];

            if (dt != null && dt.Rows.Count > 0)
            {
                res = true;
            }
            return res;
        }
        /// <summary>
        /// 更新验收订单
        /// </summary>
        /// <param name="model"></param>
        /// <param name="DetailList"></param>
        /// <returns></returns>
        public ReturnResponse SavePurchaseCheck(Model.PurchaseManage.Request.SavePurchaseCheck model, Model.PurchaseManage.Request.SavePurchaseCheckDetail DetailList)
        {
            ReturnResponse resp = new ReturnResponse();
            List<Model.PurchaseManage.BizOrderCheckDetail> sourceRows = new List<Model.PurchaseManage.BizOrderCheckDetail>();
            List<TrackInfo> createSql = new List<TrackInfo>();
            // Submitted rows are copied into a local list so the lookup below works even when
            // DetailList.sourceRows is null.
            if (DetailList.sourceRows != null && DetailList.sourceRows.Count > 0)
            {
                sourceRows.AddRange(DetailList.sourceRows);
            }
            try
            {

                // Editing only applies to an existing check. With an empty RecordID nothing is
                // queued, and the empty list is still passed to ExecuteSqlTran.
                if (!string.IsNullOrEmpty(model.RecordID))
                {
                    // The current detail lines are read from the database first. The stored rows,
                    // not the submitted ones, decide which lines are updated or removed.
                    DataListResponse<QUASATOR.Model.PurchaseManage.BizOrderCheckDetail> orderCheckDetails = GetModelDetail(model.RecordID);

                    string strSql = @"update BizOrderCheck set PCNumber=@PCNumber,CheckDate=@CheckDate,
                    SendNO=@SendNO,Remark=@Remark where RecordID=@RecordID ";
                    SqlParameter[] paramters = new SqlParameter[] { new SqlParameter("@RecordID", model.RecordID),
                    new SqlParameter("@PCNumber",model.PCNumber),
                     new SqlParameter("@CheckDate",model.CheckDate),
                     new SqlParameter("@SendNO",model.SendNO),
                     new SqlParameter("@Remark",model.Remark)};
                    createSql.Add(new TrackInfo() { Paramters = paramters, ExcuteSql = strSql });


                    // Each stored line kept in the submission gets its new Qty; a stored line
                    // missing from the submission is deleted. Submitted rows with no stored
                    // counterpart are ignored, so this path never adds lines.
                    foreach (var detail in orderCheckDetails.List)
                    {
                        // Rows are matched by detail RecordID; if several submitted rows share an
                        // id, the first one wins.
                        QUASATOR.Model.PurchaseManage.BizOrderCheckDetail dtlModel = sourceRows.Where((QUASATOR.Model.PurchaseManage.BizOrderCheckDetail a) => a.RecordID == detail.RecordID).FirstOrDefault();

                        if (dtlModel != null)
                        {
                            string strUpdateDtlSql = @"update BizOrderCheckDetail set Qty=@Qty where RecordID=@RecordID ";
                            SqlParameter[] paramtersdtl = new SqlParameter[] { new SqlParameter("@RecordID", dtlModel.RecordID),
                              new SqlParameter("@Qty", dtlModel.Qty) };
                            createSql.Add(new TrackInfo() { Paramters = paramtersdtl, ExcuteSql = strUpdateDtlSql });
                        }
                        else
                        {
                            string strUpdateDtlSql = @"delete from BizOrderCheckDetail where RecordID=@RecordID ";
                            SqlParameter[] paramtersdtl = new SqlParameter[] { new SqlParameter("@RecordID", detail.RecordID) };
                            createSql.Add(new TrackInfo() { Paramters = paramtersdtl, ExcuteSql = strUpdateDtlSql });
                        }


                        // After each line's update or delete is queued, the order line it belongs
                        // to is recalculated. Because the queued statements run in list order, the
                        // recalculation sees the new quantities. An order line shared by several
                        // detail rows is simply recalculated again with the same result.
                        StringBuilder sb = new StringBuilder();
                        sb.Append(" declare @curcheckQty int ");
                        sb.Append(" select @curcheckQty=isnull(SUM(a.Qty),0) from BizOrderCheckDetail a inner join BizOrderCheck b on a.PRecordID=b.RecordID ");
                        sb.Append(" where a.OrderDtlRecordID=@OrderDtlRecordID and ISNULL(b.Passder,'')='' ");
                        // CheckAmount becomes the total of all unposted check quantities for this
                        // order line. ReceivedQty is rebuilt as checked + released + lost +
                        // inbound. For example, 10 + 20 + 1 + 4 gives 35.
                        sb.Append(" update BizOrderDetail set CheckAmount=@curcheckQty,ReceivedQty=isnull(@curcheckQty,0)+isnull(ReleaseAmount,0)+isnull(LostAmount,0)+isnull(InboundQty,0) where RecordID=@OrderDtlRecordID ");

                        SqlParameter[] paramtersadd = new SqlParameter[] { new SqlParameter("@OrderDtlRecordID", detail.OrderDtlRecordID) };

                        createSql.Add(new TrackInfo() { Paramters = paramtersadd, ExcuteSql = sb.ToString() });
                    }
                }

                int flag = UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), createSql);
                if (flag > 0)
                {
                    resp.IsSuccess = true;
                    resp.MessageData = "操作成功！";
                }
                else
                {
                    resp.IsSuccess = false;
                    resp.MessageData = "操作失败！";
                }
            }
            catch (Exception ex)
            {

                resp.IsSuccess = false;
                resp.MessageData = ex.Message;
            }
            return resp;
        }

        /// <summary>
        /// 验收过账
        /// </summary>
        /// <param name="RecordID"></param>
        /// <returns></returns>
        public ReturnResponse Posting(string RecordID, string UserID)
        {

            // 调用存储过程
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheckDetail> orCheckDetail = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheckDetail>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            ReturnResponse res = new ReturnResponse();
            try
            {
                SugarParameter[] paramters = new SugarParameter[] { new SugarParameter("@UserID", UserID), new SugarParameter("@CheckOrderRecordID", RecordID) };

                // Posting runs in the stored procedure pro_PurchaseOrderCheckInStoreNew with the
                // user and check ids. This method only reports whether the call threw.
                orCheckDetail.ExecuteNonQuery("Exec [pro_PurchaseOrderCheckInStoreNew] @UserID,@CheckOrderRecordID", paramters);

                // Success does not depend on the affected-row count, and MessageData stays unset
                // on success.
                res.IsSuccess = true;
            }
            catch (Exception ex)
            {

                res.IsSuccess = false;
                res.MessageData = ex.Message;
            }



            return res;
        }


        /// <summary>
        /// 验收采购单
        /// </summary>
        /// <param name="model"></param>
        /// <param name="DetailList"></param>
        /// <returns></returns>
        public ReturnResponse CheckAccountPurchaseOrder(Model.PurchaseManage.Request.SavePurchaseCheck model, Model.PurchaseManage.Request.SavePurchaseCheckDetail DetailList)
        {
            ReturnResponse res = new ReturnResponse();

            List<Model.PurchaseManage.BizOrderCheckDetail> sourceRows = new List<Model.PurchaseManage.BizOrderCheckDetail>();
            List<TrackInfo> createSql = new List<TrackInfo>();

            if (DetailList.sourceRows != null && DetailList.sourceRows.Count > 0)
            {
                sourceRows.AddRange(DetailList.sourceRows);
            }
            try
            {
                if (!string.IsNullOrEmpty(model.RecordID))
                {
                    string strSql = @"update BizOrderCheck set PCNumber=@PCNumber,CheckDate=@CheckDate,
                    SendNO=@SendNO,Remark=@Remark where RecordID=@RecordID ";
                    SqlParameter[] paramters = new SqlParameter[] { new SqlParameter("@RecordID", model.RecordID),
                    new SqlParameter("@PCNumber",model.PCNumber),
                     new SqlParameter("@CheckDate",model.CheckDate),
                     new SqlParameter("@SendNO",model.SendNO),
                     new SqlParameter("@Remark",model.Remark)};
                    createSql.Add(new TrackInfo() { Paramters = paramters, ExcuteSql = strSql });

                    // Good, defective and lost quantities are written per submitted row. The
                    // line's received Qty itself is not changed here.
                    foreach (var detail in sourceRows)
                    {
                        string strSqlDtl = @"update BizOrderCheckDetail set OkQty=@OkQty,NgQty=@NgQty,QtyLost=@QtyLost,Remark=@Remark where RecordID=@RecordID ";

                        // POkQty and PNgQty arrive as strings and are parsed with int.Parse; the
                        // lost quantity is the remainder. For example, Qty 10, good "8" and
                        // defective "1" store QtyLost 1. A non-numeric value throws and is
                        // reported through the catch as a failed response.
                        SqlParameter[] paramtersdtl = new SqlParameter[] { new SqlParameter("@RecordID", detail.RecordID),
                            new SqlParameter("@OkQty", detail.POkQty),
                              new SqlParameter("@NgQty", detail.PNgQty),
                              new SqlParameter("@QtyLost", detail.Qty - int.Parse(detail.POkQty) - int.Parse(detail.PNgQty)),
                              new SqlParameter("@Remark",detail.Remark)
                        };

                        createSql.Add(new TrackInfo() { Paramters = paramtersdtl, ExcuteSql = strSqlDtl });
                    }
                }


                int flag = UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), createSql);
                if (flag > 0)
                {
                    res.IsSuccess = true;
                    res.MessageData = "操作成功！";
                }
                else
                {
                    res.IsSuccess = false;
                    res.MessageData = "操作失败！";
                }

            }
            catch (Exception ex)
            {
                res.IsSuccess = false;
                res.MessageData = ex.Message;
            }
            return res;

        }

        /// <summary>
        /// 获取入库信息
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public DataTable GetAutoInstoreData(string recordId)
        {
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            SugarParameter[] paramters = new SugarParameter[] { new SugarParameter("@RecordID", recordId) };

            // Returns, per check line, the stock document number and line, product, good/defective
            // quantities, price, currency and store needed to build the receipt.
            string strSqlInfo = @"select a.IONumber,a.PONumber,a.IODtlRecordID,a.ProductCode,a.OkQty,a.NgQty,a.Price,a.Currency,a.StoreID from BizOrderCheckDetail a 
            inner join BizOrderCheck b on a.PRecordID = b.RecordID
                           where b.RecordID=@RecordID ";

            return orCheck.QueryDataTable(strSqlInfo, paramters);
        }

        /// <summary>
        /// 获取入库Model
        /// </summary>
        /// <returns></returns>
        public DataTable GetPurchaseInStoreModel()
        {
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            // The condition 1=2 is never true, so this returns an empty table that carries only
            // the BizStoreIODetail column schema.
            string strSql = @"select * from BizStoreIODetail where 1=2";

            return orCheck.QueryDataTable(strSql);
        }

        /// <summary>
        /// 根据参数ID获取对应的值
        /// </summary>
        /// <param name="ParaID"></param>
        /// <returns></returns>
        public string GetSystemParameterStringByParaID(string ParaID)
        {
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            SugarParameter[] paramters = new SugarParameter[] { new SugarParameter("@ParaID", ParaID) };
            // Only parameters with isshow='1' are visible. A missing parameter yields an empty
            // string rather than null, so callers can Trim the result safely.
            string strSql = @" select ParaValue from SystemParameter where isshow='1' and ParaID=@ParaID ";
            DataTable dt = orCheck.QueryDataTable(strSql, paramters);

            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.Rows[0]["ParaValue"].ToString();
            }

            return string.Empty;

        }

        /// <summary>
        /// 根据PO单号获取订单是否是退税订单
        /// </summary>
        /// <param name="poNumber"></param>
        /// <returns></returns>
        public bool GetOrderIsTaxRebateByPoNumber(string poNumber)
        {
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            SugarParameter[] paramters = new SugarParameter[] { new SugarParameter("@poNumber", poNumber) };
            string strSql = @"select b.IsTaxRebate from BizOrder b" + "  where b.PONumber=@poNumber";

            DataTable dt = orCheck.QueryDataTable(strSql, paramters);

            // A bit column converts to "True"/"False", which the lower-case comparison handles. A
            // PO number with no row makes Rows[0] throw, which UpdateInStoreInfo's catch turns
            // into a failed response.
            if (dt.Rows[0][0].ToString().Trim().ToLower() == "true")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 根据货币代码获取汇率
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        public object GetCodeCurrencyByCode(string Code)
        {
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            SugarParameter[] paramters = new SugarParameter[] { new SugarParameter("@Code", Code.Trim()) };

            string strSqlInfo = @"select Rate from CodeCurrency where Code=@Code";

            // Returns the Rate of the first matching currency row as an object; callers convert it
            // with ToString and double.Parse.
            return orCheck.QueryDataTable(strSqlInfo, paramters).Rows[0][0];

        }


        /// <summary>
        /// 通过PO单和产品编码获取退税率
        /// </summary>
        /// <param name="poNumber"></param>
        /// <param name="productCode"></param>
        /// <returns></returns>
        public object GetProductTaxRebateRateByPONumberAndProductCode(string poNumber, string productCode)
        {
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            SugarParameter[] paramters = new SugarParameter[] { new SugarParameter("@poNumber", poNumber), new SugarParameter("@productCode", productCode) };

            string strSqlInfo = @"select TaxRebateRate from BizOrderDetail a inner join BizOrder b on a.PRecordID=b.RecordID
                               where b.PONumber=@poNumber and a.ProductCode=@productCode ";

            // Returns the rebate rate of the first order line for this PO and product. A DBNull
            // rate has an empty ToString, which UpdateInStoreInfo reports as "rebate rate not
            // set".
            return orCheck.QueryDataTable(strSqlInfo, paramters).Rows[0][0];
        }

        /// <summary>
        /// 根据产品编号获取数量
        /// </summary>
        /// <param name="ProductCode"></param>
        /// <returns></returns>
        public object GetStoreQty(string ProductCode, string storeID)
        {
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            SugarParameter[] paramters = new SugarParameter[] { new SugarParameter("@ProductCode", ProductCode), new SugarParameter("@StoreID", storeID) };

            string strSqlInfo = @"select Qty from BizStore where ProductCode = @ProductCode and StoreID=@StoreID";

            DataTable dt = orCheck.QueryDataTable(strSqlInfo, paramters);

            // Returns null when the product has no stock row in that store, which
            // UpdateInStoreInfo treats as a starting quantity of 0.
            return dt.Rows.Count > 0 ? dt.Rows[0][0] : null;

        }


        /// <summary>
        /// 获取VAT增值税
        /// </summary>
        /// <returns></returns>
        public object GetVATRate()
        {
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

            // Unlike GetSystemParameterStringByParaID, this lookup does not require isshow='1'.
            string strSqlInfo = @"select ParaValue from SystemParameter where ParaID='VATRate'";

            return orCheck.QueryDataTable(strSqlInfo).Rows[0][0];

        }

        /// <summary>
        /// 增加库存日志数据
        /// </summary>
        /// <param name="IONumber"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public TrackInfo AddStoreOfInStore(string IONumber, string UserID)
        {
            // @IONumber is declared as VarChar(50) and given its value afterwards; @UserID takes
            // its type from the string value.
            SqlParameter[] paramters = new SqlParameter[]{
                 new SqlParameter("@IONumber", SqlDbType.VarChar, 50),
                     new SqlParameter("@UserID", UserID)};
            paramters[0].Value = IONumber;

            // Builds, but does not run, the stock-posting script for one stock document, so the
            // caller can run it in the same batch as its other statements. The script runs in this
            // order. First, if earlier posting runs exist in BizStoreLog, the quantities of the
            // latest run are subtracted from BizStore, so posting again does not add stock twice.
            // It then fills prices and weighted average cost on the document lines, writes the new
            // log run, adds to or creates stock rows, and copies the average cost into BizStore.
            // The average cost is computed before stock is increased, because the formula uses
            // stock on hand before this receipt.
            var strSql = @"
                        --取出本库存单中最后一次冲减的记录
                        declare @IOTimes int=0
                        select  @IOTimes=isnull(max(IOTimes),0) from BizStoreLog where IONumber = @IONumber
                        if(@IOTimes>0) begin
                        update b set b.Qty=b.Qty-ISNULL(a.Qty,0),b.QtyBad=b.QtyBad-isnull(a.QtyBad,0),b.UpdateDate=getDate() from 
                        (select StoreID,ProductCode,SUM(Qty) Qty,SUM(QtyBad) QtyBad from BizStoreLog where IONumber=@IONumber and IOTimes=@IOTimes
                        group by StoreID,ProductCode
                        ) a inner join BizStore b on a.StoreID=b.StoreID and a.ProductCode=b.ProductCode
                        end
                        set @IOTimes=isnull(@IOTimes,0)+1

                        --更新入库单产品成本

                        update BizStoreIODetail set Price=IsNull(c.BuyPrice,0),SumPrice=IsNull(c.BuyPrice,0)*b.Qty,CurrencyCode='003' From BizStoreIO a 
                        inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        left join BizProductItem c on b.ProductCode=c.ProductCode
                        where a.IONumber=@IONumber and ISNULL(b.CurrencyCode,'')=''

                        update BizStoreIODetail set SumPrice=b.Price*b.Qty From BizStoreIO a 
                        inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        where a.IONumber=@IONumber and ISNULL(b.CurrencyCode,'')!=''

                        --计算入库加权平均成本
                        update e set AvgProductCost=(case when c.RecordID is null or c.Qty<=0
                        then b.Price*cc.Rate 
                        else 
                        case when isnull(c.ProductCost,0)<=0 
                        then (c.Qty*p.BuyPrice+b.SumPrice*cc.Rate)/(c.Qty+b.Qty)
                        else (c.Qty*c.ProductCost+b.SumPrice*cc.Rate)/(c.Qty+b.Qty) end end)
                        From BizStoreIODetail e inner join (
                        select a.StoreID,b.ProductCode,MIN(b.RecordID) RecordID,MIN(b.Price) Price,SUM(b.Qty) Qty,SUM(b.Qty*b.Price) SumPrice from BizStoreIO a 
                        inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        where a.IONumber=@IONumber and b.SumPrice>0 
                        group by a.StoreID,b.ProductCode
                        ) b on e.RecordID=b.RecordID
                        inner join CodeCurrency cc on cc.Code=e.CurrencyCode
                        inner join BizProductItem p on b.ProductCode=p.ProductCode
                        left join  BizStore c on b.StoreID=c.StoreID and b.ProductCode =c.ProductCode

                        --写入库存日志
                        INSERT INTO BizStoreLog(StoreID,IOType,IONumber,ProductCode,Qty,IOTimes,UpdateUserID,ProductCost,QtyBad)
                        select a.StoreID,a.IOType,a.IONumber,b.ProductCode,b.Qty,@IOTimes,@UserID,isnull(b.AvgProductCost,0),ISNULL(b.QtyBad,0) From BizStoreIO a inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        where a.IONumber=@IONumber

                        --更新库存
                        update BizStore set Qty=c.Qty+ISNULL(b.Qty,0),QtyBad=c.QtyBad+ISNULL(b.QtyBad,0),UpdateDate=getDate(),UpdateUserID=@UserID From(
                        select a.StoreID,b.ProductCode,SUM(b.Qty) Qty,SUM(b.QtyBad) QtyBad from  BizStoreIO a 
                        inner join BizStoreIODetail b on a.RecordID=b.IORecordID
                        where a.IONumber=@IONumber
                        group by a.StoreID,b.ProductCode
                        ) b inner join BizStore c on b.StoreID=c.StoreID and b.ProductCode =c.ProductCode

                        INSERT INTO BizStore(RecordID,ProductCode,StoreID,Qty,UpdateUserID,UpdateDate,ProductCost,QtyBad,InputDate,InputUserID)
                        select replace(lower(NEWID()),'-',''),a.ProductCode,a.StoreID,+a.Qty,@UserID,GETDATE(),0,+ISNULL(a.QtyBad,0),GETDATE(),@UserID From(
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

            // The same parameter array is bound to the whole script. The weighted average step
            // uses this formula: with no stock or stock at or below 0, it is Price × Rate.
            // Otherwise it is (stock × existing cost + SumPrice × Rate) / (stock + received),
            // using BuyPrice when the stored ProductCost is not positive. For example, 10 on hand
            // at cost 5 and 10 received at 7 with rate 1 give (50 + 70) / 20 = 6.
            return new TrackInfo() { Paramters = paramters, ExcuteSql = strSql };
        }

        /// <summary>
        /// 更新入库详细信息
        /// </summary>
        /// <param name="ioNumber"></param>
        /// <param name="poNumber"></param>
        /// <param name="storeID"></param>
        /// <param name="dtDetail"></param>
        /// <param name="userID"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        public ReturnResponse UpdateInStoreInfo(string ioNumber, string poNumber, string storeID, DataTable dtDetail, string userID, string remark)
        {
            ReturnResponse resp = new ReturnResponse();
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

            List<TrackInfo> createSql = new List<TrackInfo>();

            try
            {
                //产品进库之前先验证产品数据是否与之前取出来的相同。首先验证库存单是否存在，若入库单存在再验证是否已被入库
                SugarParameter[] paramtersInfo = new SugarParameter[] { new SugarParameter("@IONumber", ioNumber) };
                // The document must exist; otherwise the method returns early without queuing
                // anything.
                string strInfo = @" select 1 from BizStoreIO where IONumber=@IONumber";
                DataTable dt = orCheck.QueryDataTable(strInfo, paramtersInfo);

                if (dt == null || dt.Rows.Count == 0)
                {
                    resp.IsSuccess = false;
                    resp.MessageData = "入库单已不存在，入库失败！";
                    return resp;
                }

                SugarParameter[] paramtersInfo1 = new SugarParameter[] { new SugarParameter("@IONumber", ioNumber) };
                // An AccountUserID that is already set means the document was already received.
                // Stopping here keeps the stock and cost updates from being applied twice.
                string strInfo1 = @" select 1 from BizStoreIO where IONumber=@IONumber and IsNull(AccountUserID,'')='' ";
                DataTable dt1 = orCheck.QueryDataTable(strInfo1, paramtersInfo1);

                if (dt1 == null || dt1.Rows.Count == 0)
                {
                    resp.IsSuccess = false;
                    resp.MessageData = "入库单已入库，请刷新后查看！";
                    return resp;
                }

                // Only the value "1" enables the moving-average product cost updates below. Any
                // other value skips straight to the stock document updates.
                var cost = GetSystemParameterStringByParaID("ProductCostFormula");
                //订单是否退税
                bool isRebate = GetOrderIsTaxRebateByPoNumber(poNumber);

                //判断是否启用移动平均成本
                if (cost.Trim() == "1")
                {
                    // 判断PO是否退税
                    if (isRebate)
                    {
                        //退税的话需要其他计算方式
                        foreach (DataRow item in dtDetail.Rows)
                        {
                            // Lines whose quantity is exactly the text "0" leave product cost
                            // untouched.
                            if (item["Qty"].ToString() != "0")
                            {
                                double costInfo = 0;
                                // The rates of currency codes 003 and 004 are read for every line.
                                // Code 003 is the basis that other prices are converted into, and
                                // 004 is used for BuyPriceUSD.
                                var rateRMB = GetCodeCurrencyByCode("003");
                                var rateUSD = GetCodeCurrencyByCode("004");
                                //成本
                                //1、转换成人民币价格
                                //2、减去增值税退税
                                //3、赋值给 buyPrice,期间赋值给Price

                                //退税率
                                var rebateRate = GetProductTaxRebateRateByPONumberAndProductCode(poNumber, item["ProductCode"].ToString().Trim());
                                //VAT增值税
                                var vatRate = GetVATRate();

                                // These stay 0 only if parsing is skipped. Both empty cases below
                                // return early, so a line is costed only when both rates are
                                // present.
                                double rebateRateInfo = 0;
                                double vatRateInfo = 0;


                                // A rebate order cannot be costed without a per-line rebate rate,
                                // so the whole receipt is refused. Nothing queued so far is
                                // executed.
                                if (rebateRate.ToString().Trim() == "")
                                {
                                    resp.IsSuccess = false;
                                    resp.MessageData = "产品编号为：" + item["ProductCode"].ToString().Trim() + "  的产品未设置退税率，请前往采购订单信息中设置！";
                                    return resp;
                                }
                                else
                                {
                                    // double.Parse follows the current culture, so the stored rate
                                    // text must use its decimal separator.
                                    rebateRateInfo = double.Parse(rebateRate.ToString().Trim());
                                }

                                if (vatRate.ToString().Trim() == "")
                                {
                                    resp.IsSuccess = false;
                                    resp.MessageData = "未设置产品增值税率，请系统参数设置中设置！";
                                    return resp;
                                }
                                else
                                {
                                    vatRateInfo = double.Parse(vatRate.ToString().Trim());
                                }

                                //成本
                                //1、转换成人民币价格
                                if (item["CurrencyCode"].ToString().Trim() == "003")
                                {
                                    // Prices already in code 003 are taken as they are.
                                    costInfo = double.Parse(item["Price"].ToString().Trim());
                                }
                                else
                                {
                                    object totalCountExchange = GetCodeCurrencyByCode(item["CurrencyCode"].ToString().Trim());

                                    if (totalCountExchange == null)
                                    {
                                        resp.IsSuccess = false;
                                        resp.MessageData = "更新产品成本失败！出现未知货币" + item["CurrencyCode"].ToString().Trim();
                                        return resp;
                                    }
                                    // Other currencies are converted through both rates and
                                    // rounded to 2 decimals. For example, price 10 at rate 2.5
                                    // with rate 0.5 for code 003 gives 10 × 2.5 / 0.5 = 50.
                                    costInfo = Math.Round(double.Parse(item["Price"].ToString().Trim()) * double.Parse(totalCountExchange.ToString()) / double.Parse(rateRMB.ToString()), 2);
                                }

                                //如果成本的值是0.01，就不要修改了，当做带返点的订单
                                if (double.Parse(item["Price"].ToString().Trim()) > 0.01)
                                {
                                    //2、减去增值税退税
                                    costInfo = costInfo - costInfo * rebateRateInfo / (1 + vatRateInfo);

                                    // This script first logs old and new cost into
                                    // BizProductItemCostModifyLog, then updates BuyPrice. The new
                                    // cost is the quantity-weighted average of the current
                                    // BuyPrice over total stock in all stores (negative stock
                                    // counts as 0) and the incoming cost over @Qty. For example,
                                    // 30 on hand at 8 plus 10 received at 12 gives (240 + 120) /
                                    // 40 = 9. A product with BuyPrice 0 takes the incoming cost
                                    // directly. BuyPriceUSD is then re-derived from BuyPrice with
                                    // the two rates.
                                    var strPrice = @" insert into BizProductItemCostModifyLog(RecordID,ProductCode,BeginCost,EndCost,ModifyUserID,ModifyDate,Remark,ISNumber,TaxRebateRate,VATRate,Price)
                                                        select LOWER(replace(NEWID(),'-','')),@ProductCode,(select IsNull(BuyPrice,0) from BizProductItem where ProductCode=@ProductCode),
                                                        (select (@purchasePriceRMB*@Qty+case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end*ISNUll(BuyPrice,0))/(case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end+@Qty) from BizProductItem b
                                                        left join (Select ProductCode, SUM(Qty) as Qty from BizStore where ProductCode =@ProductCode group by ProductCode) as tm on b.ProductCode =tm.ProductCode where b.ProductCode =@ProductCode),
                                                        @ModifyUserID,GetDate(),@Remark,@ISNumber,@TaxRebateRate,@VATRate,@Price
                                                        update BizProductItem set BuyPrice =(@purchasePriceRMB*@Qty+case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end*BuyPrice)/(case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end+@Qty),
                                                        CostLastUpdate=GetDate() ,CostLastUpdateUserID =@CostLastUpdateUserID from BizProductItem b
                                                        left join (Select ProductCode, SUM(Qty) as Qty from BizStore where ProductCode =@ProductCode group by ProductCode) as tm on b.ProductCode =tm.ProductCode 
                                                        where b.ProductCode =@ProductCode and isnull(BuyPrice,0)>0
                                                        update BizProductItem set BuyPrice =@purchasePriceRMB where ProductCode =@ProductCode and isnull(BuyPrice,0)=0
                                                        update BizProductItem set BuyPriceUSD =BuyPrice*@rateRMB / @rateUSD where ProductCode =@ProductCode";

                                    // @Price keeps the original document price for the log, while
                                    // @purchasePriceRMB carries the converted and rebate-reduced
                                    // cost used in the averages.
                                    SqlParameter[] item1 = new SqlParameter[] {
                                    new SqlParameter("@purchasePriceRMB", costInfo),
                                    new SqlParameter("@Qty",item["Qty"]),
                                    new SqlParameter("@ProductCode",item["ProductCode"].ToString().Trim()),
                                    new SqlParameter("@rateRMB",rateRMB),
                                    new SqlParameter("@rateUSD",rateUSD),
                                    new SqlParameter("@CostLastUpdateUserID",userID),
                                    new SqlParameter("@ModifyUserID",userID),
                                    new SqlParameter("@ISNumber",ioNumber),
                                    new SqlParameter("@Remark","入库时更新产品成本"),
                                    new SqlParameter("@TaxRebateRate",rebateRateInfo),
                                    new SqlParameter("@VATRate",vatRateInfo),
                                    new SqlParameter("@Price",item["Price"].ToString().Trim())
                                };

                                    // The cost updates are queued before the stock statements. The
                                    // BizStore totals they read are therefore the stock before
                                    // this receipt.
                                    createSql.Add(new TrackInfo() { Paramters = item1, ExcuteSql = strPrice.ToString() });
                                }
                            }
                        }
                    }
                    else
                    {
                        //不退税的统计方式
                        foreach (DataRow item in dtDetail.Rows)
                        {
                            // The non-rebate branch costs lines the same way but without the
                            // rebate deduction.
                            if (item["Qty"].ToString() != "0")
                            {
                                double costInfo = 0;
                                var rateRMB = GetCodeCurrencyByCode("003");
                                var rateUSD = GetCodeCurrencyByCode("004");
                                //成本
                                //1、转换成人民币价格
                                if (item["CurrencyCode"].ToString().Trim() == "003")
                                {
                                    // Code 003 prices need no conversion; other currencies use the
                                    // same rate-ratio conversion, rounded to 2 decimals, as the
                                    // rebate branch.
                                    costInfo = double.Parse(item["Price"].ToString().Trim());
                                }
                                else
                                {
                                    object totalCountExchange = GetCodeCurrencyByCode(item["CurrencyCode"].ToString().Trim());

                                    if (totalCountExchange == null)
                                    {
                                        resp.IsSuccess = false;
                                        resp.MessageData = "更新产品成本失败！出现未知货币" + item["CurrencyCode"].ToString().Trim();
                                        return resp;
                                    }
                                    costInfo = Math.Round(double.Parse(item["Price"].ToString().Trim()) * double.Parse(totalCountExchange.ToString()) / double.Parse(rateRMB.ToString()), 2);
                                }

                                //如果成本的值是0.01，就不要修改了，当做带返点的订单
                                if (double.Parse(item["Price"].ToString().Trim()) > 0.01)
                                {
                                    // The script is the same as in the rebate branch. Only the
                                    // rate parameters differ: both are DBNull here, so the log row
                                    // records no rebate or VAT rate.
                                    var strPrice = @" insert into BizProductItemCostModifyLog(RecordID,ProductCode,BeginCost,EndCost,ModifyUserID,ModifyDate,Remark,ISNumber,TaxRebateRate,VATRate,Price)
                                                        select LOWER(replace(NEWID(),'-','')),@ProductCode,(select IsNull(BuyPrice,0) from BizProductItem where ProductCode=@ProductCode),
                                                        (select (@purchasePriceRMB*@Qty+case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end*ISNUll(BuyPrice,0))/(case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end+@Qty) from BizProductItem b
                                                        left join (Select ProductCode, SUM(Qty) as Qty from BizStore where ProductCode =@ProductCode group by ProductCode) as tm on b.ProductCode =tm.ProductCode where b.ProductCode =@ProductCode),
                                                        @ModifyUserID,GetDate(),@Remark,@ISNumber,@TaxRebateRate,@VATRate,@Price
                                                        update BizProductItem set BuyPrice =(@purchasePriceRMB*@Qty+case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end*BuyPrice)/(case when isnull(tm.Qty,0)<0 then 0 else isnull(tm.Qty,0) end+@Qty),
                                                        CostLastUpdate=GetDate() ,CostLastUpdateUserID =@CostLastUpdateUserID from BizProductItem b
                                                        left join (Select ProductCode, SUM(Qty) as Qty from BizStore where ProductCode =@ProductCode group by ProductCode) as tm on b.ProductCode =tm.ProductCode 
                                                        where b.ProductCode =@ProductCode and isnull(BuyPrice,0)>0
                                                        update BizProductItem set BuyPrice =@purchasePriceRMB where ProductCode =@ProductCode and isnull(BuyPrice,0)=0
                                                        update BizProductItem set BuyPriceUSD =BuyPrice*@rateRMB / @rateUSD where ProductCode =@ProductCode";

                                    SqlParameter[] item1 = new SqlParameter[] {
                                    new SqlParameter("@purchasePriceRMB", costInfo),
                                    new SqlParameter("@Qty",item["Qty"]),
                                    new SqlParameter("@ProductCode",item["ProductCode"].ToString().Trim()),
                                    new SqlParameter("@rateRMB",rateRMB),
                                    new SqlParameter("@rateUSD",rateUSD),
                                    new SqlParameter("@CostLastUpdateUserID",userID),
                                    new SqlParameter("@ModifyUserID",userID),
                                    new SqlParameter("@ISNumber",ioNumber),
                                    new SqlParameter("@Remark","入库时更新产品成本"),
                                    new SqlParameter("@TaxRebateRate",DBNull.Value),
                                    new SqlParameter("@VATRate",DBNull.Value),
                                    new SqlParameter("@Price",item["Price"].ToString().Trim())
                                };

                                    createSql.Add(new TrackInfo() { Paramters = item1, ExcuteSql = strPrice.ToString() });
                                }
                            }
                        }
                    }
                }

                // One timestamp string is used for both UpdateDate and AccountDate, so the two
                // always match for this receipt.
                string dtNow = DateTime.Now.ToString();

                // Setting AccountUserID and InStoreStatus '1' marks the document as received. This
                // is what the AccountUserID check above and IsOrderCheckInstore test for.
                var str = "update BizStoreIO set UpdateUserID=@userID,UpdateDate=@dtNow,Remark=@remark,AccountUserID=@userID,AccountDate=@dtNow,InStoreStatus='1' where IONumber=@ioNumber";

                SqlParameter[] itemStoreIO = new SqlParameter[] {
                                    new SqlParameter("@userID",userID),
                                    new SqlParameter("@dtNow",dtNow),
                                    new SqlParameter("@remark",remark),
                                    new SqlParameter("@ioNumber",ioNumber)
                                };

                createSql.Add(new TrackInfo() { Paramters = itemStoreIO, ExcuteSql = str });

                // For each line, the document detail, the purchase order line and the stock
                // movement quantities are queued.
                foreach (DataRow row in dtDetail.Rows)
                {
                    // Stock is read for the storeID argument, not a per-row store, and is read
                    // before the batch runs. BegQty is therefore the quantity on hand before this
                    // receipt.
                    object num = GetStoreQty(row["ProductCode"].ToString(), storeID);

                    string begQty = num == null ? "0" : num.ToString();

                    // EndQty is the starting stock plus the received good quantity. For example,
                    // 15 on hand and 5 received give 20. Both values must be integer text, or
                    // Convert.ToInt32 throws and the catch reports failure.
                    string endQty = (Convert.ToInt32(begQty) + Convert.ToInt32(row["Qty"].ToString())).ToString();

                    // The document line's quantities, price and currency are overwritten with the
                    // values in dtDetail, so AddStoreOfInStore later reads these final figures.
                    var strBizStoreIODetail = "update BizStoreIODetail set Qty=@qty,Price=@price,CurrencyCode=@curreny,BegQty=@begQty,EndQty=@endQty,QtyBad=@qtyBad,LostQty=@lostQty where RecordID=@recordID";

                    SqlParameter[] itemBizStoreIODetail = new SqlParameter[] {
                                       new SqlParameter("@qty",row["Qty"].ToString()),
                                       new SqlParameter("@price",row["Price"].ToString()),
                                       new SqlParameter("@curreny",row["CurrencyCode"].ToString()),
                                       new SqlParameter("@begQty",begQty),
                                       new SqlParameter("@endQty",endQty),
                                       new SqlParameter("@qtyBad",row["QtyBad"].ToString()),
                                       new SqlParameter("@lostQty",row["LostQty"].ToString()),
                                       new SqlParameter("@recordID",row["RecordId"].ToString())
                                   };

                    createSql.Add(new TrackInfo() { Paramters = itemBizStoreIODetail, ExcuteSql = strBizStoreIODetail });

                    // Every line of this product on this PO gets ReleaseAmount raised by good +
                    // defective and LostAmount by lost. InboundQty drops by all three. When
                    // released now exceeds ordered plus returned, the order amount is raised to
                    // released minus returned. The old amount is saved in OrderAmountBak, and
                    // TotalAmount and Remark are rewritten. For example, ordered 100 with released
                    // 105 and no returns becomes ordered 105.
                    var strUpdate = @"update a set a.ReleaseAmount = ISNULL(a.ReleaseAmount,0)+CAST(@qty as int)+CAST(@qtyBad as int),a.ReleaseBadAmount =ISNULL(a.ReleaseBadAmount,0)+CAST(@qtyBad as int),a.InboundQty = a.InboundQty-CAST(@qty as int)-CAST(@qtyBad as int)-CAST(@lostQty as int),a.LostAmount = ISNULL(a.LostAmount,0)+CAST(@lostQty as int) from BizOrderDetail a inner join BizOrder b on a.PRecordID = b.RecordID where a.ProductCode=@productCode and b.PONumber=@poNumber Update a set a.Remark='入库数量大于订单数量，修改数量为：'+CONVERT(varchar(50),(a.ReleaseAmount-isnull(a.ReturnAmount,0)))+' 原数量：'+CONVERT(varchar(50),a.OrderAmount)
                                        ,a.OrderAmountBak=a.OrderAmount,a.OrderAmount=a.ReleaseAmount-isnull(a.ReturnAmount,0)
                                        ,a.TotalAmount=(a.ReleaseAmount-isnull(a.ReturnAmount,0))*a.Price 
                                        from BizOrderDetail a inner join BizOrder b on a.PRecordID = b.RecordID
                                        where a.ProductCode=@productCode and b.PONumber=@poNumber and a.ReleaseAmount>a.OrderAmount+isnull(a.ReturnAmount,0) ";

                    // The quantities are passed as strings and CAST to int inside the SQL, so
                    // non-integer text fails the batch.
                    SqlParameter[] itemUpdate = new SqlParameter[] {
                                       new SqlParameter("@qty",row["Qty"].ToString()),
                                       new SqlParameter("@qtyBad",row["QtyBad"].ToString()),
                                        new SqlParameter("@lostQty",row["LostQty"].ToString()),
                                       new SqlParameter("@productCode",row["ProductCode"].ToString()),
                                       new SqlParameter("@poNumber",poNumber)
                                   };

                    createSql.Add(new TrackInfo() { Paramters = itemUpdate, ExcuteSql = strUpdate });
                }

                // The stock posting script is appended last, after the document lines hold their
                // final quantities and prices, because it reads them from BizStoreIODetail.
                createSql.Add(AddStoreOfInStore(ioNumber, userID));


                int flag = UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), createSql);
                if (flag > 0)
                {
                    resp.IsSuccess = true;
                    resp.MessageData = "操作成功！";
                }
                else
                {
                    resp.IsSuccess = false;
                    resp.MessageData = "操作失败！";
                }
            }
            catch (Exception ex)
            {

                resp.IsSuccess = false;
                resp.MessageData = ex.Message;
            }
            return resp;

        }

        /// <summary>
        /// 验收订单是否已验收/已过账
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public bool IsOrderCheckCheckedOrAccounted(string recordId)
        {
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

            //验收订单是否已验收
            SugarParameter[] paramters = new SugarParameter[] { new SugarParameter("@RecordID", recordId) };
            // Returns true only when the check is both approved (Checker set) and posted (Passder
            // set).
            string strSql = @"select 1 from BizOrderCheck where ISNULL(Checker,'')!='' and ISNULL(Passder,'')!='' and RecordID=@RecordID";

            DataTable dt = orCheck.QueryDataTable(strSql, paramters);

            if (dt.Rows.Count == 0)
            {
                return false;
            }
            return true;

        }


        /// <summary>
        /// 验收订单是否已入库
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public bool IsOrderCheckInstore(string recordId)
        {
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

            //验收订单是否已入库
            SugarParameter[] paramters = new SugarParameter[] { new SugarParameter("@RecordID", recordId) };
            // Takes the stock document of one detail line (top 1) and reads its InStoreStatus. The
            // left join with ISNULL gives 0 when that document no longer exists.
            string strSqlInfo = @"select top 1 ISNULL(c.InStoreStatus,0) as InStoreStatus from BizOrderCheckDetail a inner join BizOrderCheck b on a.PRecordID= b.RecordID
                           left join BizStoreIO c on a.IONumber=c.IONumber where b.RecordID=@RecordID";

            // Only the value "1" means received. A check with no detail lines yields no row, so
            // Rows[0] throws.
            if (orCheck.QueryDataTable(strSqlInfo, paramters).Rows[0][0].ToString().Trim() == "1")
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// 采购订单单独反验收
        /// </summary>
        /// <param name="RecordID"></param>
        /// <returns></returns>
        public ReturnResponse ReverseAccountPurchaseOrder(string RecordID, string UserID, string pcNumber, string ip)
        {
            ReturnResponse res = new ReturnResponse();
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr)); List<TrackInfo> createSql = new List<TrackInfo>();
            try
            {
                // The stock document of one of the check's lines is deleted, lines first and then
                // header. ISNULL turns a missing number into an empty string, which then matches
                // no document.
                string strDeleteStoreOf = @"delete a from BizStoreIODetail a inner join BizStoreIO b on a.IORecordID=b.RecordID
            where b.IONumber=(select top 1 ISNULL(c.IONumber,'') from BizOrderCheckDetail c inner join BizOrderCheck d on c.PRecordID= d.RecordID where d.RecordID=@RecordID)
                                        delete b from BizStoreIO b
            where b.IONumber=(select top 1 ISNULL(c.IONumber,'') from BizOrderCheckDetail c inner join BizOrderCheck d on c.PRecordID= d.RecordID where d.RecordID=@RecordID)";

                SqlParameter[] itemInfo = new SqlParameter[] { new SqlParameter("@RecordID", RecordID) };
                createSql.Add(new TrackInfo() { Paramters = itemInfo, ExcuteSql = strDeleteStoreOf });

                // A cursor walks every line of the check. It clears the line's stock references
                // and its good/defective/lost quantities, then moves the line's quantities back on
                // the order line: CheckAmount up by the line Qty, InboundQty down by good +
                // defective, and LostAmount down by lost. For example, Qty 10 with good 8,
                // defective 1 and lost 1 changes CheckAmount by +10, InboundQty by −9 and
                // LostAmount by −1. Finally Passder and PassDate are cleared so the check counts
                // as unposted.
                string strUpdate = @"   DECLARE @CheckOrderDtlRecordID varchar(50)
                                    DECLARE @TotalQty int
                                    DECLARE @OkQty int
                                    DECLARE @NgQty int
                                    DECLARE @LostQty int
                                    Declare @BizOrderDtlRecordID varchar(50)

                                    DECLARE bm_cursor CURSOR FOR 
                                    select RecordID,Qty,OkQty,NgQty,QtyLost,OrderDtlRecordID  from BizOrderCheckDetail where PRecordID=@RecordID
                                    OPEN bm_cursor 
                                    FETCH NEXT FROM bm_cursor INTO @CheckOrderDtlRecordID,@TotalQty,@OkQty,@NgQty,@LostQty,@BizOrderDtlRecordID
                                    WHILE @@FETCH_STATUS = 0 
                                    BEGIN

                                    -- 回滚验收详细表
                                          update BizOrderCheckDetail set IONumber='',IODtlRecordID='',OkQty=null,NgQty=null,QtyLost=null where RecordID=@CheckOrderDtlRecordID
                                    -- 回滚采购订单详细表      
                                          update BizOrderDetail set CheckAmount=ISNULL(CheckAmount,0)+ISNULL(@TotalQty,0),InboundQty=ISNULL(InboundQty,0)-ISNULL(@OkQty,0)-ISNULL(@NgQty,0),LostAmount=ISNULL(LostAmount,0)-isnull(@LostQty,0)
                                          where RecordID=@BizOrderDtlRecordID
                                          
                                    FETCH NEXT FROM bm_cursor INTO  @CheckOrderDtlRecordID,@TotalQty,@OkQty,@NgQty,@LostQty,@BizOrderDtlRecordID
                                    END 

                                    CLOSE bm_cursor 
                                    DEALLOCATE bm_cursor 

                                    update BizOrderCheck set Passder=null,PassDate=null,LastUpdate=GETDATE() where RecordID=@RecordID";

                SqlParameter[] item = new SqlParameter[] { new SqlParameter("@RecordID", RecordID) };
                createSql.Add(new TrackInfo() { Paramters = item, ExcuteSql = strUpdate });


                // A new id from DefaultFunction.GetGuid becomes the SystemLog RecordID.
                string recordId = DefaultFunction.GetGuid();


                // The audit text embeds the user and check number, and is passed as a parameter
                // rather than spliced into the SQL.
                string desc = "用户“" + UserID + "”对采购验收单号为“" + pcNumber + "”的验收单进行了反验收操作";

                var info = @"insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description) select @recordId,GETDATE(),@userID,@ip,'',@desc";

                SqlParameter[] item1 = new SqlParameter[] {
                                       new SqlParameter("@recordId",recordId),
                                       new SqlParameter("@userID",UserID),
                                       new SqlParameter("@ip",ip),
                                       new SqlParameter("@desc",desc)
                                   };

                createSql.Add(new TrackInfo() { Paramters = item1, ExcuteSql = info });


                // The document deletion, cursor rollback and audit log entry go to ExecuteSqlTran
                // in that order as one call.
                int flag = UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), createSql);
                if (flag > 0)
                {
                    res.IsSuccess = true;
                    res.MessageData = "操作成功！";
                }
                else
                {
                    res.IsSuccess = false;
                    res.MessageData = "操作失败！";
                }
            }
            catch (Exception ex)
            {

                res.IsSuccess = false;
                res.MessageData = ex.Message;
            }

            return res;
        }


        /// <summary>
        /// 通过采购订单详细RecordID获取最大可验收数量
        /// </summary>
        /// <param name="OrderDtlRecordID"></param>
        /// <returns></returns>
        public int GetMaxCurCheckAmount(string OrderDtlRecordID, string DtlRecordID)
        {
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            SugarParameter[] paramters = new SugarParameter[] { new SugarParameter("@OrderDtlRecordID", OrderDtlRecordID), new SugarParameter("@DtlRecordID", DtlRecordID) };
            StringBuilder sb = new StringBuilder();
            sb.Append(" declare @maxCheckQty int ");
            sb.Append(" declare @curcheckQty int ");
            // The maximum is what the order line can still take: ordered, minus released and
            // inbound, plus returned. CheckAmount is left out because it is recomputed from the
            // checks below.
            sb.Append(" select @maxCheckQty=OrderAmount- isnull(ReleaseAmount,0)-ISNULL(InboundQty,0)+isnull(ReturnAmount,0) from BizOrderDetail where RecordID=@OrderDtlRecordID ");
            sb.Append(" select @curcheckQty=isnull(SUM(a.Qty),0) from BizOrderCheckDetail a inner join BizOrderCheck b on a.PRecordID=b.RecordID ");
            // Quantities on other unposted checks for the same order line are subtracted. The line
            // being edited (DtlRecordID) is excluded, so its own current quantity does not reduce
            // its limit.
            sb.Append(" where a.OrderDtlRecordID=@OrderDtlRecordID and a.RecordID!=@DtlRecordID and ISNULL(b.Passder,'')='' ");
            // For example, ordered 100, released 30, inbound 10 and no returns give 60; with 25 on
            // other unposted checks, the result is 35. An unknown order line gives 0 minus those
            // quantities, which can be negative.
            sb.Append(" select ISNULL(@maxCheckQty,0)-@curcheckQty ");

            return int.Parse(orCheck.QueryDataTable(sb.ToString(), paramters).Rows[0][0].ToString());

        }

        /// <summary>
        /// 更新验收单备注
        /// </summary>
        /// <param name="RecordID"></param>
        /// <param name="Remark"></param>
        /// <returns></returns>
        public ReturnResponse UpdateCheckRemark(string RecordID, string Remark)
        {
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            ReturnResponse res = new ReturnResponse();
            StringBuilder sb = new StringBuilder();
            sb.Append("Update BizOrderCheck set Remark=@Remark ");
            sb.Append(" where RecordID=@RecordID ");

            SugarParameter[] paramters = new SugarParameter[] { new SugarParameter("@RecordID", RecordID), new SugarParameter("@Remark", Remark) };

            // Reports failure when no header row has this RecordID.
            if (orCheck.ExecuteNonQuery(sb.ToString(), paramters) > 0)
            {
                res.IsSuccess = true;
                res.MessageData = "操作成功！";
            }
            else
            {
                res.IsSuccess = false;
                res.MessageData = "操作失败！";
            }


            return res;
        }

        /// <summary>
        /// 根据RecordID得到查看验收订单的相关信息
        /// </summary>
        /// <param name="recordID"></param>
        /// <returns></returns>
        public DataSet GetBizOrderCheckInfoByRecordID(string recordID)
        {
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            SugarParameter[] paramters = new SugarParameter[] { new SugarParameter("@RecordID", recordID) };
            // The header and detail tables are given fixed names, so callers can read them from
            // the DataSet by name.
            DataSet ds = orCheck.GetDataSetAll(@"select * from BizOrderCheck where RecordID=@RecordID", paramters);
            ds.Tables[0].TableName = "BizOrderCheck";


            // Copy yields a table that belongs to no DataSet, which Tables.Add requires before it
            // will accept the table. LeftReceivedQty uses the same formula as the other detail
            // queries.
            DataTable dt = orCheck.QueryDataTable(@"select a.*,b.ReleaseAmount,b.OrderAmount,b.PRecordID OrderRecordID,(b.OrderAmount-ISNULL(b.ReleaseAmount,0)-ISNULL(b.CheckAmount,0)-ISNULL(b.InboundQty,0)+isnull(b.ReturnAmount,0)) as LeftReceivedQty,b.MerchantSKU,b.FNSKU from BizOrderCheckDetail a left join BizOrderDetail b on a.OrderDtlRecordID=b.RecordID where a.PRecordID=@RecordID", paramters).Copy();
            dt.TableName = "BizOrderCheckDetail";
            ds.Tables.Add(dt);
            return ds;
        }


        /// <summary>
        /// 获取采购验收Model
        /// </summary>
        /// <param name="RecordID"></param>
        /// <returns></returns>
        public DataTable GetOrderCheckModel(string RecordID)
        {
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            SugarParameter[] paramters = new SugarParameter[] { new SugarParameter("@RecordID", RecordID) };
            // Returns the PO number and store of one detail line (top 1), or an empty table when
            // the check has no lines.
            string strSql = @"select top 1 PONumber,StoreID from BizOrderCheckDetail " + " where PRecordID =@RecordID";

            return orCheck.QueryDataTable(strSql, paramters);
        }

        /// <summary>
        /// 通过供应商唯一Id获取供应商名称
        /// </summary>
        /// <param name="VendorID"></param>
        /// <returns></returns>
        public object GetVendorNameByVendorID(string VendorID)
        {
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            SugarParameter[] paramters = new SugarParameter[] { new SugarParameter("@VendorID", VendorID) };
            string strSql = @"select Name from BizVendor where VendorID = @VendorID";

            // Returns the vendor name as an object; an unknown VendorID leaves no row, so Rows[0]
            // throws.
            return orCheck.QueryDataTable(strSql, paramters).Rows[0][0];

        }


        /// <summary>
        /// 根据产品编码获取产品信息表中的数据
        /// </summary>
        /// <param name="productCode"></param>
        /// <returns></returns>
        public DataTable GetProductItemInfoByProductCode(string productCode)
        {
            BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck> orCheck = new BaseBLL<QUASATOR.Model.PurchaseManage.BizOrderCheck>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            SugarParameter[] paramters = new SugarParameter[] { new SugarParameter("@ProductCode", productCode) };
            // Returns every column of the product row, or an empty table for an unknown code.
            string strSql = @"select * from BizProductItem " + " where ProductCode =@ProductCode";

            return orCheck.QueryDataTable(strSql, paramters);
        }

        #endregion

    }
}
