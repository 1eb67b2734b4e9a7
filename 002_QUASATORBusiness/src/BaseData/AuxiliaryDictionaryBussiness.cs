/*
 * Manages a table of auxiliary dictionary entries in which rows of Type 'Folder' form a category
 * tree and rows of Type 'Data' are the entries filed under those folders. Every method takes the
 * connection string held in tokenResponse and passes it through
 * DefaultFunction.ToDBConneactionDESDecrype before it runs any SQL. Reads come back either as a
 * nested tree of folders, as a single model mapped by DataRowToModel, or as a filtered, paged list
 * with a total count. Inserts, updates and deletes catch database exceptions and report them in a
 * ReturnResponse instead of throwing. The Exists helpers run count queries that a caller can use
 * to check for children or duplicate names and codes before changing data.
 */
using LumenWorks.Framework.IO.Csv;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.BaseData.Request;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Model.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace QUASATOR.Business.BaseData
{
    /// <summary>
    /// Business layer for the auxiliary dictionary table; the constructor chosen decides which
    /// database every later call uses.
    /// </summary>
    public class AuxiliaryDictionaryBussiness:BaseBussiness
    {
        /// <summary>
        /// Uses the main database connection held by BaseBussiness, writing it into the
        /// tokenResponse object that the base class supplies.
        /// </summary>
        public AuxiliaryDictionaryBussiness()
        {
            this.tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }
        /// <summary>
        /// Replaces the whole token, so every later query runs against the connection string
        /// carried by that token.
        /// </summary>
        public AuxiliaryDictionaryBussiness(TokenResponse token)
        {
            this.tokenResponse = token;
        }
        /// <summary>
        /// Builds a tree whose single root is a synthetic "全部分类" node with key "0" and level 0,
        /// holding the valid folders up to three levels below it.
        /// </summary>
        public DataListResponse<TypeTreeNode> GetTypeTreeNodeList()
        {
            BaseBLL<TypeTreeNode> dal = new BaseBLL<TypeTreeNode>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<TypeTreeNode> response = new DataListResponse<TypeTreeNode>();
            // Self-join on ParentCode = Code fetches each folder's parent name; top-level folders
            // have ParentCode '0', which matches no row, so their ParentCName is null.
            string sql = @" select a.Code,a.CName,a.ParentCode,b.CName as ParentCName from BizAuxiliaryDictionary a
                                left join BizAuxiliaryDictionary b on a.ParentCode=b.Code
                                 where a.IsValid='1' and a.TYPE='Folder' ";
            try
            {
                #region 组装树节点
                var data = dal.GetDataSetAll(sql);
                response.List = new List<TypeTreeNode>();
                TypeTreeNode root = new TypeTreeNode();

                // The root is not a database row; its key "0" is the ParentCode value that marks
                // top-level folders.
                root.title = "全部分类";
                root.key = "0";
                root.level = 0;
                root.children = new List<TypeTreeNode>();

                DataTable dt = data.Tables[0];
                // Level 1 is every folder whose ParentCode is '0'; for example a folder with Code
                // 5 and ParentCode '0' becomes a level-1 child of the root.
                DataRow[] rows = dt.Select(" ParentCode = '0'");
                foreach (DataRow row in rows)
                {
                    TypeTreeNode node = new TypeTreeNode();
                    node.title = row["CName"].ToString();
                    node.key = row["Code"].ToString();
                    node.level = 1;
                    // Set by hand because the join leaves ParentCName empty for top-level folders.
                    node.ParentCName = "全部分类";
                    node.children = new List<TypeTreeNode>();
                    // Finds the children of the current level-1 folder with an in-memory DataTable
                    // filter, so a folder with ParentCode '5' is placed under Code 5 as level 2.
                    DataRow[] rows_y = dt.Select(" ParentCode = '" + row["Code"].ToString() + "'");

                    foreach (DataRow row_y in rows_y)
                    {
                        TypeTreeNode node_y = new TypeTreeNode();
                        node_y.title = row_y["CName"].ToString();
                        node_y.key = row_y["Code"].ToString();
                        node_y.level = 2;
                        node_y.ParentCName = row_y["ParentCName"].ToString();
                        node_y.children = new List<TypeTreeNode>();

                        // Third and last level: folders nested more deeply than this are not added
                        // to the tree, and these level-3 nodes are leaves whose children list is
                        // not assigned.
                        DataRow[] rows_z = dt.Select(" ParentCode = '" + row_y["Code"].ToString() + "'");
                        foreach (DataRow row_z in rows_z)
                        {
                            TypeTreeNode node_z = new TypeTreeNode();
                            node_z.title = row_z["CName"].ToString();
                            node_z.key = row_z["Code"].ToString();
                            node_z.level = 3;
                            node_z.ParentCName = row_z["ParentCName"].ToString();
                            node_y.children.Add(node_z);
                        }

                        node.children.Add(node_y);
                    }

                    root.children.Add(node);
                }
                // The response list always holds exactly one element, the root, even when no
                // folder rows come back.
                response.List.Add(root);

                #endregion
                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Copies one DataRow into a model. The row must contain all sixteen columns read here,
        /// because indexing a DataRow by a missing column name throws. Database nulls arrive as
        /// DBNull, whose ToString() is "", so string fields become empty strings. The numeric and
        /// date fields are parsed only when their text is non-empty; otherwise they keep their
        /// defaults.
        /// </summary>
        public BizAuxiliaryDictionary DataRowToModel(DataRow row)
        {
            BizAuxiliaryDictionary model = new BizAuxiliaryDictionary();
            if (row != null)
            {
                if (row["Code"] != null && row["Code"].ToString() != "")
                {
                    // int.Parse throws if Code holds text that is not an integer.
                    model.Code = int.Parse(row["Code"].ToString());
                }
                if (row["AttrName"] != null)
                {
                    model.AttrName = row["AttrName"].ToString();
                }
                if (row["CName"] != null)
                {
                    model.CName = row["CName"].ToString();
                }
                if (row["EName"] != null)
                {
                    model.EName = row["EName"].ToString();
                }
                if (row["ParentCode"] != null)
                {
                    model.ParentCode = row["ParentCode"].ToString();
                }
                if (row["InputUserID"] != null)
                {
                    model.InputUserID = row["InputUserID"].ToString();
                }
                if (row["InputDate"] != null && row["InputDate"].ToString() != "")
                {
                    // DateTime.Parse reads the text using the current culture, so the value
                    // round-trips through a string before it is stored.
                    model.InputDate = DateTime.Parse(row["InputDate"].ToString());
                }
                if (row["UpdateUserID"] != null)
                {
                    model.UpdateUserID = row["UpdateUserID"].ToString();
                }
                if (row["UpdateDate"] != null && row["UpdateDate"].ToString() != "")
                {
                    model.UpdateDate = DateTime.Parse(row["UpdateDate"].ToString());
                }
                if (row["Remark"] != null)
                {
                    model.Remark = row["Remark"].ToString();
                }
                if (row["IsValid"] != null)
                {
                    model.IsValid = row["IsValid"].ToString();
                }
                if (row["SortID"] != null && row["SortID"].ToString() != "")
                {
                    // Empty SortID leaves the model's default, so it is not parsed.
                    model.SortID = int.Parse(row["SortID"].ToString());
                }
                if (row["Levels"] != null)
                {
                    model.Levels = row["Levels"].ToString();
                }
                if (row["Type"] != null)
                {
                    model.Type = row["Type"].ToString();
                }
                if (row["AttrValue"] != null)
                {
                    model.AttrValue = row["AttrValue"].ToString();
                }
                if (row["UserCode"] != null)
                {
                    model.UserCode = row["UserCode"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public BizAuxiliaryDictionary GetModel(int Code)
        {

            StringBuilder strSql = new StringBuilder();
            // Selects exactly the columns that DataRowToModel reads; removing one here makes the
            // mapping throw.
            strSql.Append("select  top 1 Code,AttrName,CName,EName,ParentCode,InputUserID,InputDate,UpdateUserID,UpdateDate,Remark,IsValid,SortID,Levels,Type,AttrValue,UserCode from BizAuxiliaryDictionary ");
            strSql.Append(" where Code=@Code");
            SqlParameter[] parameters = {
					new SqlParameter("@Code", SqlDbType.Int)			};
            parameters[0].Value = Code;

            DataSet ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
            // Returns null when no row has this Code, so callers must check for null before they
            // use the result.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public ReturnResponse Add(BizAuxiliaryDictionary model)
        {
            // Failures do not throw: IsSuccess is false and MessageData carries the exception
            // message.
            ReturnResponse response = new ReturnResponse();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into BizAuxiliaryDictionary(");
            // Code is not in the column list, so its value is left to the database rather than
            // taken from the model.
            strSql.Append("AttrName,CName,EName,ParentCode,InputUserID,InputDate,UpdateUserID,UpdateDate,Remark,IsValid,SortID,Levels,Type,AttrValue,UserCode)");
            strSql.Append(" values (");
            strSql.Append("@AttrName,@CName,@EName,@ParentCode,@InputUserID,@InputDate,@UpdateUserID,@UpdateDate,@Remark,@IsValid,@SortID,@Levels,@Type,@AttrValue,@UserCode)");

            SqlParameter[] parameters = {
					new SqlParameter("@AttrName", SqlDbType.NVarChar,50),
					new SqlParameter("@CName", SqlDbType.NVarChar,100),
					new SqlParameter("@EName", SqlDbType.NVarChar,100),
					new SqlParameter("@ParentCode", SqlDbType.Char,10),
					new SqlParameter("@InputUserID", SqlDbType.NVarChar,50),
					new SqlParameter("@InputDate", SqlDbType.DateTime),
					new SqlParameter("@UpdateUserID", SqlDbType.NVarChar,50),
					new SqlParameter("@UpdateDate", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@IsValid", SqlDbType.Char,1),
					new SqlParameter("@SortID", SqlDbType.SmallInt,2),
					new SqlParameter("@Levels", SqlDbType.Char,1),
					new SqlParameter("@Type", SqlDbType.VarChar,10),
					new SqlParameter("@AttrValue", SqlDbType.NVarChar,50),
					new SqlParameter("@UserCode", SqlDbType.NVarChar,50)};
            // Values are assigned by array position, so these indexes must follow the order of the
            // parameters declared above.
            parameters[0].Value = model.AttrName;
            parameters[1].Value = model.CName;
            parameters[2].Value = model.EName;
            parameters[3].Value = model.ParentCode;
            parameters[4].Value = model.InputUserID;
            parameters[5].Value = model.InputDate;
            parameters[6].Value = model.UpdateUserID;
            parameters[7].Value = model.UpdateDate;
            parameters[8].Value = model.Remark;
            parameters[9].Value = model.IsValid;
            parameters[10].Value = model.SortID;
            parameters[11].Value = model.Levels;
            parameters[12].Value = model.Type;
            parameters[13].Value = model.AttrValue;
            parameters[14].Value = model.UserCode;
            try
            {
                UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
                response.IsSuccess = true;
                return response;
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.MessageData = ex.Message;
                return response;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public ReturnResponse Update(BizAuxiliaryDictionary model)
        {
            // Writes every column except Code and UserCode; UserCode is never changed by an
            // update, and the row is chosen by model.Code.
            ReturnResponse response = new ReturnResponse();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update BizAuxiliaryDictionary set ");
            strSql.Append("AttrName=@AttrName,");
            strSql.Append("CName=@CName,");
            strSql.Append("EName=@EName,");
            strSql.Append("ParentCode=@ParentCode,");
            strSql.Append("InputUserID=@InputUserID,");
            strSql.Append("InputDate=@InputDate,");
            strSql.Append("UpdateUserID=@UpdateUserID,");
            strSql.Append("UpdateDate=@UpdateDate,");
            strSql.Append("Remark=@Remark,");
            strSql.Append("IsValid=@IsValid,");
            strSql.Append("SortID=@SortID,");
            strSql.Append("Levels=@Levels,");
            strSql.Append("Type=@Type,");
            // Ends without a trailing comma because it is the last SET item; the next append adds
            // the WHERE clause.
            strSql.Append("AttrValue=@AttrValue ");
            strSql.Append(" where Code=@Code");
            SqlParameter[] parameters = {
					new SqlParameter("@AttrName", SqlDbType.NVarChar,50),
					new SqlParameter("@CName", SqlDbType.NVarChar,100),
					new SqlParameter("@EName", SqlDbType.NVarChar,100),
					new SqlParameter("@ParentCode", SqlDbType.Char,10),
					new SqlParameter("@InputUserID", SqlDbType.NVarChar,50),
					new SqlParameter("@InputDate", SqlDbType.DateTime),
					new SqlParameter("@UpdateUserID", SqlDbType.NVarChar,50),
					new SqlParameter("@UpdateDate", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@IsValid", SqlDbType.Char,1),
					new SqlParameter("@SortID", SqlDbType.SmallInt,2),
					new SqlParameter("@Levels", SqlDbType.Char,1),
					new SqlParameter("@Type", SqlDbType.VarChar,10),
					new SqlParameter("@Code", SqlDbType.Int,4),
                    new SqlParameter("@AttrValue", SqlDbType.NVarChar, 50)};
            parameters[0].Value = model.AttrName;
            parameters[1].Value = model.CName;
            parameters[2].Value = model.EName;
            parameters[3].Value = model.ParentCode;
            parameters[4].Value = model.InputUserID;
            parameters[5].Value = model.InputDate;
            parameters[6].Value = model.UpdateUserID;
            parameters[7].Value = model.UpdateDate;
            parameters[8].Value = model.Remark;
            parameters[9].Value = model.IsValid;
            parameters[10].Value = model.SortID;
            parameters[11].Value = model.Levels;
            parameters[12].Value = model.Type;
            // If no row has this Code the update affects nothing, and IsSuccess is still true
            // because no exception occurs.
            parameters[13].Value = model.Code;
            parameters[14].Value = model.AttrValue;
            try
            {
                UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
                response.IsSuccess = true;
                return response;
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.MessageData = ex.Message;
                return response;
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public ReturnResponse Delete(int Code)
        {
            // Removes the row outright instead of clearing IsValid, and its child rows are not
            // touched.
            ReturnResponse response = new ReturnResponse();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Delete from BizAuxiliaryDictionary ");
            strSql.Append(" where Code=@Code");
            SqlParameter[] parameters = {
					new SqlParameter("@Code",Code)			};
            try
            {
                UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
                response.IsSuccess = true;
                return response;
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.MessageData = ex.Message;
                return response;
            }
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public ReturnResponse DeleteList(List<string> Codelist)
        {
            // Deletes every row whose Code appears in the list with a single statement, sending
            // one parameter per entry.
            ReturnResponse response = new ReturnResponse();

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from BizAuxiliaryDictionary ");
            List<string> names = new List<string>();
            List<SqlParameter> parameters = new List<SqlParameter>();
            // Builds one named placeholder per entry; for ["3","7"] the clause becomes "where Code
            // in (@Code0,@Code1)", with the values sent as strings.
            for (int idx = 0; idx < Codelist.Count; idx++)
            {
                names.Add("@Code" + idx);
                // A null entry is sent as DBNull, and comparing against NULL in an IN list matches
                // no row.
                parameters.Add(new SqlParameter("@Code" + idx, (object)Codelist[idx] ?? DBNull.Value));
            }
            // An empty list produces "in ()", which SQL Server rejects, so the catch returns
            // IsSuccess false.
            strSql.Append(" where Code in (" + string.Join(",", names.ToArray()) + ")  ");
            try
            {
                UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters.ToArray());
                response.IsSuccess = true;
                return response;
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.MessageData = ex.Message;
                return response;
            }
        }

        //是否存在该父级代码

        public bool ExistsByParentCode(int Code)
        {
            // Counts only valid rows (isvalid '1') whose ParentCode equals the given code, so rows
            // that are no longer valid are not counted.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from BizAuxiliaryDictionary");
            strSql.Append(" where ParentCode=@Code and isvalid='1' ");
            SqlParameter[] parameters = {
					new SqlParameter("@Code", SqlDbType.Int,4)			};
            parameters[0].Value = Code;

            // The count query and its parameters are handed to UserDbHelperSQL.Exists, which
            // produces the boolean result.
            return UserDbHelperSQL.Exists(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
        }

        /// <summary>
        /// Returns one page of valid 'Data' rows plus the total count of matching rows, fetched
        /// together in one two-statement batch.
        /// </summary>
        public DataListResponse<BizAuxiliaryDictionary> GetDataList(QueryListRequest request)
        {
            BaseBLL<BizAuxiliaryDictionary> dal = new BaseBLL<BizAuxiliaryDictionary>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<BizAuxiliaryDictionary> response = new DataListResponse<BizAuxiliaryDictionary>();
            // Paging template: {0} is the filtered inner query and {1} the ORDER BY used by
            // ROW_NUMBER, so the sort decides which rows fall into the lower..upper range.
            string sqlPage = @"select * 
                                from(select ROW_NUMBER() over({1}) as num,temp1.* from ({0}) temp1) temp2
                                where num between @lower and @upper;";
            // isnull supplies "全部分类" as the parent name when ParentCode matches no row, as with
            // entries filed at the top level; {0} receives the extra AND filters.
            string sqlMain = @"   select a.Code,a.UserCode,a.CName,a.AttrName,a.AttrValue,a.Remark,isnull(b.CName,'全部分类') as ParentCName,a.InputDate,a.ParentCode from BizAuxiliaryDictionary a 
                                left join BizAuxiliaryDictionary b on a.ParentCode=b.Code
                                where a.Type='Data' and a.IsValid='1' {0} ";
            // Default sort puts the newest entries first.
            string sqlOrderBy = " order by InputDate desc ";

            // A sort field is spliced into the SQL only when it looks like an identifier such as
            // "CName" or "temp1.CName". The ORDER BY runs outside the derived table, so it must
            // name a column from the inner select list; "a.CName" would not resolve.
            if (StringHelper.IsNotNull(request.SortField) && Regex.IsMatch(request.SortField.Trim(), @"^[A-Za-z_][A-Za-z0-9_\.]*$"))
            {
                // Only asc or desc in any letter case is kept; anything else becomes empty, so SQL
                // Server sorts ascending.
                string sortType = request.SortType != null && Regex.IsMatch(request.SortType.Trim(), @"^(?i:asc|desc)$") ? request.SortType.Trim() : "";
                sqlOrderBy = " order by " + request.SortField.Trim() + " " + sortType + " ";
            }

            string strWhere = "";
            List<SugarParameter> dirs = new List<SugarParameter>();

            try
            {
                #region 检索条件               

                if (StringHelper.IsNotNull(request.TypeCode))
                {
                    // TypeCode is an exact match on the parent folder code, unlike the filters
                    // below, which match substrings.
                    strWhere += " and a.ParentCode = @TypeCode ";
                    dirs.Add(new SugarParameter("@TypeCode", request.TypeCode.Trim()));
                }
                if (StringHelper.IsNotNull(request.UserCode))
                {
                    strWhere += " and a.UserCode like @UserCode ";
                    // The value is wrapped in % to do a contains-match, so % or _ typed by the
                    // user also act as LIKE wildcards.
                    dirs.Add(new SugarParameter("@UserCode", "%" + request.UserCode.Trim() + "%"));
                }
                if (StringHelper.IsNotNull(request.CName))
                {
                    strWhere += " and a.CName like @CName ";
                    dirs.Add(new SugarParameter("@CName", "%" + request.CName.Trim() + "%"));
                }
                if (StringHelper.IsNotNull(request.Remark))
                {
                    strWhere += " and a.Remark like @Remark ";
                    dirs.Add(new SugarParameter("@Remark", "%" + request.Remark.Trim() + "%"));
                }

                int pageIndex = request.PageNum;
                int pageSize = request.PageSize;

                // A PageNum of zero or less is treated as page 1.
                if (pageIndex < 1) { pageIndex = 1; }
                pageIndex--;

                // One-based row range for ROW_NUMBER: PageNum 3 with PageSize 20 gives pageIndex
                // 2, so lower 41 and upper 60. A PageSize of 0 gives lower 1 and upper 0, an empty
                // page, while the count is still returned.
                int lower = pageIndex * pageSize + 1;
                int upper = pageIndex * pageSize + pageSize;

                dirs.Add(new SugarParameter("@lower", lower));
                dirs.Add(new SugarParameter("@upper", upper));

                #endregion



                StringBuilder strSql = new StringBuilder();
                // The page query and the count query are both built from the same inner SQL and
                // share one parameter list, which keeps the total consistent with the filters.
                strSql.Append(string.Format(sqlPage, string.Format(sqlMain, strWhere), sqlOrderBy));
                strSql.Append(string.Format("select count(1) as Count from ({0}) e", string.Format(sqlMain, strWhere)));

                var data = dal.GetDataSetAll(strSql.ToString(), dirs);
                // Tables[1] is the count statement's result; count(1) returns an int in SQL
                // Server, so the cast unboxes directly.
                response.Total = (int)data.Tables[1].Rows[0]["Count"];
                // Tables[0] is the page; its extra num column comes from ROW_NUMBER.
                response.List = data.Tables[0].ToDataList<BizAuxiliaryDictionary>();

                return response;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Counts rows with the same CName under the same parent, without an IsValid filter, so
        /// rows that are no longer valid also count as duplicates.
        /// </summary>
        public bool ExistsCName(string CName, string ParentCode, int? Code)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from BizAuxiliaryDictionary");
            strSql.Append(" where CName=@CName and ParentCode=@ParentCode ");
            // When Code is given, the row being edited is excluded so that saving it unchanged
            // does not count against itself.
            if (Code.HasValue)
            {
                strSql.Append(" and Code!=@Code");
            }
            SqlParameter[] parameters = {
					new SqlParameter("@CName",CName),
                    new SqlParameter("@ParentCode", ParentCode),
                    new SqlParameter("@Code", Code)			};

            return UserDbHelperSQL.Exists(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
        }

        /// <summary>
        /// Counts rows with this UserCode under the same parent with no IsValid filter and no
        /// exclusion of a current row, so for an existing row its own UserCode always matches.
        /// </summary>
        public bool ExistsUserCode(string UserCode, string ParentCode)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from BizAuxiliaryDictionary");
            strSql.Append(" where UserCode=@UserCode and ParentCode=@ParentCode");
            SqlParameter[] parameters = {
					new SqlParameter("@UserCode",UserCode),
                    new SqlParameter("@ParentCode", ParentCode)			};

            return UserDbHelperSQL.Exists(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
        }
    }
}
