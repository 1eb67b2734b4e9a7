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

            return baseBLL.QueryDataTable(sbSql.ToString()).ToDataList<FlagResponse>();
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }

    /// <summary>
    /// Pages flags using DataSort, PageSize and PageIndex from transferParams; missing keys throw
    /// before the try block or are logged inside it, returning an empty response.
    /// </summary>
    public DataListResponse<FlagResponse> GetFlagList(IDictionary<string, object> transferParams)
    {
        BaseBLL<FlagResponse> baseBLL = new BaseBLL<FlagResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
        DataListResponse<FlagResponse> dataResponse = new DataListResponse<FlagResponse>();
        string querySql = "select {0} {1} from Flag es where 1=1 ";
        string columnSql = " * ";
        string sortColumns = transferParams["DataSort"].ToString().Trim();
        // DataSort is spliced into SQL text, so only column names with optional asc/desc pass;
        // anything else falls back to FlagCode.
        if (!Regex.IsMatch(sortColumns, @"^[\w\.\[\]]+(\s+(asc|desc))?(\s*,\s*[\w\.\[\]]+(\s+(asc|desc))?)*$", RegexOptions.IgnoreCase))
        {
            sortColumns = "FlagCode";
        }
        string dataSort = " order by " + sortColumns;

        StringBuilder sbSql = new StringBuilder();
        sbSql.Append("set nocount on\n");

        sbSql.Append("declare @ExecSql varchar(8000)\n");
        sbSql.Append("declare @SqlCondition varchar(3000)\n");

        sbSql.Append("set @ExecSql = ''  --初始化\n");
        sbSql.Append("set @SqlCondition = ''  --初始化\n");
        try
        {
            // An empty PageSize returns every flag without ordering.
            if (transferParams["PageSize"].ToString() != "")
            {
                int pageSize = int.Parse(transferParams["PageSize"].ToString());
                int pageIndex = int.Parse(transferParams["PageIndex"].ToString());
                sbSql.Append("set @ExecSql = '" + string.Format(querySql, "top ' + str(" + pageSize.ToString() + ") + '", columnSql) + "'\n");
                if (pageIndex == 1)
                {
                    sbSql.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + dataSort + "'\n");
                }
                else
                {
                    // Later pages skip the first (pageIndex-1)*pageSize FlagCodes in the same
                    // order, e.g. page 3 of 20 skips the top 40 and takes the next 20.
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
                sbSql.Append("set @ExecSql = '" + string.Format(querySql, "", columnSql) + "' + @SqlCondition\n");
            }
            // A second count query runs in the same batch, giving a second result set read as the
            // total.
            sbSql.Append("set @ExecSql = @ExecSql + ' " + string.Format(querySql, "", "count(*)") + "' + @SqlCondition\n");
            sbSql.Append("exec(@ExecSql)\n");

            DataSet ds = baseBLL.GetDataSetAll(sbSql.ToString());
            // The unnamed count column comes back as "column1" from the data layer.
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
            // Updater and UpdateTime are set on every rename; a missing FlagCode updates nothing
            // yet still reports success.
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
    /// Ids are joined into an IN list, e.g. [3,8] gives "in (3,8)"; an empty list makes invalid
    /// SQL, whose error text is returned in Msg.
    /// </summary>
    public AjaxResult DeleteFlag(List<int> Ids)
    {
        AjaxResult result = new AjaxResult();
        try
        {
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
