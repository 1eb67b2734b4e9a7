/*
 * Lists and exports manual inventory adjustment records by generating a T-SQL batch. The batch
 * collects the filters into @SqlCondition, splices them into @ExecSql and runs the result through
 * exec. Both queries use the same filter keys and quoting helpers, and both read the database
 * named by the token given to the constructor. The list query adds sorting, top-N paging through a
 * not-in subquery and a trailing count query, so it gets two result sets back. The export returns
 * one table with display column names.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model.AmazonCompensationTool.Request;
using QUASATOR.Model.AmazonCompensationTool.Response;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace QUASATOR.Business.AmazonCompensationTool
{
    /// <summary>
    /// 手工调整库存
    /// </summary>
    public class AmazonInventoryAdjustmentsBussiness : BaseBussiness
    {
        /// <summary>
        /// Keeps the token whose DBconnstr both queries pass through
        /// DefaultFunction.ToDBConneactionDESDecrype to get the connection string.
        /// </summary>
        public AmazonInventoryAdjustmentsBussiness(QUASATOR.Model.Response.TokenResponse token)
        {
            tokenResponse = token;
        }

        /// <summary>
        /// 转义嵌入动态SQL字符串中的值
        /// </summary>
        private static string SqlValue(string value)
        {
            // Values pass through two string literals, first the batch's and then the dynamic
            // SQL's, so each quote becomes four. O'Neil becomes O''''Neil, is stored in
            // @SqlCondition as O''Neil and is matched as O'Neil. Null gives an empty string.
            return value == null ? "" : value.Replace("'", "''''");
        }

        /// <summary>
        /// 转换为整数，非法时为0
        /// </summary>
        private static string SqlNumber(string value)
        {
            int number;
            // Page numbers go into the SQL unquoted, so anything that does not parse as an int,
            // such as "abc" or "", becomes 0, while "20" stays 20.
            return int.TryParse(value, out number) ? number.ToString() : "0";
        }

        /// <summary>
        /// 检查列名
        /// </summary>
        private static bool IsSqlName(string value)
        {
            // Column names are inserted without quoting, so only letters, digits and underscores
            // are accepted, and null fails.
            return value != null && Regex.IsMatch(value, @"^[A-Za-z0-9_]+$");
        }

        /// <summary>
        /// 检查排序语句
        /// </summary>
        private static bool IsSqlOrderBy(string value)
        {
            // Only comma-separated column names, optionally prefixed by an alias and followed by
            // asc or desc, pass, so that multi-column sorts such as
            // "a.SellerID, i.adjusteddate desc" pass.
            return value != null && Regex.IsMatch(value, @"^\s*[A-Za-z0-9_]+(\.[A-Za-z0-9_]+)?(\s+(asc|desc))?(\s*,\s*[A-Za-z0-9_]+(\.[A-Za-z0-9_]+)?(\s+(asc|desc))?)*\s*$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 获取手工调整库存列表
        /// </summary>
        /// <param name="transferParams"></param>
        /// <returns></returns>
        public DataListResponse<QueryAmazonInventoryAdjustmentsResponse> GetAmazonInventoryAdjustmentsData(IDictionary<string, object> transferParams)
        {
            try
            {
                // The doubled quotes become single quotes once this text sits inside the batch
                // literal assigned to @ExecSql. {0} takes a top clause or nothing, and {1} takes
                // the selected columns.
                string strSql = @"select {0} {1} from Amazon_InventoryAdjustments i  
inner join Amazon_Account a on a.MerchantId =i.MerchantId  
left join Amazon_Listing l on l.SellerID =a.SellerID and l.SellerSKU collate Chinese_PRC_CI_AS =i.sku and l.Status =''Active'' 
where 1=1 
";
                string FieldStr = @" a.SellerID ,''http://www.''+case a.MarketplaceName when ''amazon.jp'' then ''amazon.co.jp''else a.MarketplaceName end+''/gp/product/''+asin1 asinurl ,REPLACE(l.SmallImageUrl ,''._SL75_.'',''.'')SmallImageUrl,l.asin1,i.*  ";
                string orderBy = " order by a.SellerID,i.adjusteddate desc ";
                StringBuilder strSqlTotal = new StringBuilder();
                strSqlTotal.Append("set nocount on\n");
                strSqlTotal.Append("declare @ExecSql varchar(4000)\n");
                strSqlTotal.Append("declare @SqlCondition varchar(1000)\n");
                strSqlTotal.Append("set @ExecSql = ''  --初始化\n");
                strSqlTotal.Append("set @SqlCondition = ''  --初始化\n");

                //排序
                if (transferParams["DataSort"] != null && transferParams["DataSort"].ToString().Trim() != "" && IsSqlOrderBy(transferParams["DataSort"].ToString().Trim()))
                {
                    // A sort is used only if it passes IsSqlOrderBy; otherwise the default order
                    // by seller and newest adjustment stays.
                    orderBy = " order by " + transferParams["DataSort"].ToString().Trim();
                }

                // Each key read below must be present with a non-null value, since the indexer and
                // ToString are called without checks. An empty string skips that filter.
                if (transferParams["SellerID"].ToString() != "")
                {
                    strSqlTotal.Append("set @SqlCondition = @SqlCondition + ' and a.SellerID = ''" + SqlValue(transferParams["SellerID"].ToString()) + "'''\n");
                }
                if (transferParams["InputDateFrom"].ToString() != "")
                {
                    strSqlTotal.Append("set @SqlCondition = @SqlCondition + ' and i.adjusteddate >= ''" + SqlValue(transferParams["InputDateFrom"].ToString()) + "'''\n");
                }
                if (transferParams["InputDateTo"].ToString() != "")
                {
                    strSqlTotal.Append("set @SqlCondition = @SqlCondition + ' and i.adjusteddate <= ''" + SqlValue(transferParams["InputDateTo"].ToString()) + "'''\n");
                }
                // Both a column and search words are needed. The column must also pass IsSqlName,
                // because it is inserted bare after the i alias.
                if (transferParams["SearchColumns"].ToString() != "" && transferParams["SearchWords"].ToString() != "" && IsSqlName(transferParams["SearchColumns"].ToString()))
                {
                    strSqlTotal.Append("set @SqlCondition = @SqlCondition + ' and i." + transferParams["SearchColumns"].ToString() + " like''%" + SqlValue(transferParams["SearchWords"].ToString()) + "%'''\n");
                }

                // The page size is built into the dynamic SQL as str(n), so the outer select
                // returns at most PageSize rows.
                strSqlTotal.Append("set @ExecSql = '" + string.Format(strSql, "top ' + str(" + SqlNumber(transferParams["PageSize"].ToString()) + ") + '", FieldStr) + "'\n");
                // Only the exact string "1" takes the first-page path.
                if (transferParams["PageIndex"].ToString() == "1")
                {
                    strSqlTotal.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + orderBy + "'\n");
                }
                else
                {
                    // Later pages skip earlier rows by excluding the IDs of the first (PageIndex -
                    // 1) * PageSize rows. With PageSize 20 and PageIndex 3, the subquery takes the
                    // top 40 IDs and the outer query returns the next 20. The subquery repeats the
                    // filter and order so the excluded set matches the earlier pages.
                    strSqlTotal.Append("set @ExecSql = @ExecSql + ' and i.ID not in (" + string.Format(strSql, "top ' + str((" + SqlNumber(transferParams["PageIndex"].ToString()) + " - 1) * " + SqlNumber(transferParams["PageSize"].ToString()) + ") + '", "i.ID") + "' + @SqlCondition + '" + orderBy + ")' + @SqlCondition + '" + orderBy + "'\n");
                }

                // The count query is appended to the same @ExecSql after a space, so one exec
                // returns the page as the first result set and the total as the second. It has no
                // order by because it aggregates the whole filtered set.
                strSqlTotal.Append("set @ExecSql = @ExecSql + ' " + string.Format(strSql, "", "count(*)") + "' + @SqlCondition\n");


                strSqlTotal.Append("exec(@ExecSql)\n");

                DataListResponse<QueryAmazonInventoryAdjustmentsResponse> data = new DataListResponse<QueryAmazonInventoryAdjustmentsResponse>();
                string dbstr = DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr);
                DataSet ds = new BaseBLL<QueryAmazonInventoryAdjustmentsResponse>(dbstr, false).GetDataSetAll(strSqlTotal.ToString());
                // The count(*) column has no alias, so it is read under the name column1.
                data.Total = (int)ds.Tables[1].Rows[0]["column1"];
                data.List = ds.Tables[0].ToDataList<QueryAmazonInventoryAdjustmentsResponse>();
                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 导出手工调整库存数据
        /// </summary>
        /// <param name="transferParams"></param>
        /// <returns></returns>
        public DataTable ExportAmazonInventoryAdjustmentsData(IDictionary<string, object> transferParams)
        {
            // Unlike the list query, this one has no join to listings, no paging and no custom
            // sort.
            string strSql = @"select {0} {1} from Amazon_InventoryAdjustments i  
inner join Amazon_Account a on a.MerchantId =i.MerchantId  
where 1=1 
";
            // The column aliases serve as the export's headers. The doubled quotes around Merchant
            // SKU become a quoted alias inside the dynamic SQL.
            string FieldStr = @" a.SellerID 账号 ,i.adjusteddate 日期,i.transactionitemid 交易编号,i.fnsku FNSKU,i.sku as ''Merchant SKU'',i.productname 标题,i.fulfillmentcenterid 运营中心, i.quantity 数量,i.reason 原因,i.disposition 属性";
            string orderBy = " order by a.SellerID,i.adjusteddate desc ";
            StringBuilder strSqlTotal = new StringBuilder();
            strSqlTotal.Append("set nocount on\n");
            strSqlTotal.Append("declare @ExecSql varchar(4000)\n");
            strSqlTotal.Append("declare @SqlCondition varchar(1000)\n");
            strSqlTotal.Append("set @ExecSql = ''  --初始化\n");
            strSqlTotal.Append("set @SqlCondition = ''  --初始化\n");


            if (transferParams["SellerID"].ToString() != "")
            {
                strSqlTotal.Append("set @SqlCondition = @SqlCondition + ' and a.SellerID = ''" + SqlValue(transferParams["SellerID"].ToString()) + "'''\n");
            }
            if (transferParams["InputDateFrom"].ToString() != "")
            {
                strSqlTotal.Append("set @SqlCondition = @SqlCondition + ' and i.adjusteddate >= ''" + SqlValue(transferParams["InputDateFrom"].ToString()) + "'''\n");
            }
            if (transferParams["InputDateTo"].ToString() != "")
            {
                strSqlTotal.Append("set @SqlCondition = @SqlCondition + ' and i.adjusteddate <= ''" + SqlValue(transferParams["InputDateTo"].ToString()) + "'''\n");
            }
            if (transferParams["SearchColumns"].ToString() != "" && transferParams["SearchWords"].ToString() != "" && IsSqlName(transferParams["SearchColumns"].ToString()))
            {
                strSqlTotal.Append("set @SqlCondition = @SqlCondition + ' and i." + transferParams["SearchColumns"].ToString() + " like''%" + SqlValue(transferParams["SearchWords"].ToString()) + "%'''\n");
            }

            strSqlTotal.Append("set @ExecSql = '" + string.Format(strSql, "", FieldStr) + "'\n");
            strSqlTotal.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + orderBy + "'\n");

            strSqlTotal.Append("exec(@ExecSql)\n");

            string dbstr = DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr);
            // The batch produces only one result set, so the first table holds all filtered rows.
            DataTable dt = new BaseBLL<QueryAmazonInventoryAdjustmentsResponse>(dbstr, false).GetDataSetAll(strSqlTotal.ToString()).Tables[0];
            return dt;
        }
    }
}
