/*
 * Builds product data for export and keeps the product label list, running SQL Server queries
 * through UserDbHelperSQL with the connection string decrypted from tokenResponse on each call.
 * ExportProductList assembles one SELECT from a column template, a chain of optional filters, a
 * permission filter and an ORDER BY, and gathers every user value as a numbered parameter. The
 * export, the two purchase-price lookups and the two charge lookups share AddQueryParameter and
 * AddQueryParameterList for those parameters and return raw DataTables. The label methods insert,
 * rename and delete CodeProductLabel rows. Deleting a label also clears that label's RecordID from
 * BizProductItem.Label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Model.BaseData.Request;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.Response;
using System.Runtime.Remoting.Messaging;

namespace QUASATOR.Business.BaseData
{
    public partial class ProductManageBussiness : BaseBussiness
    {
        /// <summary>
        /// 导出产品列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public DataTable ExportProductList(QueryProductListRequest req)
        {
            // This BaseBLL is used only to read the permission switch below; the export query
            // itself runs through UserDbHelperSQL further down.
            QUASATOR.Business.BaseBLL<ProductItem> bll = new QUASATOR.Business.BaseBLL<ProductItem>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<ProductItem> response = new DataListResponse<ProductItem>();

            #region 判断是否设置了不同产品开发人权限
            bool isCheckPermissions = false;
            string sql_check_permissions = " select ParaValue from SystemParameter where ParaID='IsCheckPermissions' ";
            DataTable dt_check_permissions = bll.QueryDataTable(sql_check_permissions);
            // The switch is on only when the first row's value, trimmed, is exactly "1". A missing
            // table, no rows or any other value leaves the export unfiltered by user.
            if (dt_check_permissions != null && dt_check_permissions.Rows.Count > 0 && dt_check_permissions.Rows[0][0].ToString().Trim() == "1")
            {
                isCheckPermissions = true;
            }
            #endregion

            // The {0} placeholder is filled with the column list by string.Format just before
            // execution. Filters are appended to this string only as constant text and "@pN"
            // parameter names, so no user value can add braces that would upset Format.
            string query_sql_strJudge = "select {0} from BizProductItem a left join BizProductItem b on a.ParentRecordID=b.RecordID left join CodeProductType t on a.ProductTypeCode=t.Code left join CodeProductLabel l on l.RecordID=a.Label left join CodeLengthUnit clu on clu.Code=a.LengthUnitCode left join CodeWeightUnit cwu on cwu.Code=a.WeightUnitCode left join CodeProductUnit cpu on a.UnitCode=cpu.Code   where  a.IsValid='1' ";


            // The column list is kept separate from the FROM/WHERE template so that the joins and
            // filters can be built without it. The aliases used here (a, b, t, l, clu, cwu, cpu)
            // must match the joins in the template.
            string query_sql_list_strJudge = @" a.RecordID,a.ProductCode,a.CName,a.EName,t.CName ProductTypeCode,l.Label,a.Color,a.NetWeight,a.GrossWeight,a.VolDivisionWeight,a.Length,a.Width,a.Height ";
            // For ABC code 'S' the area is shown in brackets. For example, ABCcode 'S' with Area
            // 'X' gives 'S(X)', while any other code is output unchanged.
            query_sql_list_strJudge += @" ,case when a.ABCcode='S' then a.ABCcode+'('+ a.Area +')' else a.ABCcode end as ABCcode,a.Specs,a.VendorID,(select Name from BizVendor where VendorID= a.VendorID) VendorName ";
            // The numeric Status codes 0 to 4 are turned into display text. Any other status value
            // yields NULL in this column.
            query_sql_list_strJudge += @" ,a.UpdateDate,(case when a.Status='0'then '正式' when a.Status='1' then '非正式' when a.Status='2' then '停产' when a.Status='3' then '缺货' when a.Status='4' then '清库' end) Status,a.IsValid,cpu.CName UnitCode,a.SellPrice,a.BuyPrice,a.BuyPriceUSD,a.Area  ";
            query_sql_list_strJudge += @",(select TOP 1 RecordID from BizVendor WHERE VendorID = a.VendorID) VendorRecordID,(select TOP 1 Purchasers from BizVendor WHERE VendorID = a.VendorID) as VendorOperators";
            query_sql_list_strJudge += @" ,(case when a.IsCombo='1' then '是' else '否' end) IsCombo,cwu.Unit WeightUnitCode,a.VendorSKU,a.VendorPdtLink,a.DeptCode,a.PurchaseUserID,a.StoreID,a.WarehouseSKU,a.PurchasePriceRMB,a.PurchasePriceUSD ";
            query_sql_list_strJudge += @" ,a.packaging_cost,clu.Unit LengthUnitCode,a.PackageLength,a.PackageWidth,a.PackageHeight,a.Volume,a.Brand,a.Model,a.Material,a.eBayProhibited,a.AmazonProhibited,a.UPC,a.EAN,a.CustomsTitleEN,a.CustomsTitleCN,a.DeclaredValue";
            query_sql_list_strJudge += @" ,a.Ingredients,a.ImageUrl1 ";
            query_sql_list_strJudge += @" ,a.ImageUPdateTime,a.ImageServerUPdateTime,a.OpreationUsers,a.SuggestedSellingPriceUSD,a.BoxGauge,a.PurchasePeriodDays ";
            query_sql_list_strJudge += @",a.BatteryType,a.CostRemark,a.EbayCategoryID,a.AmazonCategoryID,a.BatteryCapacity,a.BatteryVoltage,a.BatteryWattHour,a.BatteryChargingTime,a.BatteryLifeTime,a.BatteryChargingInstruct,a.BatteryQualify ";
            // Nested Replace calls turn the stored certification codes into display names in
            // place. For example, '01,03' becomes '3C认证(中国),FCC认证(美国)', and separators are kept as
            // stored.
            query_sql_list_strJudge += @",a.BatteryNumber,a.CertifyCategory,Replace(Replace(Replace(Replace(Replace(Replace(a.Certifications,'01','3C认证(中国)'),'02','CE认证(欧洲)'),'03','FCC认证(美国)'),'04','PSE认证(日本)'),'05','TUV认证(德国)'),'06','IC认证(加拿大)') Certifications";
            query_sql_list_strJudge += @",a.CategoryAuditInvolved,a.CategoryAuditCertify,a.QSCertify,a.FactoryCertify,a.OtherCertify,a.QCMethod,a.QCPrecautions,a.ProductUse,a.OtherCost,a.DeclaredWeight ";
            query_sql_list_strJudge += @",a.HSCODE,a.Remark,a.PackageContents,a.PackingQty,b.ProductCode ParentProductCode,a.TaxRebateRate,a.ListingTitle,a.Description,a.Features,a.Specification,a.BoxWeight,a.PackagingRequireMents ";
            query_sql_list_strJudge += @",a.InputUserID,a.InputDate,a.UpdateUserID,a.EnglishProductUse,a.EnglishMaterial,a.Message1688,a.minOrderQty,a.ClearanceCode,a.ClearanceValue ";

            List<SqlParameter> parameters = new List<SqlParameter>();

            // This is the default order: newest input date first, then product code. It stays in
            // force unless a valid sort field is supplied.
            string orderBysql = " order by a.Inputdate desc,a.ProductCode ";
            if (StringHelper.IsNotNull(req.SortField))
            {
                string sortField = req.SortField.Trim();
                string sortType = req.SortType == null ? "" : req.SortType.Trim();
                // The sort field is concatenated into the SQL, so it is only accepted when it is
                // letters, digits and underscores. The direction must be empty, asc or desc,
                // case-insensitively. Anything else silently keeps the default order.
                if (Regex.IsMatch(sortField, "^[A-Za-z0-9_]+$")
                    && (sortType == "" || sortType.Equals("asc", StringComparison.OrdinalIgnoreCase) || sortType.Equals("desc", StringComparison.OrdinalIgnoreCase)))
                {
                    // The field is prefixed with "a.", so it must name a BizProductItem column.
                    // For example, SortField "ProductCode" with SortType "DESC" gives " order by
                    // a.ProductCode DESC ".
                    orderBysql = " order by a." + sortField + " " + sortType + " ";
                }
            }

            string query_sql;
            // When rows are explicitly selected, the other filters are skipped, but not the
            // permission filter further down. The export then contains exactly the selected valid
            // records that the user may see.
            if (req.SelectedRowKeys != null && req.SelectedRowKeys.Count > 0)
            {
                // Each selected key becomes its own parameter inside the IN list.
                query_sql_strJudge += " and a.RecordID in (" + AddQueryParameterList(parameters, req.SelectedRowKeys) + ") ";
            }
            else
            {
                if (StringHelper.IsNotNull(req.ProductCode))
                {
                    // Codes may be separated by '|', a full-width comma or a plain comma, and
                    // empty pieces are dropped. For example, "A01|B02，C" yields three pieces.
                    string[] cs = req.ProductCode.Trim().Replace("|", ",").Replace("，", ",").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    List<string> ilist = new List<string>();
                    if (cs != null && cs.Length > 0)
                    {
                        foreach (string i in cs)
                        {
                            // Each piece becomes a contains-match, and the matches are joined with
                            // OR. A product then qualifies if its code contains any one of the
                            // entered pieces.
                            ilist.Add(" a.ProductCode like '%' + " + AddQueryParameter(parameters, i.Trim()) + " + '%' ");
                        }
                        query_sql_strJudge += " and (" + string.Join(" or ", ilist.ToArray()) + ") ";
                    }
                }
                if (StringHelper.IsNotNull(req.ProductCodeExact))
                {
                    // Same splitting as the fuzzy code search, but the pieces must equal
                    // ProductCode exactly through an IN list.
                    string[] cs = req.ProductCodeExact.Trim().Replace("|", ",").Replace("，", ",").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (cs != null && cs.Length > 0)
                    {
                        query_sql_strJudge += " and a.ProductCode in (" + AddQueryParameterList(parameters, cs) + ") ";
                    }
                }
                if (StringHelper.IsNotNull(req.ParentProductCode))
                {
                    query_sql_strJudge += " and b.ProductCode like '%' + " + AddQueryParameter(parameters, req.ParentProductCode.Trim()) + " + '%' ";
                }
                if (StringHelper.IsNotNull(req.IsCombo))
                {
                    // "0" keeps products that have at least one valid BizComboProduct row whose
                    // PRecordID is the product, and "1" keeps those that have none. Any other
                    // value adds no filter.
                    if (req.IsCombo.Trim() == "0")
                    {
                        query_sql_strJudge += " and exists(select 1 from BizComboProduct where IsValid='1' and PRecordID=a.RecordID) ";
                    }
                    else if (req.IsCombo.Trim() == "1")
                    {
                        query_sql_strJudge += " and not exists(select 1 from BizComboProduct where IsValid='1' and PRecordID=a.RecordID) ";
                    }
                }
                if (StringHelper.IsNotNull(req.WarehouseSKU))
                {
                    query_sql_strJudge += " and a.WarehouseSKU like '%' + " + AddQueryParameter(parameters, req.WarehouseSKU.Trim()) + " + '%' ";
                }
                if (StringHelper.IsNotNull(req.InputUser))
                {
                    // InputUser, VendorID and Status are compared with equality on the untrimmed
                    // value, unlike the trimmed LIKE filters.
                    query_sql_strJudge += " and a.InputUserID = " + AddQueryParameter(parameters, req.InputUser) + " ";
                }
                if (StringHelper.IsNotNull(req.ProductCName))
                {
                    query_sql_strJudge += " and a.CName like '%' + " + AddQueryParameter(parameters, req.ProductCName.Trim()) + " + '%' ";
                }
                if (StringHelper.IsNotNull(req.ProductEName))
                {
                    query_sql_strJudge += " and a.EName like '%' + " + AddQueryParameter(parameters, req.ProductEName.Trim()) + " + '%' ";
                }
                if (StringHelper.IsNotNull(req.VendorID))
                {
                    query_sql_strJudge += " and a.VendorID = " + AddQueryParameter(parameters, req.VendorID) + " ";
                }
                if (StringHelper.IsNotNull(req.ABCCode))
                {
                    // The word "nothing", in any letter case, selects products whose ABCCode is
                    // NULL or empty instead of matching a code. The StoreID and Developer filters
                    // below use the same rule.
                    if (req.ABCCode.Trim().ToLower() != "nothing")
                    {
                        query_sql_strJudge += " and a.ABCCode = " + AddQueryParameter(parameters, req.ABCCode) + " ";
                    }
                    else
                    {
                        query_sql_strJudge += " and isnull(a.ABCCode,'') = '' ";
                    }
                }
                if (StringHelper.IsNotNull(req.Specs))
                {
                    query_sql_strJudge += " and a.Specs like '%' + " + AddQueryParameter(parameters, req.Specs.Trim()) + " + '%' ";
                }
                if (StringHelper.IsNotNull(req.InputDateFrom))
                {
                    // The date bounds are passed as strings and left to SQL Server to convert.
                    // Both ends are inclusive.
                    query_sql_strJudge += " and a.InputDate >= " + AddQueryParameter(parameters, req.InputDateFrom.Trim()) + " ";
                }
                if (StringHelper.IsNotNull(req.InputDateTo))
                {
                    query_sql_strJudge += " and a.InputDate <= " + AddQueryParameter(parameters, req.InputDateTo.Trim()) + " ";
                }
                if (StringHelper.IsNotNull(req.Status))
                {
                    query_sql_strJudge += " and a.Status = " + AddQueryParameter(parameters, req.Status) + " ";
                }
                if (req.Ingredients != null && req.Ingredients.Count > 0)
                {
                    List<string> ilist = new List<string>();
                    foreach (var item in req.Ingredients)
                    {
                        ilist.Add(" a.Ingredients like '%' + " + AddQueryParameter(parameters, item) + " + '%' ");
                    }
                    // Unlike the product-code pieces, ingredient terms are joined with AND, so
                    // every term must appear in a.Ingredients.
                    query_sql_strJudge += " and " + string.Join(" and ", ilist.ToArray()) + " ";
                }
                if (StringHelper.IsNotNull(req.StoreID))
                {
                    if (req.StoreID.Trim().ToLower() != "nothing")
                    {
                        query_sql_strJudge += " and a.StoreID = " + AddQueryParameter(parameters, req.StoreID) + " ";
                    }
                    else
                    {
                        query_sql_strJudge += " and isnull(a.StoreID,'') = '' ";
                    }
                }
                if (StringHelper.IsNotNull(req.VendorSKU))
                {
                    query_sql_strJudge += " and a.VendorSKU like '%' + " + AddQueryParameter(parameters, req.VendorSKU.Trim()) + " + '%' ";
                }
                if (StringHelper.IsNotNull(req.Developer))
                {
                    if (req.Developer.Trim().ToLower() != "nothing")
                    {
                        // The Developer value is matched against DeptCode.
                        query_sql_strJudge += " and a.DeptCode = " + AddQueryParameter(parameters, req.Developer) + " ";
                    }
                    else
                    {
                        query_sql_strJudge += " and isnull(a.DeptCode,'') = '' ";
                    }
                }
                if (StringHelper.IsNotNull(req.Message1688))
                {
                    query_sql_strJudge += " and a.Message1688 like '%' + " + AddQueryParameter(parameters, req.Message1688.Trim()) + " + '%' ";
                }
                if (StringHelper.IsNotNull(req.ProductTypeCode))
                {
                    // "notType" selects products with an empty type, or with a type outside the
                    // valid CodeProductType codes whose Code differs from UpperCode.
                    if (req.ProductTypeCode == "notType")
                    {
                        query_sql_strJudge += " and (isnull(a.ProductTypeCode,'')='' or  a.ProductTypeCode not in (select a.Code from CodeProductType a where a.IsValid='1' and a.Code!=a.UpperCode)) ";
                    }
                    else
                    {
                        // Any other ProductTypeCode value only enables the filter; the codes
                        // actually matched come from ProductTypeCodeList. An empty or null list
                        // adds no type filter.
                        if (req.ProductTypeCodeList != null && req.ProductTypeCodeList.Count > 0)
                        {
                            query_sql_strJudge += " and a.ProductTypeCode in (" + AddQueryParameterList(parameters, req.ProductTypeCodeList) + ") ";
                        }
                    }
                }
            }
            // The per-user filter applies whenever the switch is on and the token's IsRegister is
            // false. It is added outside the selected-rows branch, so it also narrows explicit
            // selections.
            if (isCheckPermissions && tokenResponse.IsRegister == false)
            {
                // The user ID wrapped in commas must appear inside OpreationUsers. For example,
                // user 34 matches ",12,34,". The stored list needs leading and trailing commas for
                // its first and last IDs to match.
                query_sql_strJudge += " and (select charIndex(',' + " + AddQueryParameter(parameters, Convert.ToString(tokenResponse.UserID)) + " + ',',a.OpreationUsers)) >0 ";
            }
            // ORDER BY is appended last because every filter above must stay inside the WHERE
            // clause.
            query_sql_strJudge += orderBysql;


            query_sql = string.Format(query_sql_strJudge, query_sql_list_strJudge);
            try
            {
                // Only the first result table is returned. Parameter names run @p0, @p1 and so on
                // in the order the filters were added.
                DataTable dt = QUASATOR.DAL.UserDbHelperSQL.Query(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), query_sql, parameters.ToArray()).Tables[0];
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 批量获取产品编码对应最低/最高的采购单价
        /// </summary>
        /// <param name="idList"></param>
        /// <param name="minOrMax"></param>
        /// <returns></returns>
        public DataTable GetProductCodeMinOrMaxPurchasePriceBySelect(List<string> idList, int minOrMax)//minOrMax:0-最低;1-最高
        {
            DataTable da = new DataTable();
            // 0 asks for the lowest price and 1 for the highest. Any other value returns the empty
            // DataTable created above, which has no columns.
            if (minOrMax == 0)
            {
                List<SqlParameter> parameters = new List<SqlParameter>();
                // Prices are compared after multiplying by the currency's Rate, so orders in
                // different currencies rank together. Ties go to the earliest order, and rk=1
                // keeps one row per product code. The o.IsValid='1' condition drops products with
                // no valid order line, so they are absent from the result.
                string sql = @"select * from (select p.ProductCode,d.Price,d.CurrencyCode,o.VendorID,o.PONumber,o.InputDate,
                            row_number() over (partition by p.ProductCode order by d.Price*c.Rate asc,o.InputDate asc ) as rk from BizProductItem p
                            left join BizOrderDetail d on p.ProductCode=d.ProductCode
                            left join BizOrder o on o.RecordID=d.PRecordID
                            left join CodeCurrency c on c.Code=d.CurrencyCode
                            where o.IsValid='1' and p.RecordID in (" + AddQueryParameterList(parameters, idList) + "))k where k.rk=1";
               
                da = QUASATOR.DAL.UserDbHelperSQL.Query(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parameters.ToArray()).Tables[0];
            }
            else if (minOrMax == 1)
            {
                List<SqlParameter> parameters = new List<SqlParameter>();
                // Identical to the lowest-price query except that the converted price is sorted
                // descending. The earliest order still wins ties.
                string sql = @"select * from (select p.ProductCode,d.Price,d.CurrencyCode,o.VendorID,o.PONumber,o.InputDate,
                            row_number() over (partition by p.ProductCode order by d.Price*c.Rate desc,o.InputDate asc ) as rk from BizProductItem p
                            left join BizOrderDetail d on p.ProductCode=d.ProductCode
                            left join BizOrder o on o.RecordID=d.PRecordID
                            left join CodeCurrency c on c.Code=d.CurrencyCode
                            where o.IsValid='1' and p.RecordID in (" + AddQueryParameterList(parameters, idList) + "))k where k.rk=1";
                da = QUASATOR.DAL.UserDbHelperSQL.Query(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parameters.ToArray()).Tables[0];
            }
            return da;
        }

        /// <summary>
        /// 根据产品ID获取海关代码成本
        /// </summary>
        /// <param name="RecordIds"></param>
        /// <returns></returns>
        public DataTable GetDeclareChargesListByProductRecordIds(List<string> RecordIds)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            // A product may have several DeclaredCharges rows, one per country, and each is
            // returned as its own row. The filter on p.RecordID keeps only charges whose
            // ProductCode belongs to one of the given products.
            string sql = string.Format(@" select a.RecordID,p.ProductCode,b.CName as CountryCName,a.HSCODE,a.DeclaredValue from DeclaredCharges a
                    left join CodeDeclaredCountry b on a.Country = b.Code
                    left join BizProductItem p on a.ProductCode = p.ProductCode where p.RecordID in ({0}) ", AddQueryParameterList(parameters, RecordIds));
            return QUASATOR.DAL.UserDbHelperSQL.Query(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parameters.ToArray()).Tables[0];
        }


        /// <summary>
        /// 根据产品ID获取报关代码成本
        /// </summary>
        /// <param name="RecordIds"></param>
        /// <returns></returns>
        public DataTable GetClearanceChargesListByProductRecordIds(List<string> RecordIds)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            // This mirrors the declared-charges query but reads ClearanceCharges and its
            // ClearanceCode and ClearanceValue columns. It has the same per-country multiplicity.
            string sql = string.Format(@" select a.RecordID,p.ProductCode,b.CName as CountryCName,a.ClearanceCode,a.ClearanceValue from ClearanceCharges a
                    left join CodeDeclaredCountry b on a.Country = b.Code
                    left join BizProductItem p on a.ProductCode = p.ProductCode where p.RecordID in ({0}) ", AddQueryParameterList(parameters, RecordIds));
            return QUASATOR.DAL.UserDbHelperSQL.Query(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parameters.ToArray()).Tables[0];
        }
        /// <summary>
        /// 获取产品打印类型
        /// </summary>
        /// <returns></returns>
        public DataListResponse<PrintType> GetProductPrintTypeList()
        {
            QUASATOR.Business.BaseBLL<PrintType> bll = new QUASATOR.Business.BaseBLL<PrintType>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<PrintType> response = new DataListResponse<PrintType>();
            // Only label settings of type 'Product' are listed, newest first. The rows are mapped
            // onto PrintType by column name in the next step.
            string sql = @" select RecordID,LableName,isDefault from LocalProductLabelSet where LabelType='Product' order by InputDate desc ";
            DataSet ds = bll.GetDataSetAll(sql);
            response.List = ds.Tables[0].ToDataList<PrintType>();
            return response;
        }
        /// <summary>
        /// 增加产品标签
        /// </summary>
        /// <param name="label"></param>
        /// <returns></returns>
        public bool AddProductLabel(string label)
        {
            // A new GUID becomes the label's RecordID, and the current user is recorded as both
            // creator and last updater. The method returns true when the insert affected at least
            // one row.
            string insert_sql = @"insert into CodeProductLabel(RecordID,Label,InputUserID,InputDate,UpdateUserID,UpdateDate)
                              select @RecordID,@Label,@UserID,GETDATE(),@UserID,GETDATE()";
            SqlParameter[] parameters = {
            new SqlParameter("@RecordID",DefaultFunction.GetGuid()),
            new SqlParameter("@Label",label),
            new SqlParameter("@UserID",tokenResponse.UserID)
            };
            try
            {
                return QUASATOR.DAL.UserDbHelperSQL.ExecuteSql(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), insert_sql, parameters) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 编辑产品标签
        /// </summary>
        /// <param name="recordId"></param>
        /// <param name="label"></param>
        /// <returns></returns>
        public bool UpdateProductLabel(string recordId, string label)
        {
            // This returns false when no label has the given RecordID, because ExecuteSql then
            // reports zero affected rows.
            string update_sql = "update CodeProductLabel set Label=@Label,UpdateUserID=@UserID,UpdateDate=GetDate() where RecordID=@RecordID";
            SqlParameter[] parameters = {
            new SqlParameter("@RecordID",recordId),
            new SqlParameter("@Label",label),
            new SqlParameter("@UserID",tokenResponse.UserID)
            };
            try
            {
                return QUASATOR.DAL.UserDbHelperSQL.ExecuteSql(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), update_sql, parameters) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 删除产品标签
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public bool DeleteProductLabel(string recordId)
        {
            // The two statements run in one batch. The first removes the label, and the second
            // clears it from every product that references it.
            string delete_sql = @"delete from CodeProductLabel where RecordID=@RecordID
                           update BizProductItem set Label=null where Label=@Label ";
            // Both parameters carry recordId because BizProductItem.Label stores the label's
            // RecordID, as the export join on l.RecordID=a.Label shows.
            SqlParameter[] parameters = {
            new SqlParameter("@RecordID",recordId),
             new SqlParameter("@Label",recordId)
            };
            try
            {
                // Query is used instead of ExecuteSql, so no row count is checked. The method
                // returns true even when no label matched, and only an exception signals failure.
                UserDbHelperSQL.Query(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), delete_sql, parameters);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 添加查询参数并返回参数名
        /// </summary>
        private static string AddQueryParameter(List<SqlParameter> parameters, object value)
        {
            // The name comes from the list's current count, giving @p0, @p1 and so on. Names stay
            // unique as long as one list is used per statement. A null value is sent as DBNull.
            string name = "@p" + parameters.Count;
            parameters.Add(new SqlParameter(name, value ?? DBNull.Value));
            return name;
        }

        /// <summary>
        /// 添加 in 列表的查询参数并返回以逗号分隔的参数名
        /// </summary>
        private static string AddQueryParameterList(List<SqlParameter> parameters, IEnumerable<string> values)
        {
            List<string> names = new List<string>();
            if (values != null)
            {
                foreach (string value in values)
                {
                    names.Add(AddQueryParameter(parameters, value));
                }
            }
            // A null or empty input yields an IN list holding a single empty-string literal, so
            // the generated "in (...)" clause stays valid SQL. For example, ["x","y"] appended to
            // an empty list gives "@p0,@p1".
            return names.Count > 0 ? string.Join(",", names.ToArray()) : "''";
        }
    }
}
