/*
 * Handles combination split documents: a header row in BizCombinationSplit with detail lines in
 * BizCombinationSplitDetail, where IOType 1 lines take combo products out of a store and IOType 0
 * lines put their component products into a store. Read methods build parameterised or dynamic SQL
 * for the paged list, the export, combo lookups with stock quantities, and loading a document for
 * editing or viewing. BizCombinationSplitAdd and BizCombinationSplitEdit turn DataSet row changes
 * into ExcuteData commands and run them as one transaction. OutStoreBizCombinationSplit must
 * succeed before InStoreBizCombinationSplit, because the in-store batch requires OutStoreUserID to
 * be set. Once OutStoreUserID is set, editing and deleting are refused. Every query method
 * decrypts tokenResponse.DBconnstr on each call.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.Response;
using QUASATOR.Model.StoreManage.Request;
using QUASATOR.Model.StoreManage.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace QUASATOR.Business.StoreManage
{
    /// <summary>
    /// Relies on tokenResponse and MainDBConn from BaseBussiness. Each database call passes
    /// tokenResponse.DBconnstr through DefaultFunction.ToDBConneactionDESDecrype, so the token's
    /// connection string must be set before any query method runs.
    /// </summary>
    public class CombinationSplitBussiness : BaseBussiness
    {
        /// <summary>
        /// Writes MainDBConn into the inherited tokenResponse, so later queries decrypt and use
        /// that connection string.
        /// </summary>
        public CombinationSplitBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }

        /// <summary>
        /// Replaces the inherited token with the caller's. Its DBconnstr selects the database, and
        /// its UserID is what the out-store and in-store batches stamp into every user column they
        /// write.
        /// </summary>
        public CombinationSplitBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }

        /// <summary>
        /// Doubles each single quote so that a value can sit inside a '...' literal in SQL text.
        /// For example, O'Neil becomes O''Neil. A null value is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        private const string CombinationSplitExec = "exec sp_executesql @ExecSql, N'@CSNumber nvarchar(max),@ProductCode nvarchar(max),@OutStoreID nvarchar(max),@InStoreID nvarchar(max)', @CSNumber, @ProductCode, @OutStoreID, @InStoreID\n";

        /// <summary>
        /// Always supplies all four parameters, using an empty string for an absent value, because
        /// CombinationSplitExec references all four whichever filters were added. CSNumber and
        /// ProductCode are trimmed. The store IDs are passed as given.
        /// </summary>
        private static List<SqlSugar.SugarParameter> GetCombinationSplitParameters(QueryCombinationSplitRequest req)
        {
            List<SqlSugar.SugarParameter> paramters = new List<SqlSugar.SugarParameter>();
            paramters.Add(new SqlSugar.SugarParameter("@CSNumber", StringHelper.IsNotNull(req.CSNumber) ? req.CSNumber.Trim() : ""));
            paramters.Add(new SqlSugar.SugarParameter("@ProductCode", StringHelper.IsNotNull(req.ProductCode) ? req.ProductCode.Trim() : ""));
            paramters.Add(new SqlSugar.SugarParameter("@OutStoreID", StringHelper.IsNotNull(req.OutStoreID) ? req.OutStoreID : ""));
            paramters.Add(new SqlSugar.SugarParameter("@InStoreID", StringHelper.IsNotNull(req.InStoreID) ? req.InStoreID : ""));
            return paramters;
        }

        public DataListResponse<BizCombinationSplit> GetCombinationSplitList(QueryCombinationSplitRequest req)
        {
            var bll = new BaseBLL<BizCombinationSplit>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<BizCombinationSplit> list = new DataListResponse<BizCombinationSplit>();

            // The {0} slot takes the top clause and {1} the select list. "where 1 = 1" lets every
            // condition fragment begin with " and".
            string execSql = @" select {0} {1} from BizCombinationSplit a                             
                                    where 1 = 1 ";
            string fields = " a.* ";
            string orderFilds = " order by a.InputDate desc,a.CSNumber desc ";

            StringBuilder sql = new StringBuilder();
            // Suppresses row-count messages so that the batch returns only the result sets of the
            // two selects.
            sql.Append("set nocount on\n");
            sql.Append("declare @ExecSql nvarchar(max)\n");
            sql.Append("declare @SqlCondition nvarchar(max)\n");
            sql.Append("set @ExecSql = ''  --初始化\n");
            sql.Append("set @SqlCondition = ''  --初始化\n");

            // Each filter appends text that names a parameter rather than its value. The doubled
            // quotes collapse once inside @SqlCondition, so the stored fragment reads and
            // a.CSNumber like '%' + @CSNumber + '%', and sp_executesql resolves it later.
            if (StringHelper.IsNotNull(req.CSNumber))
            {
                sql.Append("set @SqlCondition = @SqlCondition + ' and a.CSNumber like ''%'' + @CSNumber + ''%'''\n");
            }

            if (StringHelper.IsNotNull(req.ProductCode))
            {
                // Keeps a header when any of its detail lines, outgoing or incoming, has a product
                // code containing the text.
                sql.Append("set @SqlCondition = @SqlCondition + ' and exists(select 1 from BizCombinationSplitDetail where PRecordID=a.RecordID and ProductCode like ''%'' + @ProductCode + ''%'')'\n");

            }
            if (StringHelper.IsNotNull(req.OutStoreID))
            {
                // The out-store filter looks only at IOType 1 lines, which are the lines the
                // out-store batch posts from.
                sql.Append("set @SqlCondition = @SqlCondition + ' and exists(select 1 from BizCombinationSplitDetail where PRecordID=a.RecordID and IOType=1 and StoreID = @OutStoreID)'\n");

            }
            if (StringHelper.IsNotNull(req.InStoreID))
            {
                // The in-store filter looks only at IOType 0 lines, which are the lines the
                // in-store batch posts into stock.
                sql.Append("set @SqlCondition = @SqlCondition + ' and exists(select 1 from BizCombinationSplitDetail where PRecordID=a.RecordID and IOType=0 and StoreID = @InStoreID)'\n");
            }
            // When PageNum is 0, no top clause is emitted and every matching row is returned.
            // Otherwise the select reads top ' + str(PageSize) + ', so str() turns the size into
            // text while the outer batch concatenates @ExecSql.
            sql.Append("set @ExecSql = '" + string.Format(execSql, req.PageNum == 0 ? "" : "top ' + str(" + req.PageSize + ") + '", fields) + "'\n");



            // Pages 0 and 1 need no skipping, so the condition and the ordering are appended
            // directly.
            if (req.PageNum <= 1)
            {
                sql.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + orderFilds + "'\n");
            }
            else
            {
                // Later pages skip earlier rows with a not in subquery that selects the first
                // (PageNum - 1) * PageSize RecordIDs under the same condition and ordering. For
                // example, PageNum 3 with PageSize 20 excludes the first 40 and then takes top 20.
                // The condition is appended twice, once for the subquery and once for the outer
                // query. Both orderings must stay identical or pages overlap.
                sql.Append("set @ExecSql = @ExecSql + ' and  a.RecordID not in (" + string.Format(execSql, "top ' + str((" + req.PageNum + " - 1) * " + req.PageSize + ") + '", "a.RecordID") + "' + @SqlCondition + '" + orderFilds + ")' + @SqlCondition + '" + orderFilds + "'\n");
            }

            // Appends a second select, count(1), with the same condition but no top and no
            // ordering. The total therefore counts every match, not just the page.
            sql.Append(" set @ExecSql = @ExecSql + ' " + string.Format(execSql, "", "count(1)") + "' + @SqlCondition \n");
            sql.Append(CombinationSplitExec);


            try
            {
                DataSet dataSet = bll.GetDataSetAll(sql.ToString(), GetCombinationSplitParameters(req));
                // Table 1 holds the count, whose column has no name in the SQL and is read here as
                // column1. Table 0 holds the page rows.
                list.Total = (int)dataSet.Tables[1].Rows[0]["column1"];
                list.List = dataSet.Tables[0].ToDataList<BizCombinationSplit>();
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public DataListResponse<ComboProduct> GetComboListWithStoreQty(QueryComboListRequest request)
        {
            var bll = new BaseBLL<ComboProduct>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<ComboProduct> dataDist = new DataListResponse<ComboProduct>();

            // {0} takes the inner query and {1} the order clause used inside over(). The rows are
            // numbered in that order and only numbers from @lower to @upper are kept.
            string sql = @"select * 
                                from(select ROW_NUMBER() over({1}) as num,temp1.* from ({0}) temp1) temp2
                                where num between @lower and @upper;";

            // The left join to BizStore keeps products that have no stock row in the store, with
            // isnull giving them StoreQty 0. {0} receives the where fragments.
            string strSql = @" select p.ProductCode,p.CName,p.EName,isnull(s.Qty,0) as StoreQty,p.RecordID from BizComboProduct a 
                              inner join BizProductItem p on a.PRecordID = p.RecordID
                              left join BizStore s on s.ProductCode =p.ProductCode and s.StoreID=@StoreID where 1=1 {0}  ";
            // This ordering is used unless a sort field passes the checks below.
            string orderFilds = " order by ProductCode asc ";
            if (StringHelper.IsNotNull(request.SortField))
            {
                string sortField = request.SortField.Trim();
                string sortType = request.SortType;
                // A custom sort is used only when the field contains letters, digits, underscores
                // and dots alone, and the sort type is blank or asc/desc in any case. For example,
                // p.CName with DESC gives " order by p.CName DESC ". Any other input leaves the
                // default ordering in place.
                if (Regex.IsMatch(sortField, @"^[A-Za-z0-9_\.]+$")
                    && (string.IsNullOrWhiteSpace(sortType) || Regex.IsMatch(sortType.Trim(), @"^(?i)(asc|desc)$")))
                {
                    orderFilds = " order by " + sortField + " " + sortType + " ";
                }
            }

            String WhereString = "";
            List<SqlSugar.SugarParameter> paramters = new List<SqlSugar.SugarParameter>();

            try
            {
                if (StringHelper.IsNotNull(request.ProductCode))
                {
                    // The product code is inlined as a like literal after EscapeSql doubles its
                    // quotes.
                    WhereString += " and p.ProductCode like '%" + EscapeSql(request.ProductCode.Trim()) + "%' ";
                }
                if (StringHelper.IsNotNull(request.CName))
                {
                    string cname = EscapeSql(request.CName.Trim());
                    // Each space splits the name into separate ANDed like terms. For example, "red
                    // box" becomes p.CName like '%red%' AND p.CName like '%box%', so every word
                    // must appear, in any order.
                    cname = cname.Replace(" ", "%\' AND p.CName like \'%");
                    WhereString += " and p.CName like '%" + cname + "%' ";
                }
                if (StringHelper.IsNotNull(request.EName))
                {
                    string ename = EscapeSql(request.EName.Trim());
                    // The English name is split on spaces in the same way as CName.
                    ename = ename.Replace(" ", "%\' AND p.EName like \'%");
                    WhereString += " and p.EName like '%" + ename + "%' ";
                }
                var pageNum = request.PageNum;
                var pageSize = request.PageSize;
                // A page number below 1 is treated as 1 and then made zero-based. For example,
                // PageNum 2 with PageSize 10 gives lower 11 and upper 20. A PageSize of 0 gives
                // lower 1 and upper 0, which selects no rows.
                if (pageNum < 1) pageNum = 1;
                pageNum--;
                var lower = pageNum * pageSize + 1;
                var upper = pageNum * pageSize + pageSize;
                paramters.Add(new SqlSugar.SugarParameter("@lower", lower));
                paramters.Add(new SqlSugar.SugarParameter("@upper", upper));
                paramters.Add(new SqlSugar.SugarParameter("@StoreID", request.StoreID));
                StringBuilder strSql_rows = new StringBuilder();
                // Both statements go in one batch: the paged select becomes Tables[0], and the
                // count over the unpaged inner query becomes Tables[1].
                strSql_rows.Append(string.Format(sql, string.Format(strSql, WhereString), orderFilds));
                strSql_rows.Append(string.Format("select count(1) as Count from ({0}) e", string.Format(strSql, WhereString)));

                DataSet dataSet = bll.GetDataSetAll(strSql_rows.ToString(), paramters);
                // The total is read from the column aliased Count in the second statement.
                dataDist.Total = (int)dataSet.Tables[1].Rows[0]["Count"];
                dataDist.List = dataSet.Tables[0].ToDataList<ComboProduct>();
                return dataDist;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }



        /// <summary>
        /// For the selected product RecordIDs, returns each combo product with its stock in
        /// OutStoreID. Each one also carries its component products, with their stock in InStoreID
        /// and their per-combo ProductAmount as RelateQty.
        /// </summary>
        public DataListResponse<ComboProduct> GetComboProductList(QueryComboProductRelationShip request)
        {
            var bll = new BaseBLL<ComboProduct>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<ComboProduct> dataDist = new DataListResponse<ComboProduct>();

            // Joins the escaped keys with ',' so that the surrounding (' ... ') in the SQL forms a
            // quoted list. For example, keys a and b give in ('a','b'), and an empty selection
            // gives in ('').
            string keys = string.Join("','", request.SelectedRowKeys.ToArray().Select(k => EscapeSql(Convert.ToString(k))).ToArray());
            // The first select returns the combo rows. The second goes from each combo through
            // BizComboProductDetail, where CRecordID points at the combo row and PRecordID at the
            // component product. It aliases the combo's product RecordID as PRecordID so the two
            // can be matched in memory.
            string sql = @" select p.RecordID,p.ProductCode,p.CName,p.EName,isnull(s.Qty,0) as StoreQty from BizComboProduct a
                            inner join BizProductItem p on a.PRecordID=p.RecordID
                            left join BizStore s on s.ProductCode=p.ProductCode and s.StoreID=@OutStoreID
                            where p.RecordID in ('" + keys + @"')
                            select a.PRecordID as PRecordID, p.ProductCode,p.CName,p.EName,isnull(s.Qty,0) as StoreQty,b.ProductAmount as RelateQty from BizComboProduct a
                            inner join BizComboProductDetail b on b.CRecordID=a.RecordID 
                            inner join BizProductItem p on b.PRecordID=p.RecordID
                            left join BizStore s on s.ProductCode=p.ProductCode and s.StoreID=@InStoreID
                            where a.PRecordID in ('" + keys + "') ";
            List<SqlSugar.SugarParameter> paramters = new List<SqlSugar.SugarParameter>();
            paramters.Add(new SqlSugar.SugarParameter("@OutStoreID", request.OutStoreID));
            paramters.Add(new SqlSugar.SugarParameter("@InStoreID", request.InStoreID));
            DataSet dataSet = bll.GetDataSetAll(sql, paramters);
            dataDist.List = dataSet.Tables[0].ToDataList<ComboProduct>();
            List<ComboDetailProduct> detailsList = dataSet.Tables[1].ToDataList<ComboDetailProduct>();
            // Each combo gets the components whose PRecordID equals its RecordID. FindAll gives an
            // empty list when a combo has none.
            foreach (var model in dataDist.List)
            {
                model.DetailList = detailsList.FindAll(p => p.PRecordID == model.RecordID);
            }
            return dataDist;
        }

        /// <summary>
        /// Reads the Qty stored for the product in the store. When there is no stock row, the
        /// result is 0.
        /// </summary>
        public int GetStoreQtyByProductCodeAndStoreID(string productCode, string storeID)
        {
            string strSql = @"select Qty from BizStore where ProductCode=@ProductCode and StoreID=@StoreID ";
            SqlParameter[] parameters = {
                        new SqlParameter("@ProductCode", productCode),
                    new SqlParameter("@StoreID",storeID )};
            var result = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, parameters).Tables[0];
            if (result != null && result.Rows.Count > 0)
            {
                return int.Parse(result.Rows[0]["Qty"].ToString());
            }
            return 0;
        }
        /// <summary>
        /// Returns a DataSet with two tables named BizCombinationSplit and
        /// BizCombinationSplitDetail, which are the table names BizCombinationSplitAdd and
        /// BizCombinationSplitEdit look up.
        /// </summary>
        public DataSet GetBizCombinationSplitByRecordID(string recordID)
        {
            SqlParameter[] parameters = {
                    new SqlParameter("@RecordID", recordID)};
            DataSet dataDist = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), "select * from BizCombinationSplit where RecordID=@RecordID", parameters);
            // The table is renamed so that callers can find it by name.
            dataDist.Tables[0].TableName = "BizCombinationSplit";
            // Copy() detaches the detail table from the DataSet that Query returned. A DataTable
            // that already belongs to one DataSet cannot be added to another.
            var result = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), @"select * from BizCombinationSplitDetail a
                                                                                                                        where a.PRecordID=@RecordID", parameters).Tables[0].Copy();
            result.TableName = "BizCombinationSplitDetail";

            dataDist.Tables.Add(result);
            return dataDist;
        }

        /// <summary>
        /// Builds the next document number as CD, then two-digit year, two-digit month, then a
        /// six-digit sequence that restarts each month. For example, if the month's highest number
        /// is CDyymm000041, the next is CDyymm000042. If the month has none, it is CDyymm000001.
        /// </summary>
        public string GetNewCSNumber()
        {
            var bll = new BaseBLL<BizCombinationSplit>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string pNo = string.Empty;
            string maxCSNumber = string.Empty;
            // Substring(2, 2) keeps the last two digits of the four-digit year. PadLeft turns
            // month 3 into 03.
            pNo = DateTime.Now.Year.ToString().Substring(2, 2) + DateTime.Now.Month.ToString().PadLeft(2, '0');
            pNo = "CD" + pNo;
            // MAX over fixed-width strings that share the prefix returns the highest sequence.
            string strSql = "select MAX(CSNumber) CSNumber from BizCombinationSplit where CSNumber LIKE '" + pNo + "%'";
            DataTable dt = bll.QueryDataTable(strSql);
            // The aggregate returns one row even when nothing matches. Its NULL reads as an empty
            // string here, which selects the 000001 branch.
            if (dt != null && dt.Rows.Count > 0)
            {
                maxCSNumber = dt.Rows[0]["CSNumber"].ToString().Trim();
                if (maxCSNumber.Trim() == string.Empty)
                {
                    pNo = pNo + "000001";
                }
                else
                {
                    //提取流水号，加1，只适合并发量不大的
                    maxCSNumber = maxCSNumber.Substring(maxCSNumber.Length - 6, 6);
                    // Takes the last six characters as the sequence and adds one. For example,
                    // 000041 becomes 42, which is padded back to 000042.
                    maxCSNumber = Convert.ToString(Convert.ToInt32(maxCSNumber) + 1).PadLeft(6, '0');
                    pNo = pNo + maxCSNumber;
                }
            }
            return pNo;
        }

        /// <summary>
        /// Builds the header insert from the named columns of the DataRow. A column missing from
        /// the row makes the DataRow indexer throw before anything is executed.
        /// </summary>
        private ExcuteData ReturnAddBizCombinationSplit(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into BizCombinationSplit(");
            strSql.Append("RecordID,CSNumber,InputDate,InputUserID,UpdateDate,UpdateUserID,Remark)");
            strSql.Append(" values (");
            strSql.Append("@RecordID,@CSNumber,@InputDate,@InputUserID,@UpdateDate,@UpdateUserID,@Remark)");

            SqlParameter[] parameters = {
                        new SqlParameter("@RecordID", row["RecordID"]),
                        new SqlParameter("@CSNumber",row["CSNumber"]),
                        new SqlParameter("@InputDate", row["InputDate"]),
                        new SqlParameter("@InputUserID",row["InputUserID"] ),
                        new SqlParameter("@UpdateDate", row["UpdateDate"]),
                        new SqlParameter("@UpdateUserID",row["UpdateUserID"] ),
                    new SqlParameter("@Remark",row["Remark"] )};
            return new ExcuteData(strSql.ToString(), parameters);
        }

        /// <summary>
        /// The update runs only if the header has no OutStoreUserID. The updlock hint holds the row
        /// while this is checked, and otherwise raiserror severity 16 aborts the transaction. Only
        /// Remark and the update audit fields change, so CSNumber and the input fields stay as
        /// inserted.
        /// </summary>
        private ExcuteData ReturnUpdateBizCombinationSplit(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("if exists(select 1 from BizCombinationSplit with (updlock) where RecordID=@RecordID and isnull(OutStoreUserID,'')!='') ");
            strSql.Append("raiserror('单据已出库，不能编辑，请刷新后查看！',16,1) else ");
            strSql.Append("update BizCombinationSplit set ");
            strSql.Append("Remark=@Remark,");
            strSql.Append("UpdateUserID=@UpdateUserID,");
            strSql.Append("UpdateDate=@UpdateDate ");
            strSql.Append(" where RecordID=@RecordID");
            SqlParameter[] parameters = {
                        new SqlParameter("@RecordID", row["RecordID"]),
                    new SqlParameter("@Remark", row["Remark"]),
                new SqlParameter("@UpdateUserID",row["UpdateUserID"]),
                new SqlParameter("@UpdateDate", row["UpdateDate"]),};
            return new ExcuteData() { ExcuteSql = strSql.ToString(), Paramters = parameters };
        }

        /// <summary>
        /// Inserts one detail line. IOType and StoreID decide whether the out-store or the in-store
        /// batch later posts this line.
        /// </summary>
        private ExcuteData ReturnAddBizCombinationSplitDetail(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into BizCombinationSplitDetail(");
            strSql.Append("RecordID,PRecordID,StoreID,ProductCode,Qty,IOType,Remark)");
            strSql.Append(" values (");
            strSql.Append("@RecordID,@PRecordID,@StoreID,@ProductCode,@Qty,@IOType,@Remark)");
            SqlParameter[] parameters = {
                        new SqlParameter("@RecordID", row["RecordID"]),
                        new SqlParameter("@PRecordID",row["PRecordID"]),
                        new SqlParameter("@StoreID", row["StoreID"]),
                        new SqlParameter("@ProductCode",row["ProductCode"] ),
                        new SqlParameter("@Qty", row["Qty"]),
                        new SqlParameter("@IOType",row["IOType"] ),
                    new SqlParameter("@Remark",row["Remark"] )};
            return new ExcuteData(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Changes only Remark, StoreID and Qty. ProductCode and IOType stay as they were inserted.
        /// </summary>
        private ExcuteData ReturnUpdateBizCombinationSplitDetail(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update BizCombinationSplitDetail set ");
            strSql.Append("Remark=@Remark,");
            strSql.Append("StoreID=@StoreID,");
            strSql.Append("Qty=@Qty ");
            strSql.Append(" where RecordID=@RecordID");
            SqlParameter[] parameters = {
                        new SqlParameter("@RecordID", row["RecordID"]),
                    new SqlParameter("@Remark", row["Remark"]),
                new SqlParameter("@StoreID",row["StoreID"]),
                new SqlParameter("@Qty", row["Qty"]) };
            return new ExcuteData() { ExcuteSql = strSql.ToString(), Paramters = parameters };
        }

        /// <summary>
        /// Deletes a single detail line by its own RecordID, typed as char(32).
        /// </summary>
        private ExcuteData ReturnDeleteBizCombinationSplitDetail(string RecordID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from BizCombinationSplitDetail ");
            strSql.Append(" where RecordID=@RecordID ");
            SqlParameter[] parameters = {
					new SqlParameter("@RecordID", SqlDbType.Char,32)};
            parameters[0].Value = RecordID;
            return new ExcuteData() { ExcuteSql = strSql.ToString(), Paramters = parameters };
        }


        /// <summary>
        /// Reads the header from row 0 of the BizCombinationSplit table and queues its insert
        /// first, then an insert for each detail row in the Added state. All of them run in one
        /// transaction, and any failure is returned as IsSuccess false with the exception message
        /// instead of being thrown.
        /// </summary>
        public ReturnResponse BizCombinationSplitAdd(DataSet ds)
        {
            ReturnResponse returnDist = new ReturnResponse();
            List<ExcuteData> Dist_ExcuteList = new List<ExcuteData>();
            DataRow row = ds.Tables["BizCombinationSplit"].Rows[0];
            Dist_ExcuteList.Add(ReturnAddBizCombinationSplit(row));

            // GetChanges returns null when no row is in the requested state, which is why null is
            // checked before the row count.
            DataTable dtAdd = ds.Tables["BizCombinationSplitDetail"].GetChanges(DataRowState.Added);
            if (dtAdd != null && dtAdd.Rows.Count > 0)
            {
                foreach (DataRow dr in dtAdd.Rows)
                {
                    Dist_ExcuteList.Add(ReturnAddBizCombinationSplitDetail(dr));
                }
            }
            try
            {
                ExcuteData.ExecuteSqlTrans(Dist_ExcuteList, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                returnDist.IsSuccess = true;
                return returnDist;
            }
            catch (Exception ex)
            {
                returnDist.IsSuccess = false;
                returnDist.MessageData = ex.Message;
                return returnDist;
            }

        }

        /// <summary>
        /// Queues the guarded header update first, so a document that has already been taken out of
        /// stock fails the whole transaction. After it come detail deletes, then inserts, then
        /// updates, all committed or rolled back together.
        /// </summary>
        public ReturnResponse BizCombinationSplitEdit(DataSet ds)
        {

            ReturnResponse returnDist = new ReturnResponse();
            List<ExcuteData> Dist_ExcuteList = new List<ExcuteData>();

            DataRow row = ds.Tables["BizCombinationSplit"].Rows[0];
            Dist_ExcuteList.Add(ReturnUpdateBizCombinationSplit(row));

            DataTable dtDelete = ds.Tables["BizCombinationSplitDetail"].GetChanges(DataRowState.Deleted);
            if (dtDelete != null && dtDelete.Rows.Count > 0)
            {
                foreach (DataRow dr in dtDelete.Rows)
                {
                    // Values of a Deleted row can be read only through its Original version, so
                    // the RecordID is taken from DataRowVersion.Original.
                    Dist_ExcuteList.Add(ReturnDeleteBizCombinationSplitDetail(dr["RecordID", DataRowVersion.Original].ToString()));
                }

            }
            DataTable dtAdd = ds.Tables["BizCombinationSplitDetail"].GetChanges(DataRowState.Added);
            if (dtAdd != null && dtAdd.Rows.Count > 0)
            {
                foreach (DataRow dr in dtAdd.Rows)
                {
                    Dist_ExcuteList.Add(ReturnAddBizCombinationSplitDetail(dr));
                }

            }

            DataTable dtUpdate = ds.Tables["BizCombinationSplitDetail"].GetChanges(DataRowState.Modified);
            if (dtUpdate != null && dtUpdate.Rows.Count > 0)
            {
                foreach (DataRow dr in dtUpdate.Rows)
                {
                    Dist_ExcuteList.Add(ReturnUpdateBizCombinationSplitDetail(dr));
                }

            }
            try
            {
                ExcuteData.ExecuteSqlTrans(Dist_ExcuteList, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                returnDist.IsSuccess = true;
                return returnDist;
            }
            catch (Exception ex)
            {
                returnDist.IsSuccess = false;
                returnDist.MessageData = ex.Message;
                return returnDist;
            }

        }

        /// <summary>
        /// Loads a document for editing. A missing document or one already taken out of stock
        /// returns IsSuccess false with a message. Otherwise the header goes into MessageData with
        /// its detail lines attached.
        /// </summary>
        public ReturnResponse GetBizCombinationSplitOnEditing(string recordId)
        {
            ReturnResponse returnDist = new ReturnResponse();
            SqlParameter[] parameters = {
                        new SqlParameter("@RecordID", recordId)};
            // OutStoreID and InStoreID come from the top 1 outgoing and incoming detail lines of
            // the document. The header's Qty is filled with the constant 1.
            string strSql = @" select a.*,(select top 1 StoreID from BizCombinationSplitDetail where PRecordID=a.RecordID and IOType=1) as OutStoreID,
                           (select top 1 StoreID from BizCombinationSplitDetail where PRecordID=a.RecordID and IOType=0) as InStoreID,1 as Qty  from BizCombinationSplit a where a.RecordID=@RecordID ";
            var model = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, parameters).Tables[0].ToDataList<BizCombinationSplit>().FirstOrDefault();
            if (model == null)
            {
                returnDist.IsSuccess = false;
                returnDist.MessageData = "单据已删除，不能编辑，请刷新后查看！";
                return returnDist;
            }
            if (!string.IsNullOrEmpty(model.OutStoreUserID))
            {
                returnDist.IsSuccess = false;
                returnDist.MessageData = "单据已出库，不能编辑，请刷新后查看！";
                return returnDist;
            }

            // Two result sets: the detail lines with product names and the current stock in each
            // line's store, then, for each outgoing line, its combo's components and RelateQty
            // keyed by the combo's product code as ComboProductCode.
            strSql = @" select a.*,p.CName,p.EName,isnull(s.Qty,0) as StoreQty from BizCombinationSplitDetail a
                     left join BizProductItem p on a.ProductCode=p.ProductCode
                     left join BizStore s on s.ProductCode=a.ProductCode and s.StoreID=a.StoreID
                     where a.PRecordID=@RecordID
                     select a.ProductCode as ComboProductCode,p2.ProductCode as ProductCode,c.ProductAmount as RelateQty from BizCombinationSplitDetail a
                     inner join BizProductItem p on a.ProductCode=p.ProductCode
                     inner join BizComboProduct b on b.PRecordID=p.RecordID
                     inner join BizComboProductDetail c on c.CRecordID=b.RecordID
                     inner join BizProductItem p2 on p2.RecordID=c.PRecordID
                     where a.PRecordID=@RecordID and a.IOType=1 ";
            var data = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, parameters);
            List<BizCombinationSplitDetail> details = data.Tables[0].ToDataList<BizCombinationSplitDetail>();
            List<ComboDetailProduct> detailsList = data.Tables[1].ToDataList<ComboDetailProduct>();
            foreach (var detail in details)
            {
                // Only outgoing lines get a component list. Incoming lines keep whatever
                // DetailList the mapping left.
                if (detail.IOType == 1)
                {
                    detail.DetailList = detailsList.FindAll(p => p.ComboProductCode == detail.ProductCode);
                }
            }
            model.Details = details;
            returnDist.IsSuccess = true;
            returnDist.MessageData = model;
            return returnDist;
        }

        /// <summary>
        /// Returns a document's lines with names and current stock. Ordering by IOType desc puts
        /// outgoing lines (1) before incoming lines (0).
        /// </summary>
        public List<BizCombinationSplitDetail> GetDetaills(string recordId)
        {
            string strSql = @"select a.*,p.CName,p.EName,isnull(s.Qty,0) as StoreQty from BizCombinationSplitDetail a
                     left join BizProductItem p on a.ProductCode=p.ProductCode
                     left join BizStore s on s.ProductCode=a.ProductCode and s.StoreID=a.StoreID
                     where a.PRecordID=@RecordID order by a.IOType desc";
            SqlParameter[] parameters = {
                        new SqlParameter("@RecordID", recordId)};
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, parameters).Tables[0].ToDataList<BizCombinationSplitDetail>();
        }

        /// <summary>
        /// Loads a document for viewing. Unlike the edit loader, it does not check OutStoreUserID,
        /// so posted documents are still returned.
        /// </summary>
        public ReturnResponse GetBizCombinationSplitOnViewing(string recordId)
        {
            ReturnResponse returnDist = new ReturnResponse();
            SqlParameter[] parameters = {
                        new SqlParameter("@RecordID", recordId)};
            string strSql = @" select a.*  from BizCombinationSplit a where a.RecordID=@RecordID ";
            var model = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, parameters).Tables[0].ToDataList<BizCombinationSplit>().FirstOrDefault();
            if (model == null)
            {
                returnDist.IsSuccess = false;
                returnDist.MessageData = "单据已删除，请刷新后查看！";
                return returnDist;
            }
            strSql = @" select a.*,p.CName,p.EName,isnull(s.Qty,0) as StoreQty from BizCombinationSplitDetail a
                     left join BizProductItem p on a.ProductCode=p.ProductCode
                     left join BizStore s on s.ProductCode=a.ProductCode and s.StoreID=a.StoreID
                     where a.PRecordID=@RecordID ";
            List<BizCombinationSplitDetail> details = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, parameters).Tables[0].ToDataList<BizCombinationSplitDetail>();

            model.Details = details;
            returnDist.IsSuccess = true;
            returnDist.MessageData = model;
            return returnDist;
        }
        /// <summary>
        /// Refuses a missing document or one already taken out of stock, and returns those cases as
        /// messages. Otherwise it deletes the detail lines before the header in one batch, and a
        /// database error is returned as MessageData.
        /// </summary>
        public ReturnResponse DeleteBizCombinationSplit(string recordId)
        {
            ReturnResponse returnDist = new ReturnResponse();
            SqlParameter[] parameters = {
                        new SqlParameter("@RecordID", recordId)};
            string strSql = @" select a.*  from BizCombinationSplit a where a.RecordID=@RecordID ";
            var model = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, parameters).Tables[0].ToDataList<BizCombinationSplit>().FirstOrDefault();
            if (model == null)
            {
                returnDist.IsSuccess = false;
                returnDist.MessageData = "单据已删除，请刷新后查看！";
                return returnDist;
            }

            if (!string.IsNullOrEmpty(model.OutStoreUserID))
            {
                returnDist.IsSuccess = false;
                returnDist.MessageData = "单据已出库，不能删除，请刷新后查看！";
                return returnDist;
            }
            strSql = @" delete from BizCombinationSplitDetail where PRecordID=@RecordID 
                     delete from BizCombinationSplit where RecordID =@RecordID ";
            try
            {
                UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, parameters);
                returnDist.IsSuccess = true;
            }
            catch (Exception ex)
            {
                returnDist.IsSuccess = false;
                returnDist.MessageData = ex.Message;
            }
            return returnDist;
        }

        /// <summary>
        /// Takes a document's outgoing combo products out of stock in one T-SQL batch. It
        /// validates, numbers one stock document per outgoing store, and posts inside a
        /// transaction.
        /// </summary>
        public ReturnResponse OutStoreBizCombinationSplit(string recordId)
        {
            ReturnResponse returnDist = new ReturnResponse();
            // @UserID comes from the token and is written to every input, update, check and
            // account user column, as well as OutStoreUserID.
            SqlParameter[] parameters = {
                        new SqlParameter("@RecordID", recordId),
                        new SqlParameter("@UserID",tokenResponse.UserID)};
            // The checks run in order and each stops the batch: the document must exist, it must
            // not already be taken out of stock, and no outgoing line may ask for more than its
            // store holds, with a missing stock row counting as 0. @strPeriod is characters 3 to 6
            // of yyyymmdd, which is yymm as an int. The period and sequence are read from the
            // highest existing OS number. If that period differs or there is none, the sequence
            // restarts at 000000.
            string strSql = @" declare @OutStoreUserID nvarchar(50),@CSNumber nvarchar(50)

                            if not exists(select 1 from BizCombinationSplit where RecordID = @RecordID)
                            begin
  	                            raiserror('组合品出库失败：单据已删除！',16,1)
	                            return
                            end

                            select @OutStoreUserID=OutStoreUserID,@CSNumber=CSNumber from BizCombinationSplit where RecordID=@RecordID
                            if isnull(@OutStoreUserID,'')!=''
                            begin
                                raiserror('组合品出库失败：单据已出库！',16,1)
	                            return
                            end

                            if exists(select 1 from BizCombinationSplitDetail a left join BizStore s on a.ProductCode=s.ProductCode and a.StoreID=s.StoreID where a.PRecordID=@RecordID and a.IOType=1 and a.Qty>isnull(s.Qty,0))
                            begin
                                raiserror('组合品出库失败：组合品库存不足，请检查！',16,1)
	                            return
                            end

                            if exists(select 1 from tempdb.dbo.sysobjects where id=object_id('tempdb..#tableOutIONumber'))
                            drop table #tableOutIONumber

                            declare @IONumberInt int,@CurrID varchar(12),@strPeriod int

                            select @strPeriod=cast(substring(convert(varchar(100),getdate(),112),3,4) as int)
                            select @IONumberInt=cast(substring(max(IONumber),3,4) as bigint),@CurrID=cast(substring(max(IONumber),7,10) as varchar) from BizStoreIO where IOType='1' and IONumber like 'OS%'

                            if(@IONumberInt is null or @IONumberInt<>@strPeriod)
                            begin
	                            select @IONumberInt=@strPeriod
	                            select @CurrID='000000'
                            end

                            create table #tableOutIONumber(StoreID char(32),IONumberID nvarchar(50),RecordID char(32))
                            insert into	#tableOutIONumber(RecordID,StoreID,IONumberID)
                            select lower(replace(newid(),'-','')),k.StoreID,'OS'+cast(@IONumberInt as nvarchar)+substring(convert(nvarchar(20),cast('9'+@CurrID as int)+k.IndexID),2,7) as IONumberID 
                            from (select StoreID,row_number() over (order by StoreID asc) as IndexID from BizCombinationSplitDetail where PRecordID=@RecordID and IOType=1 group by StoreID)k

                            begin try
                            begin transaction tran1
                                 insert into BizStoreIO(RecordID,IONumber,IOType,DoType,StoreID,SourceNO,InputUserID,InputDate,UpdateUserID,UpdateDate,CheckUserID,CheckDate,AccountUserID,AccountDate,Remark)
	                             select RecordID,IONumberID,1,35,StoreID,@CSNumber,@UserID,getdate(),@UserID, getdate(),@UserID,getdate(),@UserID,getdate(),'组合品拆分单'+@CSNumber+'组合品出库.'+ cast(getdate() as varchar) 
	                             from #tableOutIONumber

	                             insert into BizStoreIODetail(RecordID,IORecordID,ProductCode,Qty,SourceID,OrderDtlRecordID,BegQty,EndQty,Price,SumPrice,CurrencyCode,AvgProductCost)
	                             select lower(replace(newid(),'-','')),toin.RecordID,bcsd.ProductCode,bcsd.Qty,@CSNumber,bcsd.RecordID,
	                             o.Qty,o.Qty-bcsd.Qty,
	                             case when isnull(o.ProductCost,0)<=0 then isnull(p.BuyPrice,0) else o.ProductCost end,
	                             case when isnull(o.ProductCost,0)<=0 then isnull(p.BuyPrice,0)*bcsd.Qty else o.ProductCost*bcsd.Qty end, 
	                             '003',
	                             case when isnull(o.ProductCost,0)<=0 then isnull(p.BuyPrice,0) else o.ProductCost end
	                             from BizCombinationSplitDetail bcsd 
	                             inner join #tableOutIONumber toin on toin.StoreID=bcsd.StoreID
	                             inner join BizStore o on o.StoreID=toin.StoreId and o.ProductCode=bcsd.ProductCode 
	                             left join BizProductItem p on p.ProductCode=bcsd.ProductCode
	                             where bcsd.PRecordID=@RecordID and bcsd.IOType=1
	 
	                             update s set s.Qty=s.Qty-k.Qty,s.UpdateUserID=@UserID,s.UpdateDate=getdate() from BizStore s 
	                             inner join (select StoreID,ProductCode,sum(isnull(Qty,0)) as Qty from BizCombinationSplitDetail where PRecordID=@RecordID and IOType=1 group by StoreID,ProductCode)k 
	                             on s.ProductCode=k.ProductCode and s.StoreID=k.StoreID

	                             insert into BizStoreLog(StoreID,IOType,IONumber,ProductCode,Qty,IOTimes,UpdateUserID,ProductCost,QtyBad)
	                             select a.StoreID,a.IOType,a.IONumber,b.ProductCode,b.Qty,'1',@UserID,isnull(b.AvgProductCost,0),isnull(b.QtyBad,0) 
	                             from BizStoreIO a inner join BizStoreIODetail b on a.RecordID=b.IORecordID
	                             inner join #tableOutIONumber c on a.IONumber=c.IONumberID

	                              update BizStore set ProductCost=b.AvgProductCost from BizStoreIO a 
	                              inner join BizStoreIODetail b on a.RecordID=b.IORecordID
	                              inner join BizStore c on a.StoreID=c.StoreID and b.ProductCode =c.ProductCode
	                              inner join #tableOutIONumber d on a.IONumber=d.IONumberID
	                              where b.AvgProductCost>0

	                              update BizCombinationSplit set OutStoreUserID=@UserID,OutStoreDate=getdate() where RecordID=@RecordID and isnull(OutStoreUserID,'')=''
	                              if @@rowcount=0
	                                  raiserror('单据已出库！',16,1)

                                  drop table #tableOutIONumber

                            commit transaction tran1
                            end try
                            begin catch
	                            if @@trancount > 0
	                            begin
		                            rollback transaction tran1
		                            declare @ErrorMessage nvarchar(4000)
		                            select @ErrorMessage ='组合品出库失败：'+ ERROR_MESSAGE();
		                            raiserror(@ErrorMessage,16,1)
		                            return
	                            end
                            end catch";

            // A failure thrown while running the batch, including any raised check, is returned as
            // IsSuccess false with the exception message.
            try
            {
                UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, parameters);
                returnDist.IsSuccess = true;
            }
            catch (Exception ex)
            {
                returnDist.IsSuccess = false;
                returnDist.MessageData = ex.Message;
            }
            return returnDist;
        }

        /// <summary>
        /// Puts a document's incoming component products into stock. It requires the document to
        /// exist, to have been taken out of stock already and not to have been put into stock yet.
        /// It numbers IS documents per incoming store exactly as the out-store batch numbers OS
        /// ones, and posts in a transaction.
        /// </summary>
        public ReturnResponse InStoreBizCombinationSplit(string recordId)
        {
            ReturnResponse returnDist = new ReturnResponse();
            SqlParameter[] parameters = {
                        new SqlParameter("@RecordID", recordId),
                        new SqlParameter("@UserID",tokenResponse.UserID)};
            // The details left join BizStore, so products with no stock row still post, with
            // BegQty 0 and EndQty equal to the line Qty. AvgProductCost is BuyPrice when there is
            // no usable existing stock or cost. Otherwise it is (o.Qty * o.ProductCost + BuyPrice
            // * bcsd.Qty) / (o.Qty + bcsd.Qty). For example, 10 in stock at cost 5, plus 5
            // arriving at buy price 8, gives (50 + 40) / 15 = 6. Existing stock rows are increased
            // before the missing ones are inserted with the line Qty, so new rows are not counted
            // twice. The batch then logs the moves, updates ProductCost and stamps InStoreUserID.
            string strSql = @" declare @OutStoreUserID nvarchar(50),@InStoreUserID nvarchar(50),@CSNumber nvarchar(50)

                            if not exists(select 1 from BizCombinationSplit where RecordID = @RecordID)
                            begin
  	                            raiserror('子产品入库失败：单据已删除！',16,1)
	                            return
                            end

                            select @OutStoreUserID=OutStoreUserID,@CSNumber=CSNumber,@InStoreUserID=InStoreUserID from BizCombinationSplit where RecordID=@RecordID
                            if isnull(@OutStoreUserID,'')=''
                            begin
                                raiserror('子产品入库失败：单据未出库！',16,1)
	                            return
                            end

                            if isnull(@InStoreUserID,'')!=''
                            begin
                                raiserror('子产品入库失败：单据已入库！',16,1)
	                            return
                            end

                            if exists(select 1 from tempdb.dbo.sysobjects where id=object_id('tempdb..#tableInIONumber'))
                            drop table #tableInIONumber

                            declare @IONumberInt int,@CurrID varchar(12),@strPeriod int

                            select @strPeriod=cast(substring(convert(varchar(100),getdate(),112),3,4) as int)
                            select @IONumberInt=cast(substring(max(IONumber),3,4) as bigint),@CurrID=cast(substring(max(IONumber),7,10) as varchar) from BizStoreIO where IOType='0' and IONumber like 'IS%'

                            if(@IONumberInt is null or @IONumberInt<>@strPeriod)
                            begin
	                            select @IONumberInt=@strPeriod
	                            select @CurrID='000000'
                            end

                            create table #tableInIONumber(StoreID char(32),IONumberID nvarchar(50),RecordID char(32))
                            insert into	#tableInIONumber(RecordID,StoreID,IONumberID)
                            select lower(replace(newid(),'-','')),k.StoreID,'IS'+cast(@IONumberInt as nvarchar)+substring(convert(nvarchar(20),cast('9'+@CurrID as int)+k.IndexID),2,7) as IONumberID 
                            from (select StoreID,row_number() over (order by StoreID asc) as IndexID from BizCombinationSplitDetail where PRecordID=@RecordID and IOType=0 group by StoreID)k

                            begin try
                            begin transaction tran1
                                 insert into BizStoreIO(RecordID,IONumber,IOType,DoType,StoreID,SourceNO,InputUserID,InputDate,UpdateUserID,UpdateDate,CheckUserID,CheckDate,AccountUserID,AccountDate,Remark)
	                             select RecordID,IONumberID,0,36,StoreID,@CSNumber,@UserID,getdate(),@UserID, getdate(),@UserID,getdate(),@UserID,getdate(),'组合品拆分单'+@CSNumber+'子产品入库.'+ cast(getdate() as varchar) 
	                             from #tableInIONumber

	                             insert into BizStoreIODetail(RecordID,IORecordID,ProductCode,Qty,SourceID,OrderDtlRecordID,BegQty,EndQty,Price,SumPrice,CurrencyCode,AvgProductCost)
	                             select lower(replace(newid(),'-','')),toin.RecordID,bcsd.ProductCode,bcsd.Qty,@CSNumber,bcsd.RecordID,
	                             case when o.RecordID is null then 0 else o.Qty end,
	                             case when o.RecordID is null then bcsd.Qty else bcsd.Qty+o.Qty end,
	                             isnull(p.BuyPrice,0),
	                             isnull(p.BuyPrice,0)*bcsd.Qty, 
	                             '003',
	                             case when o.RecordID is null or o.Qty<=0 
		                            then
			                            isnull(p.BuyPrice,0)
	                                else
		                                case when isnull(o.ProductCost,0)<=0 
                                        then 
                                           isnull(p.BuyPrice,0)
                                        else 
                                          (o.Qty*o.ProductCost+isnull(p.BuyPrice,0)*bcsd.Qty)/(o.Qty+bcsd.Qty) 
                                        end
                                    end
	                             from BizCombinationSplitDetail bcsd 
	                             inner join #tableInIONumber toin on toin.StoreID=bcsd.StoreID
	                             left join BizStore o on o.StoreID=toin.StoreId and o.ProductCode=bcsd.ProductCode 
	                             left join BizProductItem p on p.ProductCode=bcsd.ProductCode
	                             where bcsd.PRecordID=@RecordID and bcsd.IOType=0
	 
	                             update s set s.Qty=s.Qty+k.Qty,s.UpdateUserID=@UserID,s.UpdateDate=getdate() from BizStore s 
	                             inner join (select StoreID,ProductCode,sum(isnull(Qty,0)) as Qty from BizCombinationSplitDetail where PRecordID=@RecordID and IOType=0 group by StoreID,ProductCode)k 
	                             on s.ProductCode=k.ProductCode and s.StoreID=k.StoreID

	                             insert into BizStore(RecordID,ProductCode,StoreID,Qty,KCapacity,InputUserID,InputDate,UpdateUserID,UpdateDate)
	                             select lower(replace(newid(),'-','')), ProductCode,StoreID,Qty,'',@UserID,getdate(),@UserID,getdate() 
	                             from BizCombinationSplitDetail where PRecordID=@RecordID and IOType=0 
	                             and not exists(select 1 from BizStore where BizStore.StoreID=BizCombinationSplitDetail.StoreID and BizStore.ProductCode=BizCombinationSplitDetail.ProductCode)

	                             insert into BizStoreLog(StoreID,IOType,IONumber,ProductCode,Qty,IOTimes,UpdateUserID,ProductCost,QtyBad)
	                             select a.StoreID,a.IOType,a.IONumber,b.ProductCode,b.Qty,'1',@UserID,isnull(b.AvgProductCost,0),isnull(b.QtyBad,0) 
	                             from BizStoreIO a inner join BizStoreIODetail b on a.RecordID=b.IORecordID
	                             inner join #tableInIONumber c on a.IONumber=c.IONumberID

	                              update BizStore set ProductCost=b.AvgProductCost from BizStoreIO a 
	                              inner join BizStoreIODetail b on a.RecordID=b.IORecordID
	                              inner join BizStore c on a.StoreID=c.StoreID and b.ProductCode =c.ProductCode
	                              inner join #tableInIONumber d on a.IONumber=d.IONumberID
	                              where b.AvgProductCost>0

	                              update BizCombinationSplit set InStoreUserID=@UserID,InStoreDate=getdate() where RecordID=@RecordID

	                              drop table #tableInIONumber

                            commit transaction tran1
                            end try
                            begin catch
	                            if @@trancount > 0
	                            begin
		                            rollback transaction tran1
		                            declare @ErrorMessage nvarchar(4000)
		                            select @ErrorMessage ='子产品入库失败：'+ ERROR_MESSAGE();
		                            raiserror(@ErrorMessage,16,1)
		                            return
	                            end
                            end catch";

            // As with the out-store batch, a failure thrown while running it is returned as
            // IsSuccess false with the exception message.
            try
            {
                UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, parameters);
                returnDist.IsSuccess = true;
            }
            catch (Exception ex)
            {
                returnDist.IsSuccess = false;
                returnDist.MessageData = ex.Message;
            }
            return returnDist;
        }

        /// <summary>
        /// Returns every matching document as one flat row per detail line, with product names and
        /// header fields, for export. It uses the same filters and sp_executesql runner as the
        /// list, but has no paging and no count.
        /// </summary>
        public DataTable ExportCombinationSplitList(QueryCombinationSplitRequest req)
        {
            var bll = new BaseBLL<BizCombinationSplit>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

            string execSql = @" select {0} from BizCombinationSplit a  
                                    inner join BizCombinationSplitDetail b on b.PRecordID=a.RecordID
                                    left join BizProductItem p on b.ProductCode = p.ProductCode
                                    where 1 = 1 ";
            // IOType is cast to nvarchar so the exported column holds the type as text.
            string fields = " a.CSNumber,cast(b.IOType as nvarchar(20)) as IOType,b.StoreID,b.ProductCode,p.CName,p.EName,b.Qty,a.InputUserID,a.InputDate,a.OutStoreUserID,a.OutStoreDate,a.InStoreUserID,a.InStoreDate,a.Remark,b.Remark as DetailRemark  ";
            // Lines within a document are ordered outgoing first, because IOType desc puts 1
            // before 0.
            string orderFilds = " order by a.InputDate desc,a.CSNumber desc,b.IOType desc ";

            StringBuilder sql = new StringBuilder();
            sql.Append("set nocount on\n");
            sql.Append("declare @ExecSql nvarchar(max)\n");
            sql.Append("declare @SqlCondition nvarchar(max)\n");
            sql.Append("set @ExecSql = ''  --初始化\n");
            sql.Append("set @SqlCondition = ''  --初始化\n");

            if (StringHelper.IsNotNull(req.CSNumber))
            {
                sql.Append("set @SqlCondition = @SqlCondition + ' and a.CSNumber like ''%'' + @CSNumber + ''%'''\n");
            }

            if (StringHelper.IsNotNull(req.ProductCode))
            {
                // The filter selects documents, not lines, so every line of a document that
                // matches is exported, even lines whose own product code does not match.
                sql.Append("set @SqlCondition = @SqlCondition + ' and exists(select 1 from BizCombinationSplitDetail where PRecordID=a.RecordID and ProductCode like ''%'' + @ProductCode + ''%'')'\n");

            }

            if (StringHelper.IsNotNull(req.OutStoreID))
            {
                sql.Append("set @SqlCondition = @SqlCondition + ' and exists(select 1 from BizCombinationSplitDetail where PRecordID=a.RecordID and IOType=1 and StoreID = @OutStoreID)'\n");

            }

            if (StringHelper.IsNotNull(req.InStoreID))
            {
                sql.Append("set @SqlCondition = @SqlCondition + ' and exists(select 1 from BizCombinationSplitDetail where PRecordID=a.RecordID and IOType=0 and StoreID = @InStoreID)'\n");
            }

            // This template has only the {0} slot, for the select list, because the export neither
            // pages nor counts.
            sql.Append("set @ExecSql = '" + string.Format(execSql, fields) + "'\n");
            sql.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + orderFilds + "'\n");
            sql.Append(CombinationSplitExec);


            try
            {
                DataSet dataSet = bll.GetDataSetAll(sql.ToString(), GetCombinationSplitParameters(req));
                return dataSet.Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
