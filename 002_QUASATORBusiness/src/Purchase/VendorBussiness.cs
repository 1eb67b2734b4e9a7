/*
 * Reads vendor data for the purchase module from the database named by the token's connection
 * string. GetVendorList turns caller filters into a T-SQL batch that builds a query in @ExecSql,
 * pages it with TOP plus NOT IN, and returns one page with a total count. The three private
 * helpers escape filter text, coerce paging numbers and filter the sort clause for that batch. The
 * other methods run fixed or parameterized queries for lookup lists and a vendor name, each
 * building its own BaseBLL from tokenResponse.DBconnstr.
 */
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.PurchaseManage.Request;
using QUASATOR.Model.PurchaseManage.Response;
using QUASATOR.Model.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace QUASATOR.Business.Purchase
{
    public class VendorBussiness : BaseBussiness
    {
        /// <summary>
        /// When no token is given, points the inherited tokenResponse at MainDBConn.
        /// </summary>
        public VendorBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }

        /// <summary>
        /// Keeps the caller's token, so its DBconnstr, UserID, IsRegister and authPrivilege drive
        /// the queries below.
        /// </summary>
        public VendorBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }

        /// <summary>
        /// 获取供应商列表1利用sql增加分页
        /// </summary>
        /// <returns></returns>
        public DataListResponse<VendorResponse> GetVendorList(IDictionary<string, object> transferParams)
        {
            DataListResponse<VendorResponse> response = new DataListResponse<VendorResponse>();
            string selectColumn = "a.RecordID, a.VendorID,a.Name,a.CurrencyCode,a.Contact,a.InputUserID,a.InputDate,a.Address,a.Remark,a.VendorStatus,a.ProductType,a.IfRelevanceAlibabaShopUrl,a.AlibabaShopUrl,a.SimpleName ";
            BaseBLL<VendorResponse> dal = new BaseBLL<VendorResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            // {0} takes the TOP clause and {1} the column list; the same template serves the page,
            // the excluded IDs and the count, and "where 1=1" lets every condition start with "
            // and".
            string sql = @"select {0}{1} from BizVendor a left join BizVendor_1688 b on a.VendorID=b.VendorID  where 1=1";

            // orderSql is pasted inside quoted literals several times; SanitizeOrderBy leaves only
            // word characters, brackets, dots, spaces and asc/desc, so it holds no quote to
            // escape.
            string orderSql = " order by " + SanitizeOrderBy(transferParams["DataSort"].ToString());

            StringBuilder Sbsql = new StringBuilder();
            Sbsql.Append("set nocount on\n");
            Sbsql.Append("declare @ExecSql varchar(8000)\n");
            Sbsql.Append("declare @SqlCondition varchar(3000)\n");
            Sbsql.Append("set @ExecSql = ''  --初始化\n");
            Sbsql.Append("set @SqlCondition = ''  --初始化\n");
            try
            {

                // Each non-blank filter adds one clause to @SqlCondition; values sit two literal
                // levels deep, hence EscapeNestedSqlValue.
                if (transferParams["Class"].ToString().Trim() != "")
                {
                    Sbsql.Append(string.Format(@"   set @SqlCondition = @SqlCondition + ' and a.GradeCode = ''{0}'''" + "\n", EscapeNestedSqlValue(transferParams["Class"].ToString())));
                }
                if (transferParams["SupplierID"].ToString().Trim() != "")
                {
                    Sbsql.Append(string.Format(@"   set @SqlCondition = @SqlCondition + ' and a.VendorID like ''%{0}%'''" + "\n", EscapeNestedSqlValue(transferParams["SupplierID"].ToString())));
                }
                if (transferParams["SupplierName"].ToString().Trim() != "")
                {
                    Sbsql.Append(string.Format(@"   set @SqlCondition = @SqlCondition + ' and a.Name like ''%{0}%'''" + "\n", EscapeNestedSqlValue(transferParams["SupplierName"].ToString())));
                }
                if (transferParams["1688VendorCompanyName"].ToString().Trim() != "")
                {
                    Sbsql.Append(string.Format(@"   set @SqlCondition = @SqlCondition + ' and b.companyName like ''%{0}%'''" + "\n", EscapeNestedSqlValue(transferParams["1688VendorCompanyName"].ToString())));
                }
                if (transferParams["ShortName"].ToString().Trim() != "")
                {
                    Sbsql.Append(string.Format(@"   set @SqlCondition = @SqlCondition + ' and a.SimpleName like ''%{0}%'''" + "\n", EscapeNestedSqlValue(transferParams["ShortName"].ToString())));
                }
                if (transferParams["Address"].ToString().Trim() != "")
                {
                    Sbsql.Append(string.Format(@"   set @SqlCondition = @SqlCondition + ' and a.Address like ''%{0}%'''" + "\n", EscapeNestedSqlValue(transferParams["Address"].ToString())));
                }
                if (transferParams["Status"].ToString().Trim() != "")
                {
                    Sbsql.Append(string.Format(@"   set @SqlCondition = @SqlCondition + ' and a.VendorStatus=''{0}'''" + "\n", EscapeNestedSqlValue(transferParams["Status"].ToString())));
                }
                if (transferParams["ProductType"].ToString().Trim() != "")
                {
                    Sbsql.Append(string.Format(@"   set @SqlCondition = @SqlCondition + ' and a.ProductType=''{0}'''" + "\n", EscapeNestedSqlValue(transferParams["ProductType"].ToString())));
                }
                // Keeps vendors whose comma-separated Purchasers list holds UserID; wrapping both
                // sides in commas stops user 12 matching a list like "123,45".
                if (transferParams["IsSelfOnly"].ToString().Trim() == "1" && transferParams["IsRegister"].ToString().Trim().ToLower() == "false")
                {
                    Sbsql.Append(string.Format("set @SqlCondition = @SqlCondition + ' and   CHARINDEX ('',{0},'','',''+a.Purchasers+'','') >0  '" + "\n", EscapeNestedSqlValue(transferParams["UserID"].ToString())));
                }


                // TOP uses str() of the integer page size; a non-numeric PageSize becomes 0, so
                // the query returns no rows.
                Sbsql.Append("set @ExecSql = '" + string.Format(sql, "top ' + str(" + ToSqlInt(transferParams["PageSize"]) + ") + '", selectColumn) + "'" + "\n");
                // The first page needs no exclusion; this compares strings, so "01" takes the
                // other branch, where (1 - 1) * size excludes nothing.
                if (transferParams["PageIndex"].ToString() == "1")
                {
                    Sbsql.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + orderSql + "'" + "\n");
                }
                else
                {
                    // Excludes the RecordIDs of all earlier pages, found with the same conditions
                    // and order; for PageIndex 3 and PageSize 20 the inner TOP 40 is skipped and
                    // the outer TOP 20 yields rows 41 to 60.
                    Sbsql.Append("set @ExecSql = @ExecSql + ' and a.RecordID not in (" + string.Format(sql, "top ' + str((" + ToSqlInt(transferParams["PageIndex"]) + " - 1) * " + ToSqlInt(transferParams["PageSize"]) + ") + '", "a.RecordID") + "' + @SqlCondition + '" + orderSql + ")' + @SqlCondition + '" + orderSql + "'" + "\n");
                }
                // The count query is appended to the same string, so exec returns two result sets:
                // the page first, then the unpaged total for the same conditions.
                Sbsql.Append("set @ExecSql = @ExecSql + ' " + string.Format(sql, "", "count(*)") + "' + @SqlCondition" + "\n");
                Sbsql.Append("exec(@ExecSql)" + "\n");

                DataSet ds = dal.GetDataSetAll(Sbsql.ToString());
                // The count column has no name, so it is read by its generated name from the
                // second table's only row.
                response.Total = (int)ds.Tables[1].Rows[0]["column1"];
                response.List = ds.Tables[0].ToDataList<VendorResponse>();
                return response;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        private static string EscapeNestedSqlValue(string value)
        {
            return value.Replace("'", "''''");
        }

        /// <summary>
        /// Non-numeric or null input yields 0 rather than throwing.
        /// </summary>
        private static int ToSqlInt(object value)
        {
            int number;
            return int.TryParse(Convert.ToString(value), out number) ? number : 0;
        }

        /// <summary>
        /// Keeps each comma-separated item that is a dotted name with an optional asc or desc; for
        /// "a.Name desc, x;drop" only "a.Name desc" remains.
        /// </summary>
        private static string SanitizeOrderBy(string value)
        {
            const string identifier = @"(?:\w+|\[\w+\])";
            string itemPattern = @"^" + identifier + @"(?:\." + identifier + @")*(?:\s+(?:asc|desc))?$";
            List<string> items = (value ?? string.Empty).Split(',')
                .Select(s => s.Trim())
                .Where(s => Regex.IsMatch(s, itemPattern, RegexOptions.IgnoreCase))
                .ToList();
            // When every item is dropped, or the input is null or empty, paging falls back to
            // a.RecordID.
            return items.Count > 0 ? string.Join(", ", items) : "a.RecordID";
        }

        /// <summary>
        /// 获取供应商开发类型
        /// </summary>
        /// <returns></returns>
        public DataListResponse<VendorProductTypeResponse> GetVendorProductTypeList()
        {
            DataListResponse<VendorProductTypeResponse> response = new DataListResponse<VendorProductTypeResponse>();
            BaseBLL<VendorResponse> dal = new BaseBLL<VendorResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Spaces are stripped from Code, and only rows with IsValid '1' are listed; Total is
            // the row count, as nothing is paged.
            string sql = @"select replace(Code, ' ', '') Code,Mode from CodeSupplierProductType where IsValid='1'";
            DataTable dt = dal.QueryDataTable(sql);
            response.Total = dt.Rows.Count;
            response.List = dt.ToDataList<VendorProductTypeResponse>();
            return response;
        }

        public DataListResponse<CodePaymentModeResponse> GetCodePaymentModeList()
        {
            DataListResponse<CodePaymentModeResponse> response = new DataListResponse<CodePaymentModeResponse>();
            BaseBLL<VendorResponse> dal = new BaseBLL<VendorResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Every column of the valid payment modes is loaded and mapped onto
            // CodePaymentModeResponse.
            string sql = @"select * from CodePaymentMode where IsValid='1'";
            DataTable dt = dal.QueryDataTable(sql);
            response.Total = dt.Rows.Count;
            response.List = dt.ToDataList<CodePaymentModeResponse>();
            return response;
        }
        /// <summary>
        /// 获取前100个当前账号做为负责人的供应商
        /// </summary>
        /// <returns></returns>
        public DataListResponse<VendorResponse> GetUserVendorList()
        {
            DataListResponse<VendorResponse> response = new DataListResponse<VendorResponse>();
            BaseBLL<VendorResponse> dal = new BaseBLL<VendorResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string sql = string.Empty;
            SugarParameter[] parameters = new SugarParameter[0];
            // Unregistered users holding privilege "201102" see only vendors listing them among
            // Purchasers; everyone else gets the first 100 vendors with no filter.
            if (!tokenResponse.IsRegister && tokenResponse.authPrivilege.Contains("201102"))
            {
                // UserID is passed as a parameter and cast to text, so the comma-wrapped match
                // needs no escaping.
                sql = "select top 100 VendorID,Name from  BizVendor where charindex(','+CAST(@UserID AS nvarchar(100))+',',','+Purchasers+',') >0 ";
                parameters = new SugarParameter[] { new SugarParameter("@UserID", tokenResponse.UserID) };
            }
            else
            {
                sql = " select top 100 VendorID,Name from BizVendor ";
            }
            // The parameter array is empty when the unfiltered query is chosen.
            DataTable dt = dal.QueryDataTable(sql, parameters);
            response.Total = dt.Rows.Count;
            response.List = dt.ToDataList<VendorResponse>();
            return response;
        }

        /// <summary>
        /// 根据供应商id获取供应商名称
        /// </summary>
        /// <returns></returns>
        public string GetVendorNameByVendorID(string vendorId)
        {
            DataListResponse<VendorResponse> response = new DataListResponse<VendorResponse>();
            BaseBLL<VendorResponse> dal = new BaseBLL<VendorResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            var parasNames = new SugarParameter[] {
                new SugarParameter("@VendorID",vendorId)};
            string sql = "select * from BizVendor where VendorID=@VendorID";
            var dt = dal.QueryDataTable(sql, parasNames);
            // An unknown VendorID returns an empty string; if several rows match, the first row's
            // trimmed Name is returned.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["Name"].ToString().Trim();
            }
            else
            {
                return string.Empty;
            }
        }

    }
}
