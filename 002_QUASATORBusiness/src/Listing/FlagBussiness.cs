/*
 * Manages the Flag table of named, coloured labels: reading all of them, a paged list, and adding,
 * renaming, recolouring and deleting. Adding and bulk updating first load the whole table through
 * GetAllFlag and check against it before writing. Write methods catch exceptions and report them
 * in an AjaxResult with Status false and the exception text in Msg. GetFlagList logs its failures
 * instead and returns the response as far as it was filled.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Listing.Request;
using QUASATOR.Model.Listing.Response;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace QUASATOR.Business.Listing;

public class FlagBussiness : BaseBussiness
{
    public FlagBussiness()
    {
        tokenResponse.DBconnstr = MainDBConn;
    }

    public FlagBussiness(Model.Response.TokenResponse token)
    {
        tokenResponse = token;
    }
    /// <summary>
    /// 获得所有标签
    /// </summary>
    /// <returns></returns>
    public List<FlagResponse> GetAllFlag()
    {
        BaseBLL<FlagResponse> baseBLL = new BaseBLL<FlagResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
        try
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("select * from Flag order by FlagType ,FlagCode ");

            // Maps every Flag row to FlagResponse, ordered by type and then code; getFlagsID,
            // AddFlag and UpdateFlags filter this list in memory.
            return baseBLL.QueryDataTable(sbSql.ToString()).ToDataList<FlagResponse>();
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    /// <summary>
    /// The FlagCode of the flag with this name, or 0 when no flag has it.
    /// </summary>
    public int getFlagsID(string flagName)
    {
        // Each call reloads the whole table. If several flags share the name, the one first in
        // FlagType, FlagCode order wins.
        return GetAllFlag().Where(f => f.FlagName == flagName).Select(f => f.FlagCode).FirstOrDefault();
    }

    public DataListResponse<FlagResponse> GetFlagList(IDictionary<string, object> transferParams)
    {
        BaseBLL<FlagResponse> baseBLL = new BaseBLL<FlagResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
        DataListResponse<FlagResponse> dataResponse = new DataListResponse<FlagResponse>();
        string querySql = "select {0} {1} from Flag es where 1=1 ";
        string columnSql = " * ";
        // transferParams must hold DataSort, PageSize and PageIndex. A missing DataSort throws to
        // the caller, because this line runs before the try.
        string sortColumns = transferParams["DataSort"].ToString().Trim();
        // Only comma-separated column names, each with an optional asc or desc, pass, e.g.
        // 'FlagType desc, FlagCode'. Anything else, such as text with quotes or semicolons, falls
        // back to FlagCode, because the sort text is spliced into the SQL.
        if (!Regex.IsMatch(sortColumns, @"^[\w\.\[\]]+(\s+(asc|desc))?(\s*,\s*[\w\.\[\]]+(\s+(asc|desc))?)*$", RegexOptions.IgnoreCase))
        {
            sortColumns = "FlagCode";
        }
        string dataSort = " order by " + sortColumns;

        StringBuilder sbSql = new StringBuilder();
        // The C# builds a T-SQL batch that assembles the real query in @ExecSql and runs it with
        // exec. @SqlCondition stays empty, so no filter is added beyond 1=1.
        sbSql.Append("set nocount on\n");

        sbSql.Append("declare @ExecSql varchar(8000)\n");
        sbSql.Append("declare @SqlCondition varchar(3000)\n");

        sbSql.Append("set @ExecSql = ''  --初始化\n");
        sbSql.Append("set @SqlCondition = ''  --初始化\n");
        try
        {
            // An empty PageSize means no paging. A non-numeric PageSize or PageIndex throws inside
            // the try and is logged.
            if (transferParams["PageSize"].ToString() != "")
            {
                int pageSize = int.Parse(transferParams["PageSize"].ToString());
                int pageIndex = int.Parse(transferParams["PageIndex"].ToString());
                // The page size goes into the dynamic string as str(n), giving select top n * from
                // Flag.
                sbSql.Append("set @ExecSql = '" + string.Format(querySql, "top ' + str(" + pageSize.ToString() + ") + '", columnSql) + "'\n");
                if (pageIndex == 1)
                {
                    // Page 1 simply takes the first pageSize rows in sort order.
                    sbSql.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + dataSort + "'\n");
                }
                else
                {
                    // Later pages skip the FlagCode values of the first (PageIndex-1)*PageSize
                    // rows in the same order. For PageSize 20 and PageIndex 3, the inner query
                    // takes the top 40 codes and the outer query returns the next 20.
                    sbSql.Append("set @ExecSql = @ExecSql + ' and FlagCode not in " +
                        "(" + string.Format(querySql, "top ' + " +
                        "str((" + pageIndex.ToString() + " - 1) * " +
                        pageSize.ToString() + ") + '",
                        "FlagCode") + "' + @SqlCondition + '" + dataSort + ")' " +
                        "+ @SqlCondition + '" + dataSort + "'\n");
                }
            }
            else
            {
                // Without paging, every flag is returned and no order by is added.
                sbSql.Append("set @ExecSql = '" + string.Format(querySql, "", columnSql) + "' + @SqlCondition\n");
            }
            // A count query is appended to the same dynamic batch and gives a second result set,
            // which Tables[1] below depends on.
            sbSql.Append("set @ExecSql = @ExecSql + ' " + string.Format(querySql, "", "count(*)") + "' + @SqlCondition\n");
            sbSql.Append("exec(@ExecSql)\n");

            DataSet ds = baseBLL.GetDataSetAll(sbSql.ToString());
            // Total is read from the unnamed count(*) column of the second table, and the page
            // rows come from the first.
            dataResponse.Total = (int)ds.Tables[1].Rows[0]["column1"];
            dataResponse.List = ds.Tables[0].ToDataList<FlagResponse>();
        }
        catch (Exception ex)
        {
            LogHelper.LogError("QUASATOR.Business/Listing/FlagBussiness/GetFlagList", tokenResponse, "标签获取失败", "", "", ex.ToString());
        }
        return dataResponse;
    }
    public AjaxResult UpdateFlagName(int flagCode, string flagName, string userId)
    {
        AjaxResult result = new AjaxResult();
        try
        {
            StringBuilder sbSql = new StringBuilder();
            // Stamps Updater and the server time along with the new name. A FlagCode that matches
            // no row updates nothing and still reports success.
            sbSql.Append("update Flag set FlagName =@flagName,Updater=@Updater,UpdateTime=getdate() where FlagCode =@FlagCode ");
            SqlParameter[] dataParam =
            {
                new SqlParameter("@FlagName",flagName),
                new SqlParameter("@FlagCode",flagCode),
                new SqlParameter("@Updater", userId)
            };
            UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), sbSql.ToString(), dataParam);
            result.Msg = "保存成功";
            result.Status = true;
        }
        catch (Exception ex)
        {
            result.Msg = ex.ToString();
            result.Status = false;
        }
        return result;
    }

    /// <summary>
    /// Adds a user flag (FlagType "1") under the next FlagCode, 5 for the first one, with the first
    /// palette colour no flag uses yet. A name already in use is refused.
    /// </summary>
    public AjaxResult AddFlag(string flagName, string userId)
    {
        AjaxResult result = new AjaxResult();
        try
        {
            List<FlagResponse> flags = GetAllFlag();
            // The name is trimmed before both the duplicate check and the insert, so ' Red '
            // clashes with 'Red'. On a clash the result returns with only the message set here.
            if (flags.Any(t => t.FlagName == flagName.Trim()))
            {
                result.Msg = "已存在标记,请更换";
                return result;
            }
            string[] colors = { "#609022", "#aa41cd", "#35909e", "#3d6aaa", "#4d53a5", "#b48e43", "#c26502", "#b3341a", "#c24d96", "#b20e0e", "#e59c00", "#ec6928", "#9d569d", "#955959", "#ae7841", "#abab4e", "#ec5105", "#ab4646" };
            // Takes the first of the 18 palette colours that no existing flag uses. When all of
            // them are taken, a random one is reused.
            string bgColor = colors.FirstOrDefault(c => !flags.Any(t => t.bgColor == c)) ?? colors[new Random().Next(colors.Length)];
            // Codes grow from the highest code across all flag types: with codes 1 to 9 present,
            // the new flag gets 10, and an empty table starts at 5.
            int flagCode = flags.Count == 0 ? 5 : flags.Max(t => t.FlagCode) + 1;
            SqlParameter[] dataParam =
            {
                new SqlParameter("@FlagName",flagName.Trim()),
                new SqlParameter("@FlagCode",flagCode),
                new SqlParameter("@bgColor",bgColor),
                new SqlParameter("@Updater", userId)
            };
            UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), "insert into Flag(FlagName,FlagCode,bgColor,FlagType,Updater,UpdateTime) values(@FlagName,@FlagCode,@bgColor,'1',@Updater,getdate())", dataParam);
            result.Msg = "新增成功";
            result.Status = true;
        }
        catch (Exception ex)
        {
            result.Msg = ex.ToString();
            result.Status = false;
        }
        return result;
    }

    /// <summary>
    /// Saves the names and colours of existing flags. Every flag is checked first: name, colour
    /// and code are required, the code must exist, the name must not be another flag's, and the
    /// type cannot change; on the first failure nothing is saved.
    /// </summary>
    public AjaxResult UpdateFlags(List<QUASATOR.Model.Listing.Flag> flags, string userId)
    {
        AjaxResult result = new AjaxResult();
        try
        {
            List<FlagResponse> dbFlags = GetAllFlag();
            // Validation walks the incoming flags in order and returns at the first failure, so no
            // update is sent unless every item passes.
            foreach (var item in flags)
            {
                var dbFlag = dbFlags.FirstOrDefault(t => t.FlagCode == item.FlagCode);
                // Names are compared with the stored state, so swapping the names of two flags in
                // one call is refused as a duplicate.
                if (string.IsNullOrEmpty(item.FlagName) || string.IsNullOrEmpty(item.bgColor) || item.FlagCode == 0)
                    result.Msg = "标记名称、背景颜色、标记编号不可为空";
                else if (dbFlag == null)
                    result.Msg = "数据库中未检测到标记编号:" + item.FlagCode;
                else if (dbFlags.Any(t => t.FlagName == item.FlagName && t.FlagCode != item.FlagCode))
                    result.Msg = "修改的标记名称已存在" + item.FlagName;
                else if (dbFlag.FlagType != item.FlagType)
                    result.Msg = "标记类型不可修改:" + dbFlag.FlagCode;
                // Msg is only set when the current item fails, and that returns at once, so a
                // non-empty Msg here always belongs to this item.
                if (!string.IsNullOrEmpty(result.Msg))
                {
                    result.Msg = "数据校验失败," + result.Msg;
                    return result;
                }
            }
            // Each flag becomes its own parameterised update. FlagType is not written, which
            // matches the check that it cannot change.
            List<TrackInfo> trackInfos = flags.Select(item => new TrackInfo
            {
                ExcuteSql = "update Flag set FlagName=@FlagName,bgColor=@bgColor,Updater=@Updater,UpdateTime=getdate() where FlagCode=@FlagCode",
                Paramters = new SqlParameter[]
                {
                    new SqlParameter("@FlagName",item.FlagName),
                    new SqlParameter("@bgColor",item.bgColor),
                    new SqlParameter("@FlagCode",item.FlagCode),
                    new SqlParameter("@Updater", userId)
                }
            }).ToList();
            // All updates are handed to ExecuteSqlTran together as one list of TrackInfo.
            UserDbHelperSQL.ExecuteSqlTran(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), trackInfos);
            result.Msg = "保存成功";
            result.Status = true;
        }
        catch (Exception ex)
        {
            result.Msg = ex.ToString();
            result.Status = false;
        }
        return result;
    }

    public AjaxResult DeleteFlag(List<int> Ids)
    {
        AjaxResult result = new AjaxResult();
        try
        {
            // The ids are joined into an IN list, e.g. [5, 7] gives in (5,7); as ints, only digits
            // and commas reach the SQL. An empty list yields 'in ()', which fails and is reported
            // through the catch.
            string delSql = string.Format(@"
                delete from Flag where FlagCode in ({0})", string.Join(",", Ids.ToArray()));
            UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), delSql);
            result.Msg = "删除成功";
            result.Status = true;
        }
        catch (Exception ex)
        {
            result.Msg = ex.ToString();
            result.Status = false;
        }
        return result;
    }

}
