/*
 * Provides generic SqlSugar data access for an entity type T: counting, inserting, updating,
 * querying, paging, deleting, bulk operations and raw SQL against the table resolved for T. Almost
 * every method takes a client from SqlHelper.GetInstance into the shared field da, runs one
 * operation, and returns the client with SqlHelper.RealeaseOneDbConnection in a finally block. The
 * entity methods wrap this in a retry loop. If an exception message matches regexTableNotExist and
 * GetCreteTableSQL yields a template, the template is run with the table name and the operation is
 * repeated. Subclasses can override the table name and the create-table hooks. The two
 * ExecuteTransactionScopeInsert overloads bypass SqlSugar and bulk-load a DataTable through
 * SqlBulkCopy on their own SqlConnection.
 */
using SqlSugar;
using DbType = SqlSugar.DbType;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using QUASATOR.DAL;
using QUASATOR.Business.IBLL;

namespace QUASATOR.Business
{
    /// <summary>
    /// T must be a reference type with a public parameterless constructor, which is the shape every
    /// Queryable, Insertable, Updateable and Deleteable call below is given.
    /// </summary>
    public class BaseBLL<T> : IBaseBLL<T> where T : class, new()
    {
        /// <summary>
        /// Holds the client for the call in progress. Each public method overwrites it with a fresh
        /// instance and releases that instance before returning, so its value has meaning only
        /// inside one call, and every call on the same object writes to it.
        /// </summary>
        protected SqlSugarClient da;
        /// <summary>
        /// Passed to both GetInstance and RealeaseOneDbConnection, so each acquire and its release
        /// name the same connection.
        /// </summary>
        private readonly string _conName;
        /// <summary>
        /// When true, GetTableName returns the bare class name and skips any SugarTable attribute.
        /// </summary>
        private readonly bool _isHash = false;
        /// <summary>
        /// Selects the SqlSugar provider handed to SqlHelper. Through GetCreteTableSQL it also
        /// decides whether a missing table can be created automatically.
        /// </summary>
        protected DbType dbType = SqlSugar.DbType.SqlServer;

        /// <summary>
        /// Recognises the message of the exception raised when the target table is missing. The
        /// default pattern fits a "Table ... doesn't exist" message, and the constructor swaps it
        /// for the SQL Server Chinese-language invalid-object-name message.
        /// </summary>
        protected Regex regexTableNotExist = new Regex(@"^Table.*doesn't exist$");
        public BaseBLL(string conName, bool isHash = false)
        {
            this._conName = conName;
            this._isHash = isHash;
            // dbTypeStr is a literal, so the branch below always runs and every instance ends with
            // dbType SqlServer and the SQL Server pattern.
            var dbTypeStr = "SqlServer";
            if (!string.IsNullOrEmpty(dbTypeStr))
            {
                // This local shadows the field of the same name. The field changes only at the
                // assignment after the inner if.
                var dbType = (DbType)Enum.Parse(typeof(DbType), dbTypeStr);
                if (dbType == DbType.SqlServer)
                {
                    // The pattern is anchored at both ends, so the whole message must match. A
                    // message worded in another language is not recognised and falls through to
                    // the rethrow path.
                    regexTableNotExist = new Regex(@"^对象名 '.*无效。$");
                }
                this.dbType = dbType;
            }
        }
        #region 基本操作
        /// <summary>
        /// Counts the rows matching e in the table named by GetTableName, using the shared retry
        /// shape.
        /// </summary>
        public virtual int CountWhere(System.Linq.Expressions.Expression<Func<T, bool>> e)
        {
            int rnt;
            // The loop ends only on success (break) or on a rethrown error. The finally block runs
            // on break, continue and throw alike, so each pass acquires and releases exactly one
            // client.
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    rnt = da.Queryable<T>().AS(GetTableName(default(T))).Where(e).Count();
                    break;
                }
                catch (Exception ex)
                {
                    // Two conditions must both hold before a table is created. The message must
                    // match, and GetCreteTableSQL must return a non-empty template. By default
                    // CreteTableSQL_Sqlserver returns empty, so without a subclass override the
                    // original exception is rethrown.
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        // Runs on the client that just failed, before finally releases it. The
                        // template's {0} receives the table name: for example, a template "create
                        // table [{0}] (...)" with table Order runs "create table [Order] (...)".
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(default(T))));
                        // Starts the next pass with a new client, now that the table has been
                        // created.
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    // Pairs with the GetInstance at the top of the loop on every exit path of this
                    // pass.
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return rnt;

        }
        /// <summary>
        /// 直接执行sql语句
        /// </summary>
        /// <returns>影响行数</returns>
        public virtual int ExcuteSQL(string sql)
        {
            // Raw statement, run once. There is no missing-table retry, and any error propagates
            // after the client is released.
            da = SqlHelper.GetInstance(dbType, _conName);
            try
            {
                // An empty parameter list is bound, so any @placeholders in sql receive no values.
                return da.Ado.ExecuteCommand(sql, new List<SugarParameter>());
            }
            finally
            {
                SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
            }

        }
        #endregion
        #region 增加
        /// <summary>
        /// Inserts one entity and returns the affected-row count from ExecuteCommand.
        /// </summary>
        public virtual int InsertModel(T t)
        {
            int count;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    count = da.Insertable<T>(t).AS(GetTableName(t)).ExecuteCommand();
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(t)));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return count;

        }

        /// <summary>
        /// Returns the new identity as text: ExecuteReturnIdentity reads it as an int, so an
        /// identity of 42 becomes "42". The target table needs an identity column for this value to
        /// identify the row.
        /// </summary>
        public virtual string InsertModelReturnStr(T t)
        {
            int cout;
            string strId;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    cout = da.Insertable<T>(t).AS(GetTableName(t)).ExecuteReturnIdentity();
                    strId = cout.ToString();
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(t)));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return strId;
        }
        #endregion
        #region update
        /// <summary>
        /// Writes t's column values to every row matched by e, rather than to the row identified by
        /// t's key.
        /// </summary>
        public virtual int UpdateQzObject(T t, System.Linq.Expressions.Expression<Func<T, bool>> e)
        {
            int i;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    i = da.Updateable<T>(t).AS(GetTableName(t)).Where(e).ExecuteCommand();
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(t)));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return i;
        }
        public virtual int UpdateQzObjectColumns(T t, System.Linq.Expressions.Expression<Func<T, bool>> e, System.Linq.Expressions.Expression<Func<T, object>> updateCols)
        {
            int i;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    // UpdateColumns limits the SET list to the columns selected by updateCols. For
                    // example, it => new { it.Name, it.State } writes only those two, and the rest
                    // of t is not written.
                    i = da.Updateable<T>(t).UpdateColumns(updateCols).AS(GetTableName(t)).Where(e).ExecuteCommand();
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(t)));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {

                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return i;
        }
        /// <summary>
        /// With no Where, SqlSugar matches the row by t's primary key, so T needs a mapped primary
        /// key.
        /// </summary>
        public virtual int UpdateQzObject(T t)
        {
            int count;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    count = da.Updateable<T>(t).AS(GetTableName(t)).ExecuteCommand();
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(t)));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return count;

        }
        #endregion
        #region 查询
        /// <summary>
        /// Returns the first row matching e. When eOrderby is given, rows are first sorted by it in
        /// the orderType direction; otherwise the first row is whichever the database returns
        /// first.
        /// </summary>
        public virtual T GetObject(System.Linq.Expressions.Expression<Func<T, bool>> e, System.Linq.Expressions.Expression<Func<T, object>> eOrderby, OrderByType orderType)
        {
            T rnt;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    if (eOrderby != null)
                    {
                        rnt = da.Queryable<T>().AS(GetTableName(default(T))).Where(e).OrderBy(eOrderby, orderType).First();
                    }
                    else
                    {
                        rnt = da.Queryable<T>().AS(GetTableName(default(T))).Where(e).First();
                    }

                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(default(T))));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return rnt;
        }

        /// <summary>
        /// Convenience overload that forwards with ascending order. The catch block only rethrows.
        /// </summary>
        public virtual T GetObject(System.Linq.Expressions.Expression<Func<T, bool>> e, System.Linq.Expressions.Expression<Func<T, object>> eOrderby = null)
        {
            try
            {
                return GetObject(e, eOrderby, OrderByType.Asc);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// where is inserted verbatim after WHERE in a bracketed SQL Server query. For example, "id
        /// = 5" against table Order runs select * from [Order] where id = 5. FirstOrDefault yields
        /// null when nothing matches.
        /// </summary>
        public virtual T GetObject(string where)
        {
            T rnt;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    rnt = da.Ado.SqlQuery<T>(string.Format("select * from [{0}] where {1}", GetTableName(default(T)), where)).FirstOrDefault();
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(default(T))));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return rnt;
        }
        /// <summary>
        /// The table name comes from the caller, not from GetTableName, and there is no
        /// create-on-missing retry. The result is true when count(0) is above zero.
        /// </summary>
        public virtual bool CheckExist(string tableName, string whereStr)
        {
            da = SqlHelper.GetInstance(dbType, _conName);
            try
            {
                var rnt = da.Ado.GetInt(string.Format("select count(0) from {0} where {1}", tableName, whereStr));
                var isExist = rnt > 0 ? true : false;
                return isExist;
            }
            finally
            {
                SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
            }
        }
        /// <summary>
        /// sql must return one integer, such as a select count(...). Any value above zero means the
        /// record exists.
        /// </summary>
        public virtual bool CheckExist(string sql)
        {
            da = SqlHelper.GetInstance(dbType, _conName);
            try
            {
                var rnt = da.Ado.GetInt(sql);
                var isExist = rnt > 0 ? true : false;
                return isExist;
            }
            finally
            {
                SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
            }
        }
        /// <summary>
        /// Reads max(id), so T's table needs a column named id. The bracketed table name is SQL
        /// Server syntax.
        /// </summary>
        public virtual int GetMaxID()
        {
            int maxId;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    maxId = da.Ado.GetInt(string.Format("select max(id) from [{0}]", GetTableName(default(T))));
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(default(T))));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return maxId;
        }
        /// <summary>
        /// keyName and the table name are placed into the query unbracketed, unlike in GetMaxID.
        /// </summary>
        public virtual int GetMaxKey(string keyName)
        {
            int maxId;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    maxId = da.Ado.GetInt(string.Format("select max({0}) from {1}", keyName, GetTableName(default(T))));
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(default(T))));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return maxId;
        }
        /// <summary>
        /// Returns all rows matching e as a list, using the shared retry shape.
        /// </summary>
        public virtual List<T> GetObjectList(System.Linq.Expressions.Expression<Func<T, bool>> e)
        {
            List<T> rnt;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    rnt = da.Queryable<T>().AS(GetTableName(default(T))).Where(e).ToList();
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(default(T))));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return rnt;
        }

        /// <summary>
        /// Takes conditions as a list of IConditionalModel, which can be built at run time instead
        /// of written as a lambda. The ordering is applied in every case.
        /// </summary>
        public virtual List<T> GetObjectList(List<IConditionalModel> e, System.Linq.Expressions.Expression<Func<T, object>> eOrderby, OrderByType orderType)
        {
            List<T> rnt;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    rnt = da.Queryable<T>().AS(GetTableName(default(T))).Where(e).OrderBy(eOrderby, orderType).ToList();
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(default(T))));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return rnt;
        }
        /// <summary>
        /// There is no AS call here, so the query uses SqlSugar's own mapping for T's table, while
        /// the create step formats the name from GetTableName.
        /// </summary>
        public virtual DataTable GetObjectListGroupBy(System.Linq.Expressions.Expression<Func<T, bool>> e, System.Linq.Expressions.Expression<Func<T, object>> eGroup, string select)
        {
            DataTable dt;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    // select is a raw select-list string, for example "State, count(*) as Cnt".
                    // The grouped result comes back untyped as a DataTable.
                    dt = da.Queryable<T>().Where(e).GroupBy(eGroup).Select(select).ToDataTable();
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(default(T))));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return dt;
        }
        /// <summary>
        /// Same grouping query as above, with conditions given as an IConditionalModel list.
        /// </summary>
        public virtual DataTable GetObjectListGroupBy(List<IConditionalModel> e, System.Linq.Expressions.Expression<Func<T, object>> eGroup, string select)
        {
            DataTable dt;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    dt = da.Queryable<T>().Where(e).GroupBy(eGroup).Select(select).ToDataTable();
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(default(T))));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return dt;
        }
        /// <summary>
        /// pageIndex is passed straight to ToPageList, which counts pages from 1. totalcount
        /// receives the number of rows matching e across all pages.
        /// </summary>
        public virtual List<T> GetObjectListByPage(System.Linq.Expressions.Expression<Func<T, bool>> e, int pageSize, int pageIndex, ref int totalcount)
        {
            List<T> rnt;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    
                    rnt = da.Queryable<T>().AS(GetTableName(default(T))).Where(e).ToPageList(pageIndex, pageSize, ref totalcount);
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(default(T))));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return rnt;
        }
        /// <summary>
        /// Paging as above, with conditions given as an IConditionalModel list; pageIndex is again
        /// counted from 1.
        /// </summary>
        public virtual List<T> GetObjectListByPage(List<IConditionalModel> e, int pageSize, int pageIndex, ref int totalcount)
        {
            List<T> rnt;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                   
                    rnt = da.Queryable<T>().AS(GetTableName(default(T))).Where(e).ToPageList(pageIndex, pageSize, ref totalcount);
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(default(T))));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return rnt;
        }
        /// <summary>
        /// whereStr and orderBy are raw SQL fragments placed into the generated query. pageIndex is
        /// counted from 1, as in the other direct ToPageList calls.
        /// </summary>
        public virtual List<T> GetObjectListByPage(string whereStr, string orderBy, int pageSize, int pageIndex, ref int totalcount)
        {
            List<T> rnt;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    rnt = da.Queryable<T>().AS(GetTableName(default(T))).Where(whereStr).OrderBy(orderBy).ToPageList(pageIndex, pageSize, ref totalcount);
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(default(T))));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return rnt;
        }
        /// <summary>
        /// Unlike the paging methods above, this one adds 1 to pageIndex, so callers pass a
        /// zero-based index. With pageSize 20, pageIndex 0 returns rows 1–20 and pageIndex 2
        /// returns rows 41–60.
        /// </summary>
        public virtual List<T> GetObjectListByPageOrderby(System.Linq.Expressions.Expression<Func<T, bool>> e, int pageSize, int pageIndex, ref int totalcount, System.Linq.Expressions.Expression<Func<T, object>> eOrderby, OrderByType orderType)
        {
            List<T> rnt;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    rnt = da.Queryable<T>().AS(GetTableName(default(T))).Where(e).OrderBy(eOrderby, orderType).ToPageList(pageIndex + 1, pageSize, ref totalcount);
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(default(T))));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return rnt;
        }
        /// <summary>
        /// Same zero-based paging as the lambda variant, with conditions as an IConditionalModel
        /// list.
        /// </summary>
        public virtual List<T> GetObjectListByPageOrderby(List<IConditionalModel> e, int pageSize, int pageIndex, ref int totalcount, System.Linq.Expressions.Expression<Func<T, object>> eOrderby, OrderByType orderType)
        {
            List<T> rnt;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    rnt = da.Queryable<T>().AS(GetTableName(default(T))).Where(e).OrderBy(eOrderby, orderType).ToPageList(pageIndex + 1, pageSize, ref totalcount);
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(default(T))));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return rnt;

        }

        /// <summary>
        /// pageSize only caps the row count through SQL Server TOP; there is no offset. For
        /// example, pageSize 50 returns the first 50 matching rows in the database's order, and
        /// where is inserted verbatim.
        /// </summary>
        public virtual List<T> GetObjectListByWhere(int pageSize, string where)
        {
            List<T> rnt;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    rnt = da.Ado.SqlQuery<T>(string.Format("select top {0} * from [{1}] where {2}", pageSize, GetTableName(default(T)), where));
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(default(T))));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return rnt;
        }
        #endregion
        #region 删除
        /// <summary>
        /// Deletes every row matched by e and returns the affected-row count.
        /// </summary>
        public virtual int DeleteObject(System.Linq.Expressions.Expression<Func<T, bool>> e)
        {
            int rnt;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    rnt = da.Deleteable<T>(e).AS(GetTableName(default(T))).ExecuteCommand();
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(default(T))));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return rnt;
        }
        #endregion
        /// <summary>
        /// Deletes the rows that correspond to the listed entities; SqlSugar identifies them by
        /// their primary keys.
        /// </summary>
        public virtual int DeleteBulk( List<T> listdelete)
        {
            int rnt;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    rnt = da.Deleteable<T>(listdelete).AS(GetTableName(default(T))).ExecuteCommand();
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(default(T))));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return rnt;
        }

        /// <summary>
        /// Inserts every list item in one command on one client and returns the affected-row count.
        /// </summary>
        public virtual int InsertBulk(List<T> listinsert)
        {
            int rnt;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    rnt = da.Insertable<T>(listinsert).AS(GetTableName(default(T))).ExecuteCommand();
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(default(T))));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return rnt;
        }

        /// <summary>
        /// Updates each listed entity, with SqlSugar matching rows by primary key as in the
        /// single-entity UpdateQzObject.
        /// </summary>
        public virtual int UpdateBulk(List<T> listupdate)
        {
            int rnt;
            while (true)
            {
                da = SqlHelper.GetInstance(dbType, _conName);
                try
                {
                    rnt = da.Updateable<T>(listupdate).AS(GetTableName(default(T))).ExecuteCommand();
                    break;
                }
                catch (Exception ex)
                {
                    if (regexTableNotExist.IsMatch(ex.Message) && GetCreteTableSQL() != string.Empty)
                    {
                        da.Ado.ExecuteCommand(string.Format(GetCreteTableSQL(), GetTableName(default(T))));
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                finally
                {
                    SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
                }
            }
            return rnt;
        }

        #region 原生SQL操作
        /// <summary>
        /// 执行SQL语句, 返回影响行数
        /// </summary>
        /// <param name="sql">SQL 语句</param>
        /// <returns>返回影响行数</returns>
        public virtual int ExecuteNonQuery(string sql)
        {
            // None of the raw-SQL methods in this region retry on a missing table. Each one
            // acquires a client, runs the statement once and releases the client.
            da = SqlHelper.GetInstance(dbType, _conName);
            try
            {
                return da.Ado.ExecuteCommand(sql);
            }
            finally
            {
                SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
            }
        }

        /// <summary>
        /// 执行SQL语句, 返回影响行数
        /// </summary>
        /// <param name="sql">SQL 语句</param>
        /// <param name="parameters">SQL参数</param>
        /// <returns>返回影响行数</returns>
        public virtual int ExecuteNonQuery(string sql, params SugarParameter[] parameters)
        {
            // Binds the given SugarParameter values to the statement's placeholders; the return
            // value is the affected-row count.
            da = SqlHelper.GetInstance(dbType, _conName);
            try
            {
                return da.Ado.ExecuteCommand(sql, parameters);
            }
            finally
            {
                SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
            }
        }

        /// <summary>
        /// 返回一个 DataSet
        /// </summary>
        /// <param name="sql">检索语句</param>
        /// <returns>数据集</returns>
        public virtual DataSet GetDataSetAll(string sql)
        {
            // Returns every result set of sql, one DataTable per set, inside a DataSet.
            da = SqlHelper.GetInstance(dbType, _conName);
            try
            {
                return da.Ado.GetDataSetAll(sql);
            }
            finally
            {
                SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
            }
        }

        /// <summary>
        /// 返回一个 DataSet
        /// </summary>
        /// <param name="sql">检索语句</param>
        /// <param name="parameters">检索参数</param>
        /// <returns>数据集</returns>
        public virtual DataSet GetDataSetAll(string sql, params SugarParameter[] parameters)
        {
            da = SqlHelper.GetInstance(dbType, _conName);
            try
            {
                return da.Ado.GetDataSetAll(sql, parameters);
            }
            finally
            {
                SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
            }
        }

        /// <summary>
        /// Same as the params overload, with the parameters supplied as a list.
        /// </summary>
        public virtual DataSet GetDataSetAll(string sql, List<SugarParameter> parameters)
        {
            da = SqlHelper.GetInstance(dbType, _conName);
            try
            {
                return da.Ado.GetDataSetAll(sql, parameters);
            }
            finally
            {
                SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
            }
        }

        /// <summary>
        /// 返回一个 DataTable
        /// </summary>
        /// <param name="sql">检索语句</param>
        /// <returns>数据集</returns>
        public virtual DataTable QueryDataTable(string sql)
        {
            // Returns the first result set of sql as a DataTable.
            da = SqlHelper.GetInstance(dbType, _conName);
            try
            {
                return da.Ado.GetDataTable(sql);
            }
            finally
            {
                SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
            }
        }

        /// <summary>
        /// 返回一个 DataTable
        /// </summary>
        /// <param name="sql">检索语句</param>
        /// <param name="parameters">检索参数</param>
        /// <returns>数据集</returns>
        public virtual DataTable QueryDataTable(string sql, params SugarParameter[] parameters)
        {
            da = SqlHelper.GetInstance(dbType, _conName);
            try
            {
                return da.Ado.GetDataTable(sql, parameters);
            }
            finally
            {
                SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
            }
        }

        /// <summary>
        /// 返回一个 DataTable
        /// </summary>
        /// <param name="sql">检索语句</param>
        /// <param name="parameters">检索条件</param>
        /// <returns>数据集</returns>
        public virtual DataTable QueryDataTable(string sql, List<SugarParameter> parameters)
        {
            da = SqlHelper.GetInstance(dbType, _conName);
            try
            {
                return da.Ado.GetDataTable(sql, parameters);
            }
            finally
            {
                SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
            }
        }

        /// <summary>
        /// 返回一个单值
        /// </summary>
        /// <param name="sql">检索语句</param>
        /// <returns>单值</returns>
        public virtual object QueryDataObject(string sql)
        {
            // GetScalar returns the first column of the first row of the result.
            da = SqlHelper.GetInstance(dbType, _conName);
            try
            {
                return da.Ado.GetScalar(sql);
            }
            finally
            {
                SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
            }
        }

        /// <summary>
        /// Scalar query with parameters supplied as a list.
        /// </summary>
        public virtual object QueryDataObject(string sql, List<SugarParameter> parameters)
        {
            da = SqlHelper.GetInstance(dbType, _conName);
            try
            {
                return da.Ado.GetScalar(sql, parameters);
            }
            finally
            {
                SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
            }
        }

        /// <summary>
        /// 返回一个单值
        /// </summary>
        /// <param name="sql">检索语句</param>
        /// <param name="parameters">检索参数</param>
        /// <returns>数据集中的第一条记录</returns>
        public virtual object QueryDataObject(string sql, params SugarParameter[] parameters)
        {
             da = SqlHelper.GetInstance(dbType, _conName);
            try
            {
                return da.Ado.GetScalar(sql, parameters);
            }
            finally
            {
                SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
            }
        }

        /// <summary>
        /// 获取记录列表
        /// </summary>
        /// <param name="sql">检索语句</param>
        /// <returns>记录列表</returns>
        public virtual List<T> GetSqlJoin(string sql)
        {
            // SqlQueryable treats sql as a query source and maps its columns onto T's properties
            // by name. The whole result is materialised into a list.
            da = SqlHelper.GetInstance(dbType, _conName);
            try
            {
                return da.SqlQueryable<T>(sql).ToList();
            }
            finally
            {
                SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
            }
        }

        /// <summary>
        /// 获取一条记录
        /// </summary>
        /// <param name="sql">检索语句</param>
        /// <returns>数据集中的第一条记录</returns>
        public virtual T GetSqlJoinFirst(string sql)
        {
            // Returns the first row of sql's result, mapped to T.
            da = SqlHelper.GetInstance(dbType, _conName);
            try
            {
                return da.SqlQueryable<T>(sql).First();
            }
            finally
            {
                SqlHelper.RealeaseOneDbConnection(dbType, da, this._conName);
            }
        }

        #endregion
        /// <summary>
        /// 获取表名
        /// </summary>
        protected virtual string GetTableName(T t)
        {
            // The argument t is never read, which is why callers can pass default(T). When _isHash
            // is set, the class name is used directly.
            if (_isHash)
            {
                return typeof(T).Name;
            }
            List<CustomAttributeData> list = typeof(T).CustomAttributes.ToList();
            foreach (var item in list)
            {
                // Matched by the attribute's type name rather than its type, so any attribute
                // class named SugarTable counts. Its first constructor argument is the table name:
                // [SugarTable("T_Order")] yields "T_Order".
                if (item.AttributeType.Name == "SugarTable")
                {
                    var x = item.ConstructorArguments.First();

                    return x.Value.ToString();
                }
            }
            // Used when no SugarTable attribute is present, for example class Order gives "Order".
            return typeof(T).Name;
        }
        /// <summary>
        /// Picks the create-table template by provider. Only SqlServer produces one, so
        /// CreteTableSQL_MySql is never reached from here.
        /// </summary>
        private string GetCreteTableSQL()
        {
            string rnt = string.Empty;
            if (dbType == SqlSugar.DbType.SqlServer)
            {
                rnt = CreteTableSQL_Sqlserver();
            }


            return rnt;
        }
        protected virtual string CreteTableSQL_MySql()
        {
            return string.Empty;
        }
        /// <summary>
        /// Override hook: return a CREATE TABLE statement with {0} where the table name goes.
        /// Returning empty keeps missing-table errors fatal and stops the retry loops from creating
        /// anything.
        /// </summary>
        protected virtual string CreteTableSQL_Sqlserver()
        {
            return string.Empty;
        }
        /// <summary>
        /// Opens its own SqlConnection from conStr, independent of SqlHelper and _conName. On that
        /// one connection it runs an optional createTableSql, bulk-copies dt into TableName, then
        /// runs an optional aferInsertSql. Once the bulk copy completes, result becomes true, so
        /// the method either returns true or throws.
        /// </summary>
        public virtual bool ExecuteTransactionScopeInsert(DataTable dt, string TableName, string createTableSql, string aferInsertSql, string conStr, int batchSize)
        {
            int dtCount = dt.Rows.Count;
            // Bulk-copy timeout in seconds: 1200 seconds is 20 minutes.
            int cutTime = 1200;
            bool result = false;
            try
            {
                using (SqlConnection conn = new SqlConnection(conStr))
                {
                    conn.Open();
                    // Skipped when createTableSql is null or empty, so the destination table must
                    // then already exist.
                    if (!string.IsNullOrEmpty(createTableSql))
                    {
                        using (SqlCommand Command = new SqlCommand(createTableSql, conn))
                        {
                            Command.ExecuteNonQuery();
                        }
                    }
                    //将DataTable中的数据批量插入数据库中

                    using (SqlBulkCopy bulkCopy = new SqlBulkCopy(conn))
                    {
                        bulkCopy.DestinationTableName = TableName;
                        // Rows are sent to the server in groups of batchSize. Under SqlBulkCopy
                        // rules, 0 sends all rows as one batch.
                        bulkCopy.BatchSize = batchSize;
                        bulkCopy.BulkCopyTimeout = cutTime;
                        //如果 DataTable 的列和 附加表的列数一致时，可以不需要做映射。
                        //如果列数不一致，大家可以自己手动调整一下代码与附加表的映射关系。
                        for (var i = 0; i < dt.Columns.Count; i++)
                        {
                            // Maps each DataTable column to the destination column of the same
                            // name. Every column of dt must therefore exist in TableName under
                            // exactly that name.
                            bulkCopy.ColumnMappings.Add(dt.Columns[i].ColumnName, dt.Columns[i].ColumnName);
                        }
                        bulkCopy.WriteToServer(dt);
                        result = true;
                    }
                    // Runs only after WriteToServer has returned, so the statement sees the copied
                    // rows.
                    if (!string.IsNullOrEmpty(aferInsertSql))
                    {
                        using (SqlCommand Command1 = new SqlCommand(aferInsertSql, conn))
                        {
                            // The follow-up statement gets its own 500-second timeout, shorter
                            // than the bulk copy's 1200 seconds.
                            Command1.CommandTimeout = 500;
                            Command1.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The new exception carries only e.Message, not the original exception object.
                throw new Exception(e.Message);
            }
            return result;
        }
        /// <summary>
        /// Sets the connection, text, command type, optional transaction and parameters of cmd. It
        /// opens conn first if it is not already open.
        /// </summary>
        private static void PrepareCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, string cmdText, SqlParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();

            cmd.Connection = conn;
            cmd.CommandText = cmdText;

            if (trans != null)
                cmd.Transaction = trans;

            cmd.CommandType = CommandType.Text;

            if (cmdParms != null)
            {
                foreach (SqlParameter parm in cmdParms)
                {
                    // A null Value on an input parameter is replaced by DBNull.Value. ADO.NET
                    // treats a null Value as a parameter that was not supplied, whereas DBNull
                    // sends SQL NULL.
                    if (parm.Direction == ParameterDirection.InputOutput || parm.Direction == ParameterDirection.Input)
                    {
                        if (parm.Value == null)
                            parm.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add(parm);
                }
            }
        }

        /// <summary>
        /// Same three-step load as the bool overload, but the follow-up statement takes
        /// SqlParameter values. The return value is that statement's affected-row count, or 0 when
        /// aferInsertSql is empty.
        /// </summary>
        public virtual int ExecuteTransactionScopeInsert(DataTable dt, string TableName, string createTableSql, string aferInsertSql, SqlParameter[] parameters, string conStr, int batchSize)
        {
            int dtCount = dt.Rows.Count;
            int cutTime = 1200;

            try
            {
                using (SqlConnection conn = new SqlConnection(conStr))
                {
                    conn.Open();
                    if (!string.IsNullOrEmpty(createTableSql))
                    {
                        using (SqlCommand Command = new SqlCommand(createTableSql, conn))
                        {
                            Command.ExecuteNonQuery();
                        }
                    }
                    //将DataTable中的数据批量插入数据库中
                    
                    using (SqlBulkCopy bulkCopy = new SqlBulkCopy(conn))
                    {
                        bulkCopy.DestinationTableName = TableName;
                        bulkCopy.BatchSize = batchSize;
                        bulkCopy.BulkCopyTimeout = cutTime;
                        //如果 DataTable 的列和 附加表的列数一致时，可以不需要做映射。
                        //如果列数不一致，大家可以自己手动调整一下代码与附加表的映射关系。
                        for (var i = 0; i < dt.Columns.Count; i++)
                        {
                            bulkCopy.ColumnMappings.Add(dt.Columns[i].ColumnName, dt.Columns[i].ColumnName);
                        }
                        bulkCopy.WriteToServer(dt);

                    }

                    
                    if (!string.IsNullOrEmpty(aferInsertSql))
                    {
                        using (SqlCommand Command1 = new SqlCommand(aferInsertSql, conn))
                        {
                            // Repeats the text and connection already passed to the constructor
                            // and adds the parameters. trans is null, so the command runs without
                            // a transaction.
                            PrepareCommand(Command1, conn, null, aferInsertSql, parameters);
                            Command1.CommandTimeout = 500;
                            int val = Command1.ExecuteNonQuery();
                            return val;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            // Reached only when aferInsertSql is null or empty, after the bulk copy has succeeded.
            return 0;
        }
    }
}
