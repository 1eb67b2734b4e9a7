/*
 * Reads stock in/out detail rows joined to their headers, currency rates and product items,
 * returning either a paged list with a total count or a full export table. Both query methods
 * first pass the request through QueryParameterValid, which rewrites the date bounds in place.
 * They then read the IsCheckPermissions switch and build one T-SQL batch that gathers filters in
 * @SqlCondition and runs the final text with exec. Because user values sit inside two nested
 * string literals, each one goes through EscapeSqlValue before it is appended. GetCompanyUserList
 * is a separate parameterized lookup of users by company.
 */
#pragma warning disable 1591

using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using QUASATOR.Model.StoreManage;
using QUASATOR.Model.StoreManage.Request;
using QUASATOR.Model.StoreManage.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace QUASATOR.Business.StoreManage
{
    public class StoreLogBussiness : BaseBussiness
    {
        /// <summary>
        /// The parameterless form points the existing token at the main database, while the other
        /// form replaces the token with the caller's. Every query method decrypts the token's
        /// DBconnstr.
        /// </summary>
        public StoreLogBussiness()
        {
            this.tokenResponse.DBconnstr = MainDBConn;
        }
        public StoreLogBussiness(QUASATOR.Model.Response.TokenResponse token)
        {


            this.tokenResponse = token;
        }

        /// <summary>
        /// 转义拼接到动态SQL(两层字符串嵌套)中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // Each single quote becomes four because the value is unwrapped twice. The outer batch
            // literal turns four into two inside @SqlCondition, and exec turns two into one, so
            // O'Neil is written as O''''Neil and the executed query compares against O'Neil. Null
            // stays null.
            return value == null ? null : value.Replace("'", "''''");
        }

        /// <summary>
        /// 查询参数有效性验证
        /// </summary>
        /// <param name="req"></param>
        private void QueryParameterValid(QueryStoreLogRequest req)
        {
            // The date bounds are rewritten on req itself to cover whole days, running from
            // 00:00:00 on the start date to 23:59:59 on the end date. The SQL builders later
            // append these rewritten strings, and an unparsable date throws ArgumentException.
            if(!string.IsNullOrEmpty(req.AccountDateFrom))
            {
                req.AccountDateFrom = req.AccountDateFrom + " " + "00:00:00";
                DateTime validDate = DateTime.MaxValue;
                if(!DateTime.TryParse(req.AccountDateFrom, out validDate))
                {
                    throw new ArgumentException("查询出入库开始时间无效");
                }
            }
            if (!string.IsNullOrEmpty(req.AccountDateEnd))
            {
                req.AccountDateEnd = req.AccountDateEnd + " " + "23:59:59";
                DateTime validDate = DateTime.MaxValue;
                if (!DateTime.TryParse(req.AccountDateEnd, out validDate))
                {
                    throw new ArgumentException("查询出入库结束时间无效");
                }
            }

            //开始时间和结束时间都不为空
            if (!string.IsNullOrEmpty(req.AccountDateFrom) && !string.IsNullOrEmpty(req.AccountDateEnd))
            {
                // Both strings were already parsed above, so these TryParse calls succeed, and a
                // start later than the end is rejected.
                DateTime accountFrom = DateTime.MaxValue;
                DateTime.TryParse(req.AccountDateFrom, out accountFrom);
                DateTime accountEnd = DateTime.MaxValue;
                DateTime.TryParse(req.AccountDateEnd, out accountEnd);
                if (accountFrom > accountEnd)
                {
                    throw new ArgumentException("查询出入库开始时间不能大于结束时间");
                }
            }
        }

        /// <summary>
        /// 获取出入库记录列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public DataListResponse<StoreLogResponse> GetStoreLogList(QueryStoreLogRequest req)
        {
            BaseBLL<StoreLogResponse> bll = new BaseBLL<StoreLogResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<StoreLogResponse> response = new DataListResponse<StoreLogResponse>();
            QueryParameterValid(req);
           // IsCheckPer turns on only when SystemParameter IsCheckPermissions holds '1' after
           // trimming; a missing row leaves it off.
           bool IsCheckPer = false;//查询是否做权限控制
            string sIsCheckPer = @" select ParaValue from SystemParameter where ParaID='IsCheckPermissions' ";
            DataTable dtParaValue = bll.QueryDataTable(sIsCheckPer);
            if (dtParaValue != null && dtParaValue.Rows.Count > 0 && dtParaValue.Rows[0][0].ToString().Trim() == "1")
            {
                IsCheckPer = true;
            }
            // This template is used for every statement in the batch: {0} takes an optional top
            // clause and {1} the select list. Quotes are doubled because the text sits inside the
            // literal assigned to @ExecSql, so '''' reaches exec as '', and rows without an
            // AccountUserID are dropped. Only detail rows with a positive QTY are kept.
            string sqlData =  @" select {0} {1} from BizStoreIODetail a 
                                    inner join BizStoreIO b on a.IORecordID = b.RecordID
                                    left join CodeCurrency c on a.CurrencyCode = c.Code
                                    left join BizProductItem p on a.ProductCode = p.ProductCode                              
                                    where 1 = 1 and a.QTY > 0 and isnull(b.AccountUserID,'''')!='''' " +" ";//去除审核人为空的数据
            // CostRMB is null when Price is zero or missing, equals Price when CurrencyCode is
            // empty, and is Price times the CodeCurrency rate otherwise; for Price 10 with Rate 7
            // it is 70.
            string strFieldsql = @" a.RecordID,a.IORecordID,a.ProductCode,p.EName as ProductEName,p.CName as ProductCName,b.StoreID ,b.IONumber,b.AccountDate,
                                        a.BegQty,a.EndQty,a.QTY,b.IOType,b.DoType,b.AccountUserID,b.Remark,
                                        case when convert(decimal(18,6),isnull(a.Price,0))=0 then null else case when isnull( a.CurrencyCode,'''') = '''' then a.Price else a.Price * c.Rate end end as CostRMB ";
            string sqlOrderBy = " order by b.AccountDate desc ";//降序

            StringBuilder sql = new StringBuilder();
            // set nocount on suppresses the row-count messages from the batch's own statements.
            sql.Append("set nocount on\n");
            sql.Append("declare @ExecSql varchar(max)\n");
            sql.Append("declare @SqlCondition varchar(max)\n");
            sql.Append("set @ExecSql = ''  --初始化\n");
            sql.Append("set @SqlCondition = ''  --初始化\n");

            //仓库列表
            if (req.StoreIDList != null && req.StoreIDList.Count > 0)
            {
                // Each store id is escaped and quoted, so ids 1 and 2 reach exec as b.StoreID in
                // ('1','2').
                sql.Append("set @SqlCondition = @SqlCondition + ' and b.StoreID in (''" + string.Join("'',''", req.StoreIDList.Select(id => EscapeSqlValue(Convert.ToString(id))).ToArray()) + "'')'" + "\n");
            }
            //出入库类型
            if (QUASATOR.Common.StringHelper.IsNotNull(req.IOType))
            {
                sql.Append("set @SqlCondition = @SqlCondition + ' and b.IOType = ''" + EscapeSqlValue(req.IOType) + "'''" + "\n");
            }

            //产品SKU
            if (QUASATOR.Common.StringHelper.IsNotNull(req.ProductCode))
            {
                // ProductCode is a contains match through LIKE %code%, while ProductCodeExact adds
                // an equality test; both filters can apply at once.
                sql.Append("set @SqlCondition = @SqlCondition + ' and a.ProductCode LIKE ''%" + EscapeSqlValue(req.ProductCode) + "%'''" + "\n");
            }

            if (QUASATOR.Common.StringHelper.IsNotNull(req.ProductCodeExact))
            {
                sql.Append("set @SqlCondition = @SqlCondition + ' and a.ProductCode = ''" + EscapeSqlValue(req.ProductCodeExact) + "'''" + "\n");
            }

            //出入库时间从
            if (QUASATOR.Common.StringHelper.IsNotNull(req.AccountDateFrom))
            {
                sql.Append("set @SqlCondition = @SqlCondition + ' and b.AccountDate >= ''" + EscapeSqlValue(req.AccountDateFrom) + "'''" + "\n");
            }

            //出入库时间到
            if (QUASATOR.Common.StringHelper.IsNotNull(req.AccountDateEnd))
            {
                sql.Append("set @SqlCondition = @SqlCondition + ' and b.AccountDate <= ''" + EscapeSqlValue(req.AccountDateEnd) + "'''" + "\n");
            }

            //权限控制
            if (IsCheckPer&&!tokenResponse.IsRegister)
            {
                // When permission checks are on and the caller is not a registered account, only
                // products whose OpreationUsers list contains ,userid, as a whole entry are kept.
                // The surrounding commas stop id 1 from matching 11.
                sql.Append(string .Format("set @SqlCondition = @SqlCondition + ' and  (select charindex('',{0},'',p.OpreationUsers) )  >0  '\n",EscapeSqlValue(Convert.ToString(tokenResponse.UserID))));
            }

            //查询数据SQL
            sql.Append("set @ExecSql = '" + string.Format(sqlData, req.PageNum == 0 ? "" : "top ' + str(" + req.PageSize.ToString() + ") + '", strFieldsql) + "'" + "\n");

            //增加查询条件
            if (req.PageNum <= 1)
            {
                // Page 0 has no top clause and returns every matching row, while page 1 gets top
                // PageSize, built by stepping out of the literal so that T-SQL concatenates
                // str(PageSize). Neither page needs an offset, so only the filter and the
                // descending AccountDate order follow.
                sql.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + sqlOrderBy + "'" + "\n");
            }
            else
            {
                // Later pages exclude the RecordIDs of the first (PageNum - 1) * PageSize rows of
                // the same filtered, ordered query. For PageNum 3 and PageSize 20, the subquery
                // takes the top 40 ids and the outer query returns the next 20.
                sql.Append("set @ExecSql = @ExecSql + ' and  a.RecordID not in (" + string.Format(sqlData, "top ' + str((" + req.PageNum.ToString() + " - 1) * " + req.PageSize.ToString() + ") + '", "a.RecordID") + "' + @SqlCondition +'" + sqlOrderBy + ")' + @SqlCondition + '" + sqlOrderBy + "'" + "\n");
            }
            
            //计算总数SQL
            sql.Append(" set @ExecSql = @ExecSql + ' " + string.Format(sqlData, "", "count(1)") + "' + @SqlCondition " + "\n");

            //执行语句
            sql.Append("exec(@ExecSql)" + "\n");

            // A count(1) statement with the same filter but no paging was appended before exec, so
            // the batch returns a second result set holding the total.
            try
            {
                DataSet ds = bll.GetDataSetAll(sql.ToString());
                // Tables[0] is the page of records and Tables[1] the single-row count, matching
                // the order in which the two statements were appended.
                response.Total = (int)ds.Tables[1].Rows[0]["column1"];
                response.List = ds.Tables[0].ToDataList<StoreLogResponse>();
                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询开发者下的所有账号
        /// </summary>
        /// <param name="companyID"></param>
        /// <returns></returns>
        public DataTable GetCompanyUserList(int companyID)
        {
            BaseBLL<StoreLogResponse> bll = new BaseBLL<StoreLogResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Lists the UserID and UserName of each user whose CompanyID matches; the id is passed
            // as a parameter rather than spliced into the text.
            string sql = @"select UserID,UserName from SystemUser where CompanyID=@companyId";

            SugarParameter[] parameters = {
                new SugarParameter("@companyId", companyID)
            };
            return bll.GetDataSetAll(sql,parameters).Tables[0];
        }

        /// <summary>
        /// 查询导出出入库记录数据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public DataTable QueryExportDataBySearch(QueryStoreLogRequest req)
        {
            BaseBLL<StoreLogResponse> bll = new BaseBLL<StoreLogResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Applies the same validation, permission switch and filters as GetStoreLogList, but
            // without paging or a count, so exec returns a single result set with all matching
            // rows.
            QueryParameterValid(req);
            bool IsCheckPer = false;//查询是否做权限控制
            string sIsCheckPer = @" select ParaValue from SystemParameter where ParaID='IsCheckPermissions' ";
            DataTable dtParaValue = bll.QueryDataTable(sIsCheckPer);
            if (dtParaValue != null && dtParaValue.Rows.Count > 0 && dtParaValue.Rows[0][0].ToString().Trim() == "1")
            {
                IsCheckPer = true;
            }
            // Adds a left join to FBAStoreOut on the detail's SourceID so that exported rows carry
            // ShipmentID and SellerID, which stay null when no shipment matches.
            string sqlData = @" select {0} {1} from BizStoreIODetail a 
                                    inner join BizStoreIO b on a.IORecordID = b.RecordID
                                    left join CodeCurrency c on a.CurrencyCode = c.Code
                                    left join BizProductItem p on a.ProductCode = p.ProductCode
                                    left join FBAStoreOut fo on a.SourceID=fo.ShipmentID
                                    where 1 = 1 and a.QTY > 0 and isnull(b.AccountUserID,'''')!='''' " + " ";//去除审核人为空的数据
            string strFieldsql = @" a.ProductCode,p.EName as ProductEName,p.CName as ProductCName,b.StoreID ,b.IONumber,b.AccountDate,
                                        a.BegQty,a.EndQty,a.QTY,b.IOType,b.DoType,b.AccountUserID,b.Remark,
                                        case when convert(decimal(18,6),isnull(a.Price,0))=0 then null else case when isnull( a.CurrencyCode,'''') = '''' then a.Price else a.Price * c.Rate end end as CostRMB,fo.ShipmentID,fo.SellerID ";
            string sqlOrderBy = " order by b.AccountDate desc ";//降序

            StringBuilder sql = new StringBuilder();
            sql.Append("set nocount on\n");
            sql.Append("declare @ExecSql varchar(max)\n");
            sql.Append("declare @SqlCondition varchar(max)\n");
            sql.Append("set @ExecSql = ''  --初始化\n");
            sql.Append("set @SqlCondition = ''  --初始化\n");

            //仓库列表
            if (req.StoreIDList != null && req.StoreIDList.Count > 0)
            {
                sql.Append("set @SqlCondition = @SqlCondition + ' and b.StoreID in (''" + string.Join("'',''", req.StoreIDList.Select(id => EscapeSqlValue(Convert.ToString(id))).ToArray()) + "'')'" + "\n");
            }
            //出入库类型
            if (QUASATOR.Common.StringHelper.IsNotNull(req.IOType))
            {
                sql.Append("set @SqlCondition = @SqlCondition + ' and b.IOType = ''" + EscapeSqlValue(req.IOType) + "'''" + "\n");
            }

            //产品SKU
            if (QUASATOR.Common.StringHelper.IsNotNull(req.ProductCode))
            {
                sql.Append("set @SqlCondition = @SqlCondition + ' and a.ProductCode LIKE ''%" + EscapeSqlValue(req.ProductCode) + "%'''" + "\n");
            }

            //产品SKU精确
            if (QUASATOR.Common.StringHelper.IsNotNull(req.ProductCodeExact))
            {
                sql.Append("set @SqlCondition = @SqlCondition + ' and a.ProductCode = ''" + EscapeSqlValue(req.ProductCodeExact) + "'''" + "\n");
            }

            //出入库时间从
            if (QUASATOR.Common.StringHelper.IsNotNull(req.AccountDateFrom))
            {
                sql.Append("set @SqlCondition = @SqlCondition + ' and b.AccountDate >= ''" + EscapeSqlValue(req.AccountDateFrom) + "'''" + "\n");
            }

            //出入库时间到
            if (QUASATOR.Common.StringHelper.IsNotNull(req.AccountDateEnd))
            {
                sql.Append("set @SqlCondition = @SqlCondition + ' and b.AccountDate <= ''" + EscapeSqlValue(req.AccountDateEnd) + "'''" + "\n");
            }

            //权限控制
            if (IsCheckPer && !tokenResponse.IsRegister)
            {
                sql.Append(string.Format("set @SqlCondition = @SqlCondition + ' and  (select charindex('',{0},'',p.OpreationUsers) )  >0  '\n", EscapeSqlValue(Convert.ToString(tokenResponse.UserID))));
            }

            //查询数据SQL
            sql.Append("set @ExecSql = '" + string.Format(sqlData, "", strFieldsql) + "'" + "\n");

            //增加查询条件
            sql.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + sqlOrderBy + "'" + "\n");

            //执行语句
            sql.Append("exec(@ExecSql)" + "\n");

            try
            {
                return bll.QueryDataTable(sql.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
#pragma warning restore 1591
