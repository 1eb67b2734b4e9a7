/*
 * Wraps one SqlSugarClient per repository and turns each call into a single SqlSugar command. Read
 * methods start from Db.Queryable, add a filter from a lambda (skipped when null) or from raw SQL
 * text through the private Queryable helper, and add an optional order through the private OrderBy
 * helper. They then end with ToList, Take or ToPageList. Writes go through Insertable, Updateable
 * or Deleteable, and row counts become bool results. The Async members run the matching
 * synchronous member inside Task.Run, so they share the same Db client.
 */
using SqlSugar;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace QUASATOR.DAL.SqlSugar
{
    /// <summary>
    /// Generic SqlSugar repository over one entity type. Each repository holds its own client on
    /// the given connection string, which closes the connection after every command. Keys are the
    /// entity's primary key columns; page indexes start at 1.
    /// </summary>
    public class BaseRepository<TEntity> where TEntity : class, new()
    {
        /// <summary>
        /// DbType is fixed to SqlServer here, so every query this class builds is generated in SQL
        /// Server dialect whatever the connection string points at.
        /// </summary>
        public BaseRepository(string strConnectionString)
        {
            Db = new SqlSugarClient(new ConnectionConfig() { ConnectionString = strConnectionString, DbType = DbType.SqlServer, IsAutoCloseConnection = true });
        }

        /// <summary>
        /// Exposed publicly, so callers can build their own SqlSugar queries on the same client and
        /// configuration; every member below, including the Task.Run ones, uses this single
        /// instance.
        /// </summary>
        public SqlSugarClient Db { get; }

        #region 查询
        /// <summary>
        /// In(objId) filters on the entity's primary key column, and First yields null when no row
        /// has that key.
        /// </summary>
        public TEntity QueryByID(object objId)
        {
            return Db.Queryable<TEntity>().In(objId).First();
        }

        /// <summary>
        /// No cache is configured, so blnUseCache changes nothing.
        /// </summary>
        public TEntity QueryByID(object objId, bool blnUseCache = false)
        {
            // A call with one argument binds to the one-parameter overload, because C# prefers the
            // candidate that needs no default argument; this overload is chosen only when a bool
            // is passed.
            return QueryByID(objId);
        }

        /// <summary>
        /// No order is applied, so rows come back in the database's order rather than the order of
        /// lstIds.
        /// </summary>
        public List<TEntity> QueryByIDs(object[] lstIds)
        {
            return Db.Queryable<TEntity>().In(lstIds).ToList();
        }

        /// <summary>
        /// The first match, or null when nothing matches.
        /// </summary>
        public TEntity QuerySingle(Expression<Func<TEntity, bool>> whereExpression)
        {
            return Db.Queryable<TEntity>().Where(whereExpression).First();
        }

        public bool IsExist(Expression<Func<TEntity, bool>> whereExpression)
        {
            // Any asks only whether a row exists, so no entity rows are loaded.
            return Db.Queryable<TEntity>().Where(whereExpression).Any();
        }

        public List<TEntity> Query(Expression<Func<TEntity, bool>> whereExpression)
        {
            // WhereIF drops the filter when whereExpression is null, so a null filter returns the
            // whole table.
            return Db.Queryable<TEntity>().WhereIF(whereExpression != null, whereExpression).ToList();
        }

        /// <summary>
        /// strWhere is raw SQL text; an empty one selects every row.
        /// </summary>
        public List<TEntity> Query(string strWhere)
        {
            return Queryable(strWhere).ToList();
        }

        public List<TEntity> Query(Expression<Func<TEntity, bool>> whereExpression, Expression<Func<TEntity, object>> orderByExpression, bool isAsc = true)
        {
            var query = Db.Queryable<TEntity>().WhereIF(whereExpression != null, whereExpression);
            // A null orderByExpression leaves the result unordered; otherwise isAsc picks
            // OrderByType.Asc or Desc.
            if (orderByExpression != null)
                query = query.OrderBy(orderByExpression, isAsc ? OrderByType.Asc : OrderByType.Desc);
            return query.ToList();
        }

        /// <summary>
        /// strOrderByFileds is raw ORDER BY text such as "CreateTime desc"; null or empty skips
        /// ordering (see OrderBy below).
        /// </summary>
        public List<TEntity> Query(Expression<Func<TEntity, bool>> whereExpression, string strOrderByFileds)
        {
            return OrderBy(Db.Queryable<TEntity>().WhereIF(whereExpression != null, whereExpression), strOrderByFileds).ToList();
        }

        public List<TEntity> Query(string strWhere, string strOrderByFileds)
        {
            return OrderBy(Queryable(strWhere), strOrderByFileds).ToList();
        }

        public List<TEntity> Query(Expression<Func<TEntity, bool>> whereExpression, int intTop, string strOrderByFileds)
        {
            // Take runs after OrderBy, so intTop = 5 with "Price desc" gives the five highest
            // prices; with no order text, which rows are taken is up to the database.
            return OrderBy(Db.Queryable<TEntity>().WhereIF(whereExpression != null, whereExpression), strOrderByFileds).Take(intTop).ToList();
        }

        public List<TEntity> Query(string strWhere, int intTop, string strOrderByFileds)
        {
            return OrderBy(Queryable(strWhere), strOrderByFileds).Take(intTop).ToList();
        }

        public List<TEntity> Query(Expression<Func<TEntity, bool>> whereExpression, int intPageIndex, int intPageSize, string strOrderByFileds)
        {
            // ToPageList skips (index - 1) * size rows: intPageIndex 3 with intPageSize 20 returns
            // rows 41 to 60 of the ordered result.
            return OrderBy(Db.Queryable<TEntity>().WhereIF(whereExpression != null, whereExpression), strOrderByFileds).ToPageList(intPageIndex, intPageSize);
        }

        public List<TEntity> Query(string strWhere, int intPageIndex, int intPageSize, string strOrderByFileds)
        {
            return OrderBy(Queryable(strWhere), strOrderByFileds).ToPageList(intPageIndex, intPageSize);
        }

        public List<TEntity> QueryPage(Expression<Func<TEntity, bool>> whereExpression, int intPageIndex = 0, int intPageSize = 20, string strOrderByFileds = null)
        {
            // Forwards to the four-argument lambda Query, so paging and ordering behave exactly as
            // there.
            return Query(whereExpression, intPageIndex, intPageSize, strOrderByFileds);
        }

        /// <summary>
        /// totalNumber receives the number of matching rows before paging.
        /// </summary>
        public List<TEntity> QueryPage(Expression<Func<TEntity, bool>> whereExpression, ref int totalNumber, int intPageIndex = 0, int intPageSize = 20, string strOrderByFileds = null)
        {
            // The ref overload of ToPageList also counts every row matching the filter and writes
            // that count into totalNumber, replacing whatever the caller passed in.
            return OrderBy(Db.Queryable<TEntity>().WhereIF(whereExpression != null, whereExpression), strOrderByFileds).ToPageList(intPageIndex, intPageSize, ref totalNumber);
        }

        /// <summary>
        /// Both null and empty strWhere leave the query unfiltered; any other text is handed to
        /// Where as a SQL condition exactly as written.
        /// </summary>
        private SugarQueryable<TEntity> Queryable(string strWhere)
        {
            var query = Db.Queryable<TEntity>();
            return string.IsNullOrEmpty(strWhere) ? query : query.Where(strWhere);
        }

        /// <summary>
        /// Static because it only decorates the query it is given; null or empty order text returns
        /// that query unchanged.
        /// </summary>
        private static SugarQueryable<TEntity> OrderBy(SugarQueryable<TEntity> query, string strOrderByFileds)
        {
            return string.IsNullOrEmpty(strOrderByFileds) ? query : query.OrderBy(strOrderByFileds);
        }
        #endregion

        #region 增加
        /// <summary>
        /// Returns the number of rows inserted.
        /// </summary>
        public int Add(TEntity entity)
        {
            // ExecuteCommand returns the affected row count, so a successful single insert returns
            // 1.
            return Db.Insertable(entity).ExecuteCommand();
        }

        /// <summary>
        /// Inserts the entity and returns it as it was inserted.
        /// </summary>
        public TEntity AddReturnEntity(TEntity entity)
        {
            // The row count is discarded; the returned object is the same instance that was passed
            // in.
            Db.Insertable(entity).ExecuteCommand();
            return entity;
        }
        #endregion

        #region 修改
        /// <summary>
        /// Updates the row with the entity's key; true when a row changed.
        /// </summary>
        public bool Update(TEntity entity)
        {
            // Updateable(entity) builds the update from all mapped columns and matches the row by
            // primary key.
            return Db.Updateable(entity).ExecuteCommand() > 0;
        }

        public bool Update(List<TEntity> entities)
        {
            // True as soon as any one row changes, so a batch where only some keys matched still
            // reports true.
            return Db.Updateable<TEntity>(entities).ExecuteCommand() > 0;
        }

        /// <summary>
        /// Updates the rows that whereExpression matches, or the entity's own row when it is null.
        /// </summary>
        public bool Update(TEntity entity, Expression<Func<TEntity, bool>> whereExpression = null)
        {
            // Passing null for both column lists means every mapped column is written.
            return Update(entity, null, null, whereExpression);
        }

        /// <summary>
        /// Sets only lstColumns when given, never lstIgnoreColumns.
        /// </summary>
        public bool Update(TEntity entity, List<string> lstColumns = null, List<string> lstIgnoreColumns = null, Expression<Func<TEntity, bool>> whereExpression = null)
        {
            var update = Db.Updateable(entity);
            // An empty list is treated like null; with lstColumns {A, B} and lstIgnoreColumns {B},
            // only A is written.
            if (lstColumns != null && lstColumns.Count > 0)
                update = update.UpdateColumns(lstColumns.ToArray());
            if (lstIgnoreColumns != null && lstIgnoreColumns.Count > 0)
                update = update.IgnoreColumns(lstIgnoreColumns.ToArray());
            // Without a where expression the update stays keyed on the entity's primary key.
            if (whereExpression != null)
                update = update.Where(whereExpression);
            return update.ExecuteCommand() > 0;
        }

        /// <summary>
        /// Runs an UPDATE statement with its parameters; true when a row changed.
        /// </summary>
        public bool Update(string strSql, SugarParameter[] parameters)
        {
            // Runs strSql through Db.Ado exactly as written, binding parameters by name; any
            // statement kind is accepted, not only UPDATE.
            return Db.Ado.ExecuteCommand(strSql, parameters) > 0;
        }
        #endregion

        #region 删除
        public bool Delete(TEntity entity)
        {
            // Deletes by the primary key values carried in the entity.
            return Db.Deleteable(entity).ExecuteCommand() > 0;
        }

        public bool DeleteById(object id)
        {
            // Builds a DELETE over the primary key via In; true only when at least one row was
            // removed.
            return Db.Deleteable<TEntity>().In(id).ExecuteCommand() > 0;
        }

        /// <summary>
        /// Deletes the rows whose key is one of ids (an array or a list).
        /// </summary>
        public bool DeleteByIds(IEnumerable ids)
        {
            // Cast<object> boxes each element so typed collections work: a List<long> {1, 2}
            // becomes object[] {1L, 2L}. A null ids throws ArgumentNullException from Cast.
            return Db.Deleteable<TEntity>().In(ids.Cast<object>().ToArray()).ExecuteCommand() > 0;
        }
        #endregion

        #region 异步方法
        /// <summary>
        /// The database call still runs synchronously, on a thread-pool thread; exceptions surface
        /// when the task is awaited.
        /// </summary>
        public Task<TEntity> QueryByIDAsync(object objId) => Task.Run(() => QueryByID(objId));

        public Task<TEntity> QueryByIDAsync(object objId, bool blnUseCache = false) => Task.Run(() => QueryByID(objId, blnUseCache));

        public Task<List<TEntity>> QueryByIDsAsync(object[] lstIds) => Task.Run(() => QueryByIDs(lstIds));

        public Task<int> AddAsync(TEntity entity) => Task.Run(() => Add(entity));

        public Task<bool> UpdateAsync(TEntity entity) => Task.Run(() => Update(entity));

        public Task<bool> UpdateAsync(TEntity entity, Expression<Func<TEntity, bool>> whereExpression) => Task.Run(() => Update(entity, whereExpression));

        public Task<bool> UpdateAsync(TEntity entity, List<string> lstColumns = null, List<string> lstIgnoreColumns = null, Expression<Func<TEntity, bool>> whereExpression = null)
            => Task.Run(() => Update(entity, lstColumns, lstIgnoreColumns, whereExpression));

        public Task<bool> DeleteAsync(TEntity entity) => Task.Run(() => Delete(entity));

        public Task<bool> DeleteByIdAsync(object id) => Task.Run(() => DeleteById(id));

        /// <summary>
        /// The object[] is passed to DeleteByIds as its IEnumerable parameter.
        /// </summary>
        public Task<bool> DeleteByIdsAsync(object[] ids) => Task.Run(() => DeleteByIds(ids));

        public Task<List<TEntity>> QueryAsync(string strWhere) => Task.Run(() => Query(strWhere));

        public Task<List<TEntity>> QueryAsync(Expression<Func<TEntity, bool>> whereExpression, Expression<Func<TEntity, object>> orderByExpression, bool isAsc = true)
            => Task.Run(() => Query(whereExpression, orderByExpression, isAsc));

        public Task<List<TEntity>> QueryAsync(Expression<Func<TEntity, bool>> whereExpression, string strOrderByFileds) => Task.Run(() => Query(whereExpression, strOrderByFileds));

        public Task<List<TEntity>> QueryAsync(string strWhere, string strOrderByFileds) => Task.Run(() => Query(strWhere, strOrderByFileds));

        public Task<List<TEntity>> QueryAsync(Expression<Func<TEntity, bool>> whereExpression, int intTop, string strOrderByFileds) => Task.Run(() => Query(whereExpression, intTop, strOrderByFileds));

        public Task<List<TEntity>> QueryAsync(string strWhere, int intTop, string strOrderByFileds) => Task.Run(() => Query(strWhere, intTop, strOrderByFileds));

        public Task<List<TEntity>> QueryAsync(Expression<Func<TEntity, bool>> whereExpression, int intPageIndex, int intPageSize, string strOrderByFileds)
            => Task.Run(() => Query(whereExpression, intPageIndex, intPageSize, strOrderByFileds));

        public Task<List<TEntity>> QueryAsync(string strWhere, int intPageIndex, int intPageSize, string strOrderByFileds)
            => Task.Run(() => Query(strWhere, intPageIndex, intPageSize, strOrderByFileds));

        public Task<List<TEntity>> QueryPageAsync(Expression<Func<TEntity, bool>> whereExpression, int intPageIndex = 0, int intPageSize = 20, string strOrderByFileds = null)
            => Task.Run(() => QueryPage(whereExpression, intPageIndex, intPageSize, strOrderByFileds));

        /// <summary>
        /// The total number of matching rows is returned as the pair's Value.
        /// </summary>
        public Task<KeyValuePair<List<TEntity>, int>> QueryPageAsync(Expression<Func<TEntity, bool>> whereExpression, int totalNumber, int intPageIndex = 0, int intPageSize = 20, string strOrderByFileds = null)
        {
            // A ref parameter cannot be captured in a lambda, so totalNumber is passed by value
            // and its captured copy receives the count.
            return Task.Run(() =>
            {
                var list = QueryPage(whereExpression, ref totalNumber, intPageIndex, intPageSize, strOrderByFileds);
                // With 45 matching rows and intPageSize 20, the list holds up to 20 entities and
                // Value is 45.
                return new KeyValuePair<List<TEntity>, int>(list, totalNumber);
            });
        }
        #endregion
    }
}
