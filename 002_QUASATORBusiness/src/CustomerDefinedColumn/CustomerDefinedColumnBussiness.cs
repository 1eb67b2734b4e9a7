/*
 * Manages user-defined columns per page, stored in PageCustomerDefinedColumn and keyed by PageUrl.
 * It also reads the per-page settings in PageCustomerDefinedColumnParameter, which say whether a
 * page allows such columns, which reference parameters it offers and what its display name is.
 * Every method builds a BaseBLL on tokenResponse.DBconnstr (passed through
 * DefaultFunction.ToDBConneactionDESDecrype), runs one parameterized statement and maps the first
 * result table to a DTO or a list. Deletion is soft: Delete sets IsDelete = 1 and renames the
 * column, and the list and duplicate-name queries filter on IsDelete = 0. The duplicate-name
 * checks are separate calls from Create and Update, and each method catches and rethrows any
 * exception.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.CustomerDefinedColumn;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUASATOR.Business.CustomerDefinedColumn
{
    public class CustomerDefinedColumnBussiness : BaseBussiness
    {
        /// <summary>
        /// 将LoginConnection指向Main库
        /// </summary>
        public CustomerDefinedColumnBussiness()
        {
            // Sets DBconnstr on the inherited tokenResponse to MainDBConn, so this instance works
            // on that database.
            this.tokenResponse.DBconnstr =BaseBussiness. MainDBConn;
        }

        /// <summary>
        /// 扩展构造函数
        /// </summary>
        /// <param name="token"></param>
        public CustomerDefinedColumnBussiness(Model.Response.TokenResponse token)
        {
            // All queries then use the DBconnstr of the token passed in.
            tokenResponse = token;
        }

        /// <summary>
        /// 获取页面自定义列列表
        /// </summary>
        /// <param name="PageUrl"></param>
        /// <returns></returns>
        public List<PageCustomerDefinedColumn> GetListByPageUrl(string PageUrl)
        {
            List<PageCustomerDefinedColumn> res = new List<PageCustomerDefinedColumn>();
            try
            {
                BaseBLL<PageCustomerDefinedColumn> oBase = new BaseBLL<PageCustomerDefinedColumn>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
                // Leaves out deleted columns and orders by sort ascending; among equal sort
                // values, the newest CreateTime comes first.
                string strSql = "select * from PageCustomerDefinedColumn where PageUrl =  @PageUrl and IsDelete = 0 order by sort asc,CreateTime desc";
                var sugarParameters = new SugarParameter[]{
                    new SugarParameter("@PageUrl",PageUrl)
                };
                var ds = oBase.GetDataSetAll(strSql, sugarParameters);
                res = ds.Tables[0].ToDataList<PageCustomerDefinedColumn>();
            }
            catch (Exception e)
            {
                throw e;
            }
            return res;
        }

        /// <summary>
        /// 获取页面自定义列
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public PageCustomerDefinedColumn GetDataById(int ID)
        {
            PageCustomerDefinedColumn res = new PageCustomerDefinedColumn();
            try
            {
                BaseBLL<PageCustomerDefinedColumn> oBase = new BaseBLL<PageCustomerDefinedColumn>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
                // There is no IsDelete condition here, so a soft-deleted column is still returned
                // by its ID, carrying the suffixed names that Delete gave it.
                string strSql = "select * from PageCustomerDefinedColumn where ID =  @ID order by sort asc,CreateTime desc";
                var sugarParameters = new SugarParameter[]{
                    new SugarParameter("@ID",ID)
                };
                var ds = oBase.GetDataSetAll(strSql, sugarParameters);
                // ToDataDto maps the first table to a single object and replaces the empty
                // instance created above.
                res = ds.Tables[0].ToDataDto<PageCustomerDefinedColumn>();
            }
            catch (Exception e)
            {
                throw e;
            }
            return res;
        }

        /// <summary>
        /// 获取客户的该页面是否可以自定义列
        /// </summary>
        /// <param name="PageUrl"></param>
        /// <returns></returns>
        public bool IsCustomerCanDefinedColumn(string PageUrl)
        {
            try
            {
                BaseBLL<IntDto> oBase = new BaseBLL<IntDto>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
                // A page allows custom columns when at least one valid parameter row exists for
                // its PageUrl; any count above zero gives true.
                string strSql = "select count(*) Value from PageCustomerDefinedColumnParameter where PageUrl =  @PageUrl and IsValid = 1";
                var sugarParameters = new SugarParameter[]{
                    new SugarParameter("@PageUrl",PageUrl)
                };
                var ds = oBase.GetDataSetAll(strSql, sugarParameters);
                var data = ds.Tables[0].ToDataDto<IntDto>();
                if (data.Value > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 判断字段中文名称是否重复
        /// </summary>
        /// <param name="input"></param>
        /// <param name="IsUpdate"></param>
        /// <returns></returns>
        public bool IsHasSameColumnCName(PageCustomerDefinedColumn input, bool IsUpdate = false)
        {
            try
            {
                BaseBLL<IntDto> oBase = new BaseBLL<IntDto>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
                // Counts live columns on the same page with the same Chinese name, so names on
                // other pages or on deleted rows never clash. With IsUpdate true, the row being
                // edited is excluded by its ID, so saving a column under its own unchanged name is
                // not reported as a duplicate.
                string strSql = "select count(*) Value from PageCustomerDefinedColumn where PageUrl =  @PageUrl and ColumnCName =  @ColumnCName and IsDelete = 0 " + (IsUpdate ? " and ID != @ID" : "");
                // @ID is always supplied, even when IsUpdate is false and the SQL contains no @ID.
                var sugarParameters = new SugarParameter[]{
                    new SugarParameter("@PageUrl",input.PageUrl),
                    new SugarParameter("@ColumnCName",input.ColumnCName),
                    new SugarParameter("@ID",input.ID)
                };
                var ds = oBase.GetDataSetAll(strSql, sugarParameters);
                var data = ds.Tables[0].ToDataDto<IntDto>();
                if (data.Value > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 判断字段英文名称是否重复
        /// </summary>
        /// <param name="input"></param>
        /// <param name="IsUpdate"></param>
        /// <returns></returns>
        public bool IsHasSameColumnEName(PageCustomerDefinedColumn input, bool IsUpdate = false)
        {
            try
            {
                BaseBLL<IntDto> oBase = new BaseBLL<IntDto>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
                // Applies the same page, IsDelete and IsUpdate rules as IsHasSameColumnCName, but
                // to ColumnEName.
                string strSql = "select count(*) Value from PageCustomerDefinedColumn where PageUrl =  @PageUrl and ColumnEName =  @ColumnEName and IsDelete = 0" + (IsUpdate ? " and ID != @ID" : "");
                var sugarParameters = new SugarParameter[]{
                    new SugarParameter("@PageUrl",input.PageUrl),
                    new SugarParameter("@ColumnEName",input.ColumnEName),
                    new SugarParameter("@ID",input.ID)
                };
                var ds = oBase.GetDataSetAll(strSql, sugarParameters);
                var data = ds.Tables[0].ToDataDto<IntDto>();
                if (data.Value > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 获取该页面存在的最大ID加1
        /// </summary>
        /// <param name="PageUrl"></param>
        /// <returns></returns>
        public int GetCountByPageUrl(string PageUrl)
        {
            try
            {
                BaseBLL<IntDto> oBase = new BaseBLL<IntDto>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
                // Takes the largest ID among all rows with this PageUrl, deleted ones included,
                // and isnull turns an empty page into 0. Example: rows with IDs 3 and 7 give 8,
                // and a page with no rows gives 1.
                string strSql = "select isnull(Max(ID),0) Value from PageCustomerDefinedColumn where PageUrl =  @PageUrl";
                var sugarParameters = new SugarParameter[]{
                    new SugarParameter("@PageUrl",PageUrl)
                };
                var ds = oBase.GetDataSetAll(strSql, sugarParameters);
                var data = ds.Tables[0].ToDataDto<IntDto>();
                return data.Value + 1;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 获取页面可参考列
        /// </summary>
        /// <param name="PageUrl"></param>
        /// <returns></returns>
        public List<string> GetParameterNameListByPageUrl(string PageUrl)
        {
            List<DataValueDto> res = new List<DataValueDto>();
            try
            {
                BaseBLL<DataValueDto> oBase = new BaseBLL<DataValueDto>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
                // Reads both Name and Value but returns only the names, in sort order. A page with
                // no valid parameter rows gives an empty list.
                string strSql = "select ParameterName Name,ParameterValue Value from PageCustomerDefinedColumnParameter  where PageUrl =  @PageUrl and IsValid = 1 order by sort asc";
                var sugarParameters = new SugarParameter[]{
                    new SugarParameter("@PageUrl",PageUrl)
                };
                var ds = oBase.GetDataSetAll(strSql, sugarParameters);
                res = ds.Tables[0].ToDataList<DataValueDto>();
                var data = res.Select(x => x.Name).ToList();
                return data;
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// 获取页面名字
        /// </summary>
        /// <param name="PageUrl"></param>
        /// <returns></returns>
        public string GetPageCNameByPageUrl(string PageUrl)
        {
            try
            {
                BaseBLL<StringDto> oBase = new BaseBLL<StringDto>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
                // Reads the page's display name from its valid parameter rows.
                string strSql = "select PageCName Value from PageCustomerDefinedColumnParameter  where PageUrl =  @PageUrl and IsValid = 1";
                var sugarParameters = new SugarParameter[]{
                    new SugarParameter("@PageUrl",PageUrl)
                };
                var ds = oBase.GetDataSetAll(strSql, sugarParameters);
                StringDto res = new StringDto();
                res = ds.Tables[0].ToDataDto<StringDto>();
                // If no object comes back, the fixed fallback text is returned instead of null.
                return res != null ? res.Value : "未知页面";
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 获取页面可参考列
        /// </summary>
        /// <param name="PageUrl"></param>
        /// <returns></returns>
        public List<PageCustomerDefinedColumnParameter> GetParameterByPageUrl(string PageUrl)
        {
            try
            {
                List<PageCustomerDefinedColumnParameter> res = new List<PageCustomerDefinedColumnParameter>();
                BaseBLL<PageCustomerDefinedColumnParameter> oBase = new BaseBLL<PageCustomerDefinedColumnParameter>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
                // Returns the full parameter rows for the page, valid ones only. Unlike
                // GetParameterNameListByPageUrl, there is no ordering clause.
                string strSql = "select * from PageCustomerDefinedColumnParameter where PageUrl =  @PageUrl and IsValid = 1";
                var sugarParameters = new SugarParameter[]{
                    new SugarParameter("@PageUrl",PageUrl)
                };
                var ds = oBase.GetDataSetAll(strSql, sugarParameters);
                  res = ds.Tables[0].ToDataList<PageCustomerDefinedColumnParameter>();
                return  res;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 创建数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public int Create(PageCustomerDefinedColumn data)
        {
            try
            {
                BaseBLL<PageCustomerDefinedColumn> oBase = new BaseBLL<PageCustomerDefinedColumn>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
                // This insert does not check for duplicate names; IsHasSameColumnCName and
                // IsHasSameColumnEName with IsUpdate false make that check. IsDelete is not among
                // the inserted columns.
                string strSql = @"insert into PageCustomerDefinedColumn(PageUrl,PageCName,ColumnCName,ColumnEName,Formula,FormulaSql,DisplayType,IsDefaultDisplay,DecimalPlaces,IsValid,Sort,Creater,CreateTime)
                values(@PageUrl,@PageCName,@ColumnCName,@ColumnEName,@Formula,@FormulaSql,@DisplayType,@IsDefaultDisplay,@DecimalPlaces,@IsValid,@Sort,@Creater,@CreateTime)
                ";
                var sugarParameters = new SugarParameter[]{
                    new SugarParameter("@PageUrl",data.PageUrl),
                    new SugarParameter("@PageCName",data.PageCName),
                    new SugarParameter("@ColumnCName",data.ColumnCName),
                    new SugarParameter("@ColumnEName",data.ColumnEName),
                    new SugarParameter("@Formula",data.Formula),
                    new SugarParameter("@FormulaSql",data.FormulaSql),
                    new SugarParameter("@DisplayType",data.DisplayType),
                    new SugarParameter("@IsDefaultDisplay",data.IsDefaultDisplay),
                    new SugarParameter("@DecimalPlaces",data.DecimalPlaces),
                    new SugarParameter("@IsValid",data.IsValid),
                    new SugarParameter("@Sort",data.Sort),
                    new SugarParameter("@Creater",data.Creater),
                    new SugarParameter("@CreateTime",DateTime.Now)
                };
                return oBase.ExecuteNonQuery(strSql, sugarParameters);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 修改自定义列
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public int Update(PageCustomerDefinedColumn data)
        {
            try
            {
                BaseBLL<PageCustomerDefinedColumn> oBase = new BaseBLL<PageCustomerDefinedColumn>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
                // Overwrites every editable column, PageUrl included, so a column can be moved to
                // another page. The WHERE has no IsDelete condition, so deleted rows can be
                // updated too. For name checks before an edit, the IsHasSame methods take IsUpdate
                // true so this row's own ID is excluded.
                string strSql = @"update PageCustomerDefinedColumn set PageUrl =  @PageUrl,PageCName = @PageCName,ColumnCName = @ColumnCName,ColumnEName = @ColumnEName
                                    ,Formula = @Formula,FormulaSql = @FormulaSql
                                    ,DisplayType = @DisplayType,IsDefaultDisplay = @IsDefaultDisplay
                                    ,DecimalPlaces = @DecimalPlaces,IsValid = @IsValid,Sort = @Sort,Updater = @Updater,UpdateTime = @UpdateTime
                                    where ID = @ID";
                var sugarParameters = new SugarParameter[]{
                    new SugarParameter("@ID",data.ID),
                    new SugarParameter("@PageUrl",data.PageUrl),
                    new SugarParameter("@PageCName",data.PageCName),
                    new SugarParameter("@ColumnCName",data.ColumnCName),
                    new SugarParameter("@ColumnEName",data.ColumnEName),
                    new SugarParameter("@Formula",data.Formula),
                    new SugarParameter("@FormulaSql",data.FormulaSql),
                    new SugarParameter("@DisplayType",data.DisplayType),
                    new SugarParameter("@IsDefaultDisplay",data.IsDefaultDisplay),
                    new SugarParameter("@DecimalPlaces",data.DecimalPlaces),
                    new SugarParameter("@IsValid",data.IsValid),
                    new SugarParameter("@Sort",data.Sort),
                    new SugarParameter("@Updater",data.Updater),
                    new SugarParameter("@UpdateTime",DateTime.Now)
                };
                // Passes back the count that ExecuteNonQuery reports; an ID that matches no row is
                // not an error in the SQL itself.
                return oBase.ExecuteNonQuery(strSql, sugarParameters);
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public int Delete(int ID, string UserId)
        {
            try
            {
                BaseBLL<PageCustomerDefinedColumn> oBase = new BaseBLL<PageCustomerDefinedColumn>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
                // Besides setting IsDelete and the delete stamp, appends '_' and the row's ID to
                // both names; for example, ColumnEName Profit on ID 12 becomes Profit_12. The
                // deleted row therefore no longer carries its original names. The WHERE checks
                // only ID, so a repeat call appends the suffix again.
                string strSql = "update PageCustomerDefinedColumn set ColumnEName = ColumnEName+'_'+convert(nvarchar(100),ID),ColumnCName = ColumnCName+'_'+convert(nvarchar(100),ID),IsDelete = 1,Deleter =@UserId,DeleteTime = @DeleteTime  where ID = @ID";
                var sugarParameters = new SugarParameter[]{
                    new SugarParameter("@ID",ID),
                    new SugarParameter("@UserId",UserId),
                    new SugarParameter("@DeleteTime",DateTime.Now)
                };
                return oBase.ExecuteNonQuery(strSql, sugarParameters);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
