/*
 * Declares the generic data-access contract for an entity type T. It covers counting, inserting,
 * updating, deleting and reading rows by LINQ expression predicates, SQL strings or SqlSugar
 * IConditionalModel lists. It also covers raw queries that return a DataSet, a DataTable or a
 * scalar object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using SqlSugar;

namespace QUASATOR.Business.IBLL
{
    /// <summary>
    /// T must be a class with a public parameterless constructor.
    /// </summary>
    public interface IBaseBLL<T> where T : class, new()
    {
        int CountWhere(Expression<Func<T, bool>> e);
		int ExcuteSQL(string sql);
        int InsertModel(T t);
        string InsertModelReturnStr(T t);
        int UpdateQzObject(T t, Expression<Func<T, bool>> e);
        int UpdateQzObjectColumns(T t, Expression<Func<T, bool>> e, Expression<Func<T, object>> updateCols);
        int UpdateQzObject(T t);
        T GetObject(Expression<Func<T, bool>> e, Expression<Func<T, object>> eOrderby, OrderByType orderType);
        T GetObject(Expression<Func<T, bool>> e, Expression<Func<T, object>> eOrderby);
        T GetObject(string where);
        bool CheckExist(string tableName, string whereStr);
        int GetMaxKey(string keyName);
        List<T> GetObjectList(Expression<Func<T, bool>> e);
        List<T> GetObjectList(List<IConditionalModel> e, Expression<Func<T, object>> eOrderby, OrderByType orderType);
        /// <summary>
        /// The paged reads return one page as a list and pass the total row count back through the
        /// ref parameter.
        /// </summary>
        List<T> GetObjectListByPage(Expression<Func<T, bool>> e, int pageSize, int pageIndex, ref int totalcount);
        List<T> GetObjectListByPage(string whereStr, string orderBy, int pageSize, int pageIndex, ref int totalcount);
        List<T> GetObjectListByPage(List<IConditionalModel> e, int pageSize, int pageIndex, ref int totalcount);
        List<T> GetObjectListByPageOrderby(Expression<Func<T, bool>> e, int pageSize, int pageIndex, ref int totalcount, Expression<Func<T, object>> eOrderby, OrderByType orderType);
        List<T> GetObjectListByPageOrderby(List<IConditionalModel> e, int pageSize, int pageIndex, ref int totalcount, Expression<Func<T, object>> eOrderby, OrderByType orderType);
        /// <summary>
        /// Grouped reads take the select list as a string and return a DataTable instead of T
        /// objects.
        /// </summary>
        DataTable GetObjectListGroupBy(Expression<Func<T, bool>> e, Expression<Func<T, object>> eGroup, string select);
        DataTable GetObjectListGroupBy(List<IConditionalModel> e, Expression<Func<T, object>> eGroup, string select);
        List<T> GetObjectListByWhere(int pageSize, string where);
        int DeleteObject(Expression<Func<T, bool>> e);
        DataSet GetDataSetAll(string sql);
        /// <summary>
        /// These overloads take SqlSugar parameters alongside the SQL text, unlike the
        /// single-string form.
        /// </summary>
        DataSet GetDataSetAll(string sql, List<SugarParameter> parameters);
        DataSet GetDataSetAll(string sql, params SugarParameter[] parameters);
        DataTable QueryDataTable(string sql);
        DataTable QueryDataTable(string sql, List<SugarParameter> parameters);
        DataTable QueryDataTable(string sql, params SugarParameter[] parameters);
        object QueryDataObject(string sql);
        List<T> GetSqlJoin(string sql);
        /// <summary>
        /// Takes its own connection string and batch size in addition to the table name, table
        /// creation SQL and post-insert SQL.
        /// </summary>
        bool ExecuteTransactionScopeInsert(DataTable dt, string TableName, string createTableSql, string aferInsertSql, string conStr, int batchSize);
    }
}
