/*
 * Generic service base that resolves database connection strings from configuration and forwards
 * CRUD and query calls for one entity type to a SqlSugar BaseRepository. The static constructor
 * runs once per closed generic type. It stores the configured main and HTML-crawling connection
 * strings in DES-encrypted form and keeps a decrypted copy of the main one. An instance built from
 * a TokenResponse decrypts that token's connection string, creates baseDal with it and keeps the
 * token. Every SqlSugar wrapper, sync or async, passes its arguments to baseDal unchanged and
 * returns its result. AdjustImageSize is a separate regex rewrite helper for image URLs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QUASATOR.Common;
using QUASATOR.DAL.SqlSugar;
using QUASATOR.Model.Response;
using System.Text.RegularExpressions;
namespace QUASATOR.Business
{
    public class BaseServices<TEntity> where TEntity : class, new()
    {
        #region 全局变量及构造函数

        /// <summary>
        /// Both hold encrypted connection strings once the static constructor has run. As statics
        /// of a generic class, each TEntity has its own copy, filled by its own static constructor
        /// run.
        /// </summary>
        public static string MainDBConn;
        public static string HTMLCrawlingConn;

        static BaseServices()
        {
            // A setting containing "Data Source" is taken as a plain connection string and
            // encrypted; any other value is kept as it is, on the assumption that it is already
            // encrypted. For example, "Data Source=db1;..." is stored encrypted, while an
            // encrypted value is stored untouched.
            MainDBConn = SettingConfigHelper.GetSettingConfig("MainDBConn").Contains("Data Source") ? DefaultFunction.ToDBConneactionDESEncrypt(SettingConfigHelper.GetSettingConfig("MainDBConn")) : SettingConfigHelper.GetSettingConfig("MainDBConn");

            HTMLCrawlingConn = SettingConfigHelper.GetSettingConfig("HTMLCrawling").Contains("Data Source") ? DefaultFunction.ToDBConneactionDESEncrypt(SettingConfigHelper.GetSettingConfig("HTMLCrawling")) : SettingConfigHelper.GetSettingConfig("HTMLCrawling");

            // Decrypted counterpart of MainDBConn, for code that needs a usable connection string
            // directly.
            MainConnString = DefaultFunction.ToDBConneactionDESDecrype(MainDBConn);
        }

        /// <summary>
        /// 主数据库连接字符串
        /// </summary>
        public static string MainConnString { get; set; }

        /// <summary>
        /// 当前Service连接字符串
        /// </summary>
        public string SQLConnString { get; set; }

        /// <summary>
        /// 这种方式默认使用Main数据库
        /// </summary>
        public BaseServices()
        {
            // Stores MainDBConn in the form held by the static field and does not create baseDal
            // or TokenResponse. Because of that, the SqlSugar wrappers below need an instance
            // built from a TokenResponse.
            SQLConnString = MainDBConn;
        }

        public BaseServices(TokenResponse tokenResponse)
        {
            // Here SQLConnString holds the decrypted string, and the repository is opened with it.
            SQLConnString = DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr);
            baseDal = new BaseRepository<TEntity>(SQLConnString);
            TokenResponse = tokenResponse;
        }

        /// <summary>
        /// Assigned only in the TokenResponse constructor; every SqlSugar method below calls
        /// through it.
        /// </summary>
        public BaseRepository<TEntity> baseDal;
        public TokenResponse TokenResponse;
        #endregion

        #region 资讯格式调整
        /// <summary>
        /// 图片URL调整
        /// </summary>
        /// <param name="url"></param>
        /// <param name="replacementList"></param>
        /// <returns></returns>
        public string AdjustImageSize(string url, List<KeyValuePair<string, string>> replacementList)
        {
            // A null or empty url, or a missing or empty pair list, returns the input as it is, so
            // a null url stays null.
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }
            if (replacementList == null || replacementList.Count == 0)
            {
                return url;
            }
            var adjustUrl = url;
            // Each pair is applied in list order as a regular expression, with Key as the pattern
            // and Value as the replacement. Later pairs therefore see the output of earlier ones,
            // and metacharacters in Key keep their regex meaning. For example, ("_200", "_500")
            // then ("_500", "_800") turns "a_200.jpg" into "a_500.jpg" and then "a_800.jpg".
            replacementList.ForEach(t =>
            {
                adjustUrl = Regex.Replace(adjustUrl, t.Key, t.Value);
            });
            return adjustUrl;
        }
        #endregion
        #region SqlSugar
        #region 异步方法
        /// <summary>
        /// With a single argument, C# picks this overload over the next one, whose blnUseCache
        /// defaults to false; the next one is reached only when blnUseCache is passed explicitly.
        /// </summary>
        public async Task<TEntity> QueryByIDAsync(object objId)
        {
            return await baseDal.QueryByIDAsync(objId);
        }

        public async Task<TEntity> QueryByIDAsync(object objId, bool blnUseCache = false)
        {
            return await baseDal.QueryByIDAsync(objId, blnUseCache);
        }

        public async Task<List<TEntity>> QueryByIDsAsync(object[] lstIds)
        {
            return await baseDal.QueryByIDsAsync(lstIds);
        }

        public async Task<int> AddAsync(TEntity entity)
        {
            return await baseDal.AddAsync(entity);
        }

        public async Task<bool> UpdateAsync(TEntity entity)
        {
            return await baseDal.UpdateAsync(entity);
        }

        public async Task<bool> UpdateAsync(TEntity entity, System.Linq.Expressions.Expression<Func<TEntity, bool>> whereExpression)
        {
            return await baseDal.UpdateAsync(entity, whereExpression);
        }

        /// <summary>
        /// lstColumns and lstIgnoreColumns go to the repository unchanged. Since this overload's
        /// second parameter is a list, a lone where expression as the second argument binds to the
        /// overload above.
        /// </summary>
        public async Task<bool> UpdateAsync(TEntity entity, List<string> lstColumns = null, List<string> lstIgnoreColumns = null, System.Linq.Expressions.Expression<Func<TEntity, bool>> whereExpression = null)
        {
            return await baseDal.UpdateAsync(entity, lstColumns, lstIgnoreColumns, whereExpression);
        }

        public async Task<bool> DeleteAsync(TEntity entity)
        {
            return await baseDal.DeleteAsync(entity);
        }

        public async Task<bool> DeleteByIdAsync(object id)
        {
            return await baseDal.DeleteByIdAsync(id);
        }

        public async Task<bool> DeleteByIdsAsync(object[] ids)
        {
            return await baseDal.DeleteByIdsAsync(ids);
        }

        /// <summary>
        /// strWhere strings are handed to the repository unchanged; building them is left to the
        /// caller.
        /// </summary>
        public async Task<List<TEntity>> QueryAsync(string strWhere)
        {
            return await baseDal.QueryAsync(strWhere);
        }

        public async Task<List<TEntity>> QueryAsync(System.Linq.Expressions.Expression<Func<TEntity, bool>> whereExpression, System.Linq.Expressions.Expression<Func<TEntity, object>> orderByExpression, bool isAsc = true)
        {
            return await baseDal.QueryAsync(whereExpression, orderByExpression, isAsc);
        }

        public async Task<List<TEntity>> QueryAsync(System.Linq.Expressions.Expression<Func<TEntity, bool>> whereExpression, string strOrderByFileds)
        {
            return await baseDal.QueryAsync(whereExpression, strOrderByFileds);
        }

        public async Task<List<TEntity>> QueryAsync(string strWhere, string strOrderByFileds)
        {
            return await baseDal.QueryAsync(strWhere, strOrderByFileds);
        }

        public async Task<List<TEntity>> QueryAsync(System.Linq.Expressions.Expression<Func<TEntity, bool>> whereExpression, int intTop, string strOrderByFileds)
        {
            return await baseDal.QueryAsync(whereExpression, intTop, strOrderByFileds);
        }

        public async Task<List<TEntity>> QueryAsync(string strWhere, int intTop, string strOrderByFileds)
        {
            return await baseDal.QueryAsync(strWhere, intTop, strOrderByFileds);
        }

        public async Task<List<TEntity>> QueryAsync(System.Linq.Expressions.Expression<Func<TEntity, bool>> whereExpression, int intPageIndex, int intPageSize, string strOrderByFileds)
        {
            return await baseDal.QueryAsync(whereExpression, intPageIndex, intPageSize, strOrderByFileds);
        }

        public async Task<List<TEntity>> QueryAsync(string strWhere, int intPageIndex, int intPageSize, string strOrderByFileds)
        {
            return await baseDal.QueryAsync(strWhere, intPageIndex, intPageSize, strOrderByFileds);
        }

        /// <summary>
        /// Uses page index 0 and 20 rows when the caller omits them.
        /// </summary>
        public async Task<List<TEntity>> QueryPageAsync(System.Linq.Expressions.Expression<Func<TEntity, bool>> whereExpression, int intPageIndex = 0, int intPageSize = 20, string strOrderByFileds = null)
        {
            return await baseDal.QueryPageAsync(whereExpression, intPageIndex, intPageSize, strOrderByFileds);
        }

        /// <summary>
        /// An async method cannot take a ref parameter. Unlike the synchronous QueryPage with ref
        /// totalNumber, this variant therefore takes totalNumber by value and returns the rows and
        /// an int together as a KeyValuePair.
        /// </summary>
        public async Task<KeyValuePair<List<TEntity>, int>> QueryPageAsync(System.Linq.Expressions.Expression<Func<TEntity, bool>> whereExpression, int totalNumber, int intPageIndex = 0, int intPageSize = 20, string strOrderByFileds = null)
        {
            return await baseDal.QueryPageAsync(whereExpression, totalNumber, intPageIndex, intPageSize, strOrderByFileds);
        }
        #endregion

        #region 同步方法
        /// <summary>
        /// As with the async pair, QueryByID(id) binds to this one-parameter overload; the next one
        /// is used only when blnUseCache is given.
        /// </summary>
        public TEntity QueryByID(object objId)
        {
            return baseDal.QueryByID(objId);
        }

        public TEntity QueryByID(object objId, bool blnUseCache = false)
        {
            return baseDal.QueryByID(objId, blnUseCache);
        }

        public List<TEntity> QueryByIDs(object[] lstIds)
        {
            return baseDal.QueryByIDs(lstIds);
        }

        public int Add(TEntity entity)
        {
            return baseDal.Add(entity);
        }

        public bool Update(TEntity entity)
        {
            return baseDal.Update(entity);
        }

        /// <summary>
        /// Update(entity) binds to the one-parameter overload above, and Update(entity, expression)
        /// binds here rather than to the column-list overload below.
        /// </summary>
        public bool Update(TEntity entity, System.Linq.Expressions.Expression<Func<TEntity, bool>> whereExpression = null)
        {
            return baseDal.Update(entity, whereExpression);
        }

        public bool Update(TEntity entity, List<string> lstColumns = null, List<string> lstIgnoreColumns = null, System.Linq.Expressions.Expression<Func<TEntity, bool>> whereExpression = null)
        {
            return baseDal.Update(entity, lstColumns, lstIgnoreColumns, whereExpression);
        }

        public bool Delete(TEntity entity)
        {
            return baseDal.Delete(entity);
        }

        public bool DeleteById(object id)
        {
            return baseDal.DeleteById(id);
        }

        public bool DeleteByIds(object[] ids)
        {
            return baseDal.DeleteByIds(ids);
        }

        public List<TEntity> Query(string strWhere)
        {
            return baseDal.Query(strWhere);
        }

        public List<TEntity> Query(System.Linq.Expressions.Expression<Func<TEntity, bool>> whereExpression, System.Linq.Expressions.Expression<Func<TEntity, object>> orderByExpression, bool isAsc = true)
        {
            return baseDal.Query(whereExpression, orderByExpression, isAsc);
        }

        public List<TEntity> Query(System.Linq.Expressions.Expression<Func<TEntity, bool>> whereExpression, string strOrderByFileds)
        {
            return baseDal.Query(whereExpression, strOrderByFileds);
        }

        public List<TEntity> Query(string strWhere, string strOrderByFileds)
        {
            return baseDal.Query(strWhere, strOrderByFileds);
        }

        public List<TEntity> Query(System.Linq.Expressions.Expression<Func<TEntity, bool>> whereExpression, int intTop, string strOrderByFileds)
        {
            return baseDal.Query(whereExpression, intTop, strOrderByFileds);
        }

        public List<TEntity> Query(string strWhere, int intTop, string strOrderByFileds)
        {
            return baseDal.Query(strWhere, intTop, strOrderByFileds);
        }

        public List<TEntity> Query(System.Linq.Expressions.Expression<Func<TEntity, bool>> whereExpression, int intPageIndex, int intPageSize, string strOrderByFileds)
        {
            return baseDal.Query(whereExpression, intPageIndex, intPageSize, strOrderByFileds);
        }

        public List<TEntity> Query(string strWhere, int intPageIndex, int intPageSize, string strOrderByFileds)
        {
            return baseDal.Query(strWhere, intPageIndex, intPageSize, strOrderByFileds);
        }

        public List<TEntity> QueryPage(System.Linq.Expressions.Expression<Func<TEntity, bool>> whereExpression, int intPageIndex = 0, int intPageSize = 20, string strOrderByFileds = null)
        {
            return baseDal.QueryPage(whereExpression, intPageIndex, intPageSize, strOrderByFileds);
        }

        /// <summary>
        /// totalNumber is passed by ref so the repository can write a count back into the caller's
        /// variable.
        /// </summary>
        public List<TEntity> QueryPage(System.Linq.Expressions.Expression<Func<TEntity, bool>> whereExpression, ref int totalNumber, int intPageIndex = 0, int intPageSize = 20, string strOrderByFileds = null)
        {
            return baseDal.QueryPage(whereExpression, ref totalNumber, intPageIndex, intPageSize, strOrderByFileds);
        }
        #endregion
        #endregion
    }
}
