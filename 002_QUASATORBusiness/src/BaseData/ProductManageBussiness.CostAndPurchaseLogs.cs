/*
 * Supplies paged, filtered lists of SKU cost-change logs and purchase-order lines, bulk-clears
 * imported customs declaration fields on products, lists import channels and sites, and looks up
 * listing identifiers for product codes. The two log queries share one pattern: filters are built
 * as SqlSugar parameters, a ROW_NUMBER window picks the page, and a second statement in the same
 * batch counts all matches. The other methods build their SQL by concatenating values. Those
 * values go through EscapeSqlLiteral, and a caller's sort field goes through IsSafeOrderBy before
 * it is spliced into an ORDER BY. Every query runs on the connection string produced by passing
 * tokenResponse.DBconnstr through DefaultFunction.ToDBConneactionDESDecrype.
 */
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
    /// SKU 产品管理相关
    /// </summary>
    public partial class ProductManageBussiness : BaseBussiness
    {
        #region SKU成本修改记录

        /// <summary>
        /// 获取SKU成本修改记录
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DataListResponse<BizProductItemCostModifyLog> GetCostModifyLogList(QueryCostModifyLogRequest request)
        {
            BaseBLL<BizProductItemCostModifyLog> baseBll = new BaseBLL<BizProductItemCostModifyLog>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<BizProductItemCostModifyLog> response = new DataListResponse<BizProductItemCostModifyLog>();

            // Placeholder {0} takes the filtered inner query and {1} the ORDER BY clause. The row
            // number is computed over the derived table temp1, so the sort field must name one of
            // its output columns.
            string preSql = @"select * 
                                from(select ROW_NUMBER() over({1}) as num,temp1.* from ({0}) temp1) temp2
                                where num between @lower and @upper;";
            // "where 1=1" lets every optional filter start with " and " without checking whether
            // one came before it.
            string finalSql = " select a.* from BizProductItemCostModifyLog a where 1=1 {0} ";

            string orderByStr = " order by ModifyDate desc ";
            // The caller's sort is used only when the field is a plain identifier and the
            // direction is empty, asc or desc. Otherwise the default newest-first order stays.
            // SortType is appended untrimmed, and a null direction appends nothing, which sorts
            // ascending.
            if (StringHelper.IsNotNull(request.SortField) && IsSafeOrderBy(request.SortField, request.SortType))
            {
                orderByStr = " order by " + request.SortField.Trim() + " " + request.SortType + " ";
            }

            string whereStr = "";
            List<SugarParameter> parameters = new List<SugarParameter>();

            try
            {
                if (StringHelper.IsNotNull(request.ProductCode))
                {
                    whereStr += " and a.ProductCode = @ProductCode ";
                    parameters.Add(new SugarParameter("@ProductCode", request.ProductCode));
                }
                // Both date bounds are inclusive and are passed as trimmed strings, leaving the
                // database to convert them for comparison with ModifyDate.
                if (StringHelper.IsNotNull(request.ModifyDateFrom))
                {
                    whereStr += " and a.ModifyDate >= @ModifyDateFrom ";
                    parameters.Add(new SugarParameter("@ModifyDateFrom", request.ModifyDateFrom.Trim()));
                }
                if (StringHelper.IsNotNull(request.ModifyDateTo))
                {
                    whereStr += " and a.ModifyDate <= @ModifyDateTo ";
                    parameters.Add(new SugarParameter("@ModifyDateTo", request.ModifyDateTo.Trim()));
                }

                // Turns a 1-based page into an inclusive row range. For example, PageNum 3 with
                // PageSize 20 becomes pageNum 2, giving lower 41 and upper 60. A PageNum of 0 or
                // less is treated as page 1. A PageSize of 0 gives lower 1 and upper 0, so the
                // page is empty while the count is still correct.
                int pageNum = request.PageNum;
                int pageSize = request.PageSize;
                if (pageNum < 1) { pageNum = 1; }
                pageNum--;
                int lower = pageNum * pageSize + 1;
                int upper = pageNum * pageSize + pageSize;
                parameters.Add(new SugarParameter("@lower", lower));
                parameters.Add(new SugarParameter("@upper", upper));

                StringBuilder sqlTextAll = new StringBuilder();
                // Two statements are sent in one batch. The first returns the requested page and
                // the second counts every matching row. The count reuses the same filter without
                // ORDER BY.
                sqlTextAll.Append(string.Format(preSql, string.Format(finalSql, whereStr), orderByStr));
                sqlTextAll.Append(string.Format("select count(1) as Count from ({0}) e", string.Format(finalSql, whereStr)));

                DataSet ds = baseBll.GetDataSetAll(sqlTextAll.ToString(), parameters);

                // Tables[1] is the count statement and Tables[0] is the page, following the order
                // in which the statements were appended above.
                response.Total = (Int32)ds.Tables[1].Rows[0]["Count"];
                response.List = ds.Tables[0].ToDataList<BizProductItemCostModifyLog>();
                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region SKU采购记录

        /// <summary>
        /// 获取SKU采购记录
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DataListResponse<BizProductItemPurchaseLog> GetPurchaseLogList(QueryPurchaseLogRequest request)
        {
            BaseBLL<BizProductItemPurchaseLog> baseBll = new BaseBLL<BizProductItemPurchaseLog>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<BizProductItemPurchaseLog> response = new DataListResponse<BizProductItemPurchaseLog>();

            string preSql = @"select * 
                                from(select ROW_NUMBER() over({1}) as num,temp1.* from ({0}) temp1) temp2
                                where num between @lower and @upper;";
            // Each row is one order detail joined to its order header, and only headers with
            // IsValid '1' are included. The line's RecordID, quantity and price are combined with
            // the header's PO number, vendor and input data.
            string finalSql = " select a.RecordID, a.OrderAmount,a.Price,b.PONumber,b.VendorID,b.InputUserID,b.InputDate,a.Remark from BizOrderDetail a inner join BizOrder b on b.RecordID=a.PRecordID where b.IsValid='1' {0} ";

            string orderByStr = " order by InputDate desc ";
            if (StringHelper.IsNotNull(request.SortField) && IsSafeOrderBy(request.SortField, request.SortType))
            {
                orderByStr = " order by " + request.SortField.Trim() + " " + request.SortType + " ";
            }

            string whereStr = "";
            List<SugarParameter> parameters = new List<SugarParameter>();

            try
            {
                if (StringHelper.IsNotNull(request.ProductCode))
                {
                    whereStr += " and a.ProductCode = @ProductCode ";
                    parameters.Add(new SugarParameter("@ProductCode", request.ProductCode));
                }
                // The PO number filter is a contains match, because the value is wrapped in %
                // wildcards. Any % or _ the caller types still acts as a wildcard.
                if (StringHelper.IsNotNull(request.PONumber))
                {
                    whereStr += " and b.PONumber like @PONumber ";
                    parameters.Add(new SugarParameter("@PONumber", "%" + request.PONumber.Trim() + "%"));
                }
                if (StringHelper.IsNotNull(request.InputDateFrom))
                {
                    whereStr += " and b.InputDate >= @InputDateFrom ";
                    parameters.Add(new SugarParameter("@InputDateFrom", request.InputDateFrom.Trim()));
                }
                if (StringHelper.IsNotNull(request.InputDateTo))
                {
                    whereStr += " and b.InputDate <= @InputDateTo ";
                    parameters.Add(new SugarParameter("@InputDateTo", request.InputDateTo.Trim()));
                }

                // Same 1-based paging as in GetCostModifyLogList. For example, page 1 with size 50
                // returns rows 1 to 50.
                int pageNum = request.PageNum;
                int pageSize = request.PageSize;
                if (pageNum < 1) { pageNum = 1; }
                pageNum--;
                int lower = pageNum * pageSize + 1;
                int upper = pageNum * pageSize + pageSize;
                parameters.Add(new SugarParameter("@lower", lower));
                parameters.Add(new SugarParameter("@upper", upper));

                StringBuilder sqlTextAll = new StringBuilder();
                sqlTextAll.Append(string.Format(preSql, string.Format(finalSql, whereStr), orderByStr));
                sqlTextAll.Append(string.Format("select count(1) as Count from ({0}) e", string.Format(finalSql, whereStr)));

                DataSet ds = baseBll.GetDataSetAll(sqlTextAll.ToString(), parameters);

                response.Total = (Int32)ds.Tables[1].Rows[0]["Count"];
                response.List = ds.Tables[0].ToDataList<BizProductItemPurchaseLog>();
                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 清空导入的海关申报信息
        /// <summary>
        /// 根据列表清空导入的海关申报信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnResponse ClearDeclaredChargeByList(QueryProductListRequest req)
        {
            ReturnResponse response = new ReturnResponse();

            // Sets HSCODE and DeclaredValue to null on valid products. The left join to the parent
            // product exists only so the ParentProductCode filter can test pp.ProductCode.
            // Products without a parent still match when that filter is absent.
            string sqlText = @" update p set p.HSCODE=null,p.DeclaredValue=null from  BizProductItem p left join BizProductItem pp on p.ParentRecordID=pp.RecordID where p.IsValid='1' ";
            // Selected row keys take precedence. When any are given, they alone pick the rows and
            // every other filter in the request is ignored. When neither keys nor filters are
            // given, every valid product is cleared.
            if (req.SelectedRowKeys != null && req.SelectedRowKeys.Count > 0)
            {
                sqlText += " and p.RecordID in ('" + string.Join("','", req.SelectedRowKeys.Select(k => EscapeSqlLiteral(Convert.ToString(k))).ToArray()) + "') ";
            }
            else
            {
                if (StringHelper.IsNotNull(req.ProductCode))
                {
                    // Accepts "|", full-width commas and commas as separators and drops empty
                    // pieces. For example, "A|B，C" becomes three contains clauses joined by OR, so
                    // a product matches if its code contains any piece.
                    string[] arr = req.ProductCode.Trim().Replace("|", ",").Replace("，", ",").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    List<string> pStr = new List<string>();
                    if (arr != null && arr.Length > 0)
                    {
                        foreach (string ss in arr)
                        {
                            pStr.Add(" p.ProductCode like '%" + EscapeSqlLiteral(ss.Trim()) + "%' ");
                        }
                        sqlText += " and (" + string.Join(" or ", pStr.ToArray()) + ") ";
                    }
                }
                if (StringHelper.IsNotNull(req.ProductCodeExact))
                {
                    // The exact-code filter splits input the same way but requires an exact match
                    // against one of the pieces.
                    string[] arr = req.ProductCodeExact.Trim().Replace("|", ",").Replace("，", ",").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (arr != null && arr.Length > 0)
                    {
                        sqlText += " and p.ProductCode in ('" + string.Join("','", arr.Select(EscapeSqlLiteral).ToArray()) + "') ";
                    }
                }
                if (StringHelper.IsNotNull(req.ParentProductCode))
                {
                    sqlText += " and pp.ProductCode like '%" + EscapeSqlLiteral(req.ParentProductCode.Trim()) + "%' ";
                }
                if (StringHelper.IsNotNull(req.IsCombo))
                {
                    // IsCombo "0" keeps products that have valid BizComboProduct rows pointing at
                    // them, and "1" keeps those with none. Any other value adds no condition.
                    if (req.IsCombo.Trim() == "0")
                    {
                        sqlText += " and exists(select 1 from BizComboProduct where IsValid='1' and PRecordID=p.RecordID) ";
                    }
                    else if (req.IsCombo.Trim() == "1")
                    {
                        sqlText += " and not exists(select 1 from BizComboProduct where IsValid='1' and PRecordID=p.RecordID) ";
                    }
                }
                if (StringHelper.IsNotNull(req.WarehouseSKU))
                {
                    sqlText += " and p.WarehouseSKU like '%" + EscapeSqlLiteral(req.WarehouseSKU.Trim()) + "%' ";
                }
                if (StringHelper.IsNotNull(req.InputUser))
                {
                    sqlText += " and p.InputUserID = '" + EscapeSqlLiteral(req.InputUser) + "' ";
                }
                if (StringHelper.IsNotNull(req.ProductCName))
                {
                    sqlText += " and p.CName like '%" + EscapeSqlLiteral(req.ProductCName.Trim()) + "%' ";
                }
                if (StringHelper.IsNotNull(req.ProductEName))
                {
                    sqlText += " and p.EName like '%" + EscapeSqlLiteral(req.ProductEName.Trim()) + "%' ";
                }
                if (StringHelper.IsNotNull(req.VendorID))
                {
                    sqlText += " and p.VendorID = '" + EscapeSqlLiteral(req.VendorID) + "' ";
                }
                if (StringHelper.IsNotNull(req.ABCCode))
                {
                    // The word "nothing", in any case, selects products whose ABCCode is null or
                    // empty instead of equal to a value. StoreID and Developer below use the same
                    // convention.
                    if (req.ABCCode.Trim().ToLower() != "nothing")
                    {
                        sqlText += " and p.ABCCode = '" + EscapeSqlLiteral(req.ABCCode) + "' ";
                    }
                    else
                    {
                        sqlText += " and isnull(p.ABCCode,'') = '' ";
                    }
                }
                if (StringHelper.IsNotNull(req.Specs))
                {
                    sqlText += " and p.Specs like '%" + EscapeSqlLiteral(req.Specs.Trim()) + "%' ";
                }
                if (StringHelper.IsNotNull(req.InputDateFrom))
                {
                    sqlText += " and p.InputDate >= '" + EscapeSqlLiteral(req.InputDateFrom.Trim()) + "' ";
                }
                if (StringHelper.IsNotNull(req.InputDateTo))
                {
                    sqlText += " and p.InputDate <= '" + EscapeSqlLiteral(req.InputDateTo.Trim()) + "' ";
                }
                if (StringHelper.IsNotNull(req.Status))
                {
                    sqlText += " and p.Status = '" + EscapeSqlLiteral(req.Status) + "' ";
                }
                // Ingredient terms are joined with AND, so a product must contain every listed
                // term. Product code pieces above are joined with OR instead.
                if (req.Ingredients != null && req.Ingredients.Count > 0)
                {
                    List<string> carryingMaterialsListStr = new List<string>();
                    foreach (var item in req.Ingredients)
                    {
                        carryingMaterialsListStr.Add(" p.Ingredients like '%" + EscapeSqlLiteral(item) + "%' ");
                    }
                    sqlText += " and " + string.Join(" and ", carryingMaterialsListStr.ToArray()) + " ";
                }
                if (StringHelper.IsNotNull(req.StoreID))
                {
                    if (req.StoreID.Trim().ToLower() != "nothing")
                    {
                        sqlText += " and p.StoreID = '" + EscapeSqlLiteral(req.StoreID) + "' ";
                    }
                    else
                    {
                        sqlText += " and isnull(p.StoreID,'') = '' ";
                    }
                }
                if (StringHelper.IsNotNull(req.VendorSKU))
                {
                    sqlText += " and p.VendorSKU like '%" + EscapeSqlLiteral(req.VendorSKU.Trim()) + "%' ";
                }
                if (StringHelper.IsNotNull(req.Developer))
                {
                    if (req.Developer.Trim().ToLower() != "nothing")
                    {
                        sqlText += " and p.DeptCode = '" + EscapeSqlLiteral(req.Developer) + "' ";
                    }
                    else
                    {
                        sqlText += " and isnull(p.DeptCode,'') = '' ";
                    }
                }
                // Row-level restriction applies only when the SystemParameter IsCheckPermissions
                // value is "1" and the token is not a registered account. In that case, only
                // products whose comma-wrapped OpreationUsers list contains ",UserID," are
                // cleared. This lookup sits outside the try below, so a failure here throws
                // instead of returning IsSuccess false.
                bool isPermission = false;
                var IsCheckPermissionsSql = " select ParaValue from SystemParameter where ParaID='IsCheckPermissions' ";
                DataTable dt1 = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), IsCheckPermissionsSql).Tables[0];
                if (dt1 != null && dt1.Rows.Count > 0 && dt1.Rows[0][0].ToString().Trim() == "1")
                {
                    isPermission = true;
                }
                if (isPermission && !tokenResponse.IsRegister)
                {
                    sqlText += @" and (select charIndex('," + tokenResponse.UserID + ",',p.OpreationUsers)) >0 ";
                }
                if (StringHelper.IsNotNull(req.Message1688))
                {
                    sqlText += " and p.Message1688 like '%" + EscapeSqlLiteral(req.Message1688.Trim()) + "%' ";
                }
                if (StringHelper.IsNotNull(req.ProductTypeCode))
                {
                    // "notType" selects products with no type or with a type that is not a valid
                    // child code, where a child code is one whose Code differs from its UpperCode.
                    // For any other value, the filter comes from ProductTypeCodeList, and
                    // ProductTypeCode itself is not compared. An empty list adds no condition.
                    if (req.ProductTypeCode == "notType")
                    {
                        sqlText += " and (isnull(p.ProductTypeCode,'')='' or  p.ProductTypeCode not in (select a.Code from CodeProductType a where a.IsValid='1' and a.Code!=a.UpperCode)) ";
                    }
                    else if (req.ProductTypeCodeList != null && req.ProductTypeCodeList.Count > 0)
                    {
                        sqlText += " and p.ProductTypeCode in ('" + string.Join("','", req.ProductTypeCodeList.Select(k => EscapeSqlLiteral(Convert.ToString(k))).ToArray()) + "') ";
                    }
                }
            }
            // Database errors come back as IsSuccess false with the exception message in
            // MessageData instead of being thrown. IsSuccess true means only that the statement
            // ran, even if it matched zero rows.
            try
            {
                UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sqlText);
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
        #endregion

        #region 获取渠道产品导入的渠道及站点
        /// <summary>
        /// 获取渠道产品导入的渠道列表
        /// </summary>
        public DataTable GetImportChannel()
        {
            // Returns distinct valid channel types in sorted order. The first value that
            // case-insensitively matches the special channel name is removed and re-added at the
            // end with fixed casing.
            string sqlText = @" select Type from ThirdPlatformSite where IsValid='1' group by Type order by Type ";
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sqlText).Tables[0];
            bool isExist = false;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["Type"].ToString().Trim().ToLower() == "aliexpress")
                {
                    isExist = true;
                    // Delete only marks the row, so the loop can break safely. The AcceptChanges
                    // call afterwards is what actually removes it from dt.Rows. Only the first
                    // matching row is handled.
                    dr.Delete();
                    break;
                }
            }
            dt.AcceptChanges();
            if (isExist)
            {
                // NewRow creates a detached row, and Rows.Add appends it after the sorted rows.
                // The re-added value therefore always appears last in the returned table.
                DataRow dr1 = dt.NewRow();
                dr1["Type"] = "Aliexpress";
                dt.Rows.Add(dr1);
            }
            return dt;
        }

        /// <summary>
        /// 获取渠道产品导入的站点列表
        /// </summary>
        public DataTable GetImportSite()
        {
            // Same handling as GetImportChannel, applied to distinct site names. The one matching
            // site is moved to the end with fixed casing.
            string sqlText = @" select Site from ThirdPlatformSite where IsValid='1' group by Site order by Site ";
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sqlText).Tables[0];
            bool isExist = false;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["Site"].ToString().Trim().ToLower() == "aliexpress.com")
                {
                    isExist = true;
                    dr.Delete();
                    break;
                }
            }
            dt.AcceptChanges();
            if (isExist)
            {
                DataRow dr1 = dt.NewRow();
                dr1["Site"] = "Aliexpress.com";
                dt.Rows.Add(dr1);
            }
            return dt;
        }

        #endregion

        #region 根据产品编码获取Asin
        /// <summary>
        /// 根据产品编码获取Asin
        /// </summary>
        public DataTable GetAsinListByProductCodeList(List<string> productCodeList)
        {
            // @UserID wraps the user ID in commas and % wildcards so LIKE finds it as a whole
            // entry in a comma-separated operator list. Only one branch of the query below
            // references it.
            SqlParameter[] parms = new SqlParameter[]{
                new SqlParameter("@UserID", string.Format("%,{0},%",tokenResponse.UserID))
            };
            #region sql语句
            // Registered tokens see listings from every account whose IsValid is '1' or '5'. For
            // other users, the T-SQL IF checks IsSetAccountsPer at run time: when it is '1', only
            // accounts whose OpreationUser contains the user are included. Otherwise the
            // unrestricted query runs. The collate clause makes the SKU comparison case-sensitive.
            // One marketplace name is rewritten to its longer domain form. An empty code list
            // produces "in ('')", which matches only empty codes.
            string sqlText = tokenResponse.IsRegister
                        ? @"select p.ProductCode,al.Asin1 as Asin, case when aa.MarketplaceName='amazon.jp' then 'amazon.co.jp' else aa.MarketplaceName end as MarketplaceName from BizProductItem p
                                    inner join ListingSkuRelational l on l.ProductCode=p.ProductCode
                                    inner join Amazon_Listing al on al.SellerID=l.SellerID  and l.SKU collate Chinese_PRC_CS_AS=al.SellerSKU and l.Site='amazon'
                                    inner join Amazon_Account aa on l.SellerID=aa.SellerID
                                    where aa.IsValid in('1','5') and p.ProductCode in ('" + string.Join("','", productCodeList.Select(EscapeSqlLiteral).ToArray()) + @"')"
                        : @" if(select ParaValue from SystemParameter where ParaID='IsSetAccountsPer') ='1' 
                                begin
                                    select p.ProductCode,al.Asin1 as Asin, case when aa.MarketplaceName='amazon.jp' then 'amazon.co.jp' else aa.MarketplaceName end as MarketplaceName from BizProductItem p
                                    inner join ListingSkuRelational l on l.ProductCode=p.ProductCode
                                    inner join Amazon_Listing al on al.SellerID=l.SellerID  and l.SKU collate Chinese_PRC_CS_AS=al.SellerSKU and l.Site='amazon'
                                    inner join Amazon_Account aa on l.SellerID=aa.SellerID
                                    where aa.IsValid in('1','5') and aa.OpreationUser like @UserID and p.ProductCode in ('" + string.Join("','", productCodeList.Select(EscapeSqlLiteral).ToArray()) + @"')
                                end
                             else
                                begin
                                    select p.ProductCode,al.Asin1 as Asin, case when aa.MarketplaceName='amazon.jp' then 'amazon.co.jp' else aa.MarketplaceName end as MarketplaceName from BizProductItem p
                                    inner join ListingSkuRelational l on l.ProductCode=p.ProductCode
                                    inner join Amazon_Listing al on al.SellerID=l.SellerID  and l.SKU collate Chinese_PRC_CS_AS=al.SellerSKU and l.Site='amazon'
                                    inner join Amazon_Account aa on l.SellerID=aa.SellerID
                                    where aa.IsValid in('1','5') and p.ProductCode in ('" + string.Join("','", productCodeList.Select(EscapeSqlLiteral).ToArray()) + @"')
                                end
                        ";
            #endregion

            // Returns the first result table. Whichever branch of the IF runs, it produces a
            // single select with the same columns.
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sqlText, parms).Tables[0];
        }
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal. For
            // example, a'b becomes a''b. A null input returns null, and concatenating it adds
            // nothing to the SQL.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 校验排序字段与排序方式
        /// </summary>
        private static bool IsSafeOrderBy(string sortField, string sortType)
        {
            // The field must start with a letter or underscore and contain only letters, digits,
            // underscores and dots. For example, "a.ModifyDate" passes, while "ModifyDate desc"
            // fails because of the space. The callers check the field is not empty first, because
            // Trim here would throw on null.
            if (!Regex.IsMatch(sortField.Trim(), @"^[A-Za-z_][A-Za-z0-9_\.]*$"))
            {
                return false;
            }
            // Direction is compared trimmed and lowercased, so " DESC " passes. A null or blank
            // direction is also accepted.
            string type = (sortType ?? "").Trim().ToLower();
            return type == "" || type == "asc" || type == "desc";
        }

    }
}
