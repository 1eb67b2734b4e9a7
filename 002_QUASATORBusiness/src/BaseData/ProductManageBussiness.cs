/*
 * Builds and runs the SQL queries behind a product-data screen: picking lists of developers and
 * input users, a stored flag that chooses between two product list layouts, and two paged product
 * searches. Every query runs against the connection string in tokenResponse, decrypted per call by
 * DefaultFunction.ToDBConneactionDESDecrype. GetProductList returns a flat page of matching
 * products. GetProductListNew pages over parent products and attaches each one's child rows. Both
 * build their WHERE text by concatenating request values, with EscapeSqlValue, IsSafeSortField and
 * SafeSortType controlling which text may enter the statement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using QUASATOR.Model.Response;
using QUASATOR.DAL;
using QUASATOR.Common;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Model.BaseData.Request;
using QUASATOR.Model.BaseData;
using QUASATOR.Model;

namespace QUASATOR.Business.BaseData
{
    public partial class ProductManageBussiness: BaseBussiness
    {
        /// <summary>
        /// Keeps the inherited tokenResponse and points its DBconnstr at BaseBussiness.MainDBConn,
        /// so every query below uses the main database.
        /// </summary>
        public ProductManageBussiness()
        {
            tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }

        /// <summary>
        /// Replaces tokenResponse with the caller's token, so queries use that token's DBconnstr
        /// and its UserID and IsRegister values in the permission filter and the settings update.
        /// </summary>
        public ProductManageBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }

        #region 查询产品公共属性
        /// <summary>
        /// 获取产品开发人列表
        /// </summary>
        /// <param name="CompanyID">公司ID</param>
        /// <param name="PrivilegeID">权限ID</param>
        /// <returns></returns>
        public DataListResponse<Developer> GetUserListByPrivilegeID(string CompanyID, string PrivilegeID)
        {
            DataListResponse<Developer> result = new DataListResponse<Developer>();

            SqlParameter[] paramNews =
            {
                new SqlParameter("@CompanyID", CompanyID),
                new SqlParameter("@PrivilegeID", PrivilegeID),
            };

            StringBuilder sbSql = new StringBuilder();

            // The IN list is a union of three user ID sets: users granted the privilege directly,
            // registered users of the company, and users whose roles hold a privilege whose
            // PrivilegeCode equals the same @PrivilegeID value.
            sbSql.Append(" select UserID,UserName from SystemUser \n");
            sbSql.Append(" where UserID in( \n");
            sbSql.Append(" select UserID from SystemUserPrivilege where PrivilegeID=@PrivilegeID \n");
            // Users with IsRegister='1' in the company are included whether or not they hold the
            // privilege.
            sbSql.Append(" union select UserID from SystemUser where CompanyID=@CompanyID and IsRegister='1' \n");
            sbSql.Append(@"union
                             select distinct a.UserID From SystemRoleUser a inner join SystemRolePrivilege b on a.RoleID=b.PRecordID
                            where b.PrivilegeCode=@PrivilegeID ");
            // The outer filter applies to all three branches, so role-based users from another
            // company or invalid users are dropped here.
            sbSql.Append(" ) and IsValid='1' and CompanyID=@CompanyID \n");
            sbSql.Append(" order by UserName \n");

            // Tables[0] is the only result set; ToDataList turns its rows into Developer objects.
            result.List = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr),sbSql.ToString(), paramNews).Tables[0].ToDataList<Developer>();

            return result;
        }

        /// <summary>
        /// 获取录单人列表
        /// </summary>
        /// <returns></returns>
        public DataListResponse<InputUser> GetInputUserList()
        {
            DataListResponse<InputUser> result = new DataListResponse<InputUser>();

            // GROUP BY yields each InputUserID once across valid products, and the alias gives the
            // column the name UserID.
            string sql = " select InputUserID as UserID from BizProductItem where IsValid='1' group by InputUserID ";

            result.List = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), sql).Tables[0].ToDataList<InputUser>();

            return result;
        }
        #endregion

        /// <summary>
        /// 获取是否使用产品信息旧版列表
        /// </summary>
        /// <returns></returns>
        public bool GetProductListSetting()
        {
            StringBuilder sbSql = new StringBuilder();
            // The setting is a single SystemParameter row keyed by ParaID 'IsUseProductListOld';
            // UpdateProductSetting writes it.
            sbSql.Append("select ParaValue from SystemParameter where ParaID ='IsUseProductListOld' \n");

            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), sbSql.ToString()).Tables[0];
            // A missing row or a blank value both mean the old list is not used.
            if (dt != null && dt.Rows.Count > 0 && dt.Rows[0][0].ToString().Trim() != "")
            {
                // Only a value that parses to 1 gives true; "0" or "2" give false, and a
                // non-numeric value makes Convert.ToInt32 throw FormatException.
                return Convert.ToInt32(dt.Rows[0][0].ToString().Trim()) == 1 ? true : false;
            }
            else
            { 
                return false;
            }
        }

        public ReturnResponse UpdateProductSetting(bool useOld)
        {
            ReturnResponse result = new ReturnResponse();
            // The flag is stored as 1 or 0 so that GetProductListSetting reads it back as true or
            // false.
            int useOldParaValue = useOld ? 1 : 0;
            StringBuilder sbSql = new StringBuilder();
            // Insert-or-update in one batch: the row is inserted the first time and updated on
            // every later call.
            sbSql.Append("IF((SELECT COUNT(*) FROM SystemParameter WHERE ParaID ='IsUseProductListOld') = 0) \n");
            sbSql.Append("BEGIN \n");
            // This INSERT has no column list, so its values must match the SystemParameter column
            // order one for one.
            sbSql.Append("	INSERT SystemParameter VALUES(REPLACE(NEWID(),'-',''),'BaseData','IsUseProductListOld','是否使用产品信息旧版列表','" + useOldParaValue + "',NULL,'0',GETDATE(),'admin','bool','0:否|1:是',GETDATE(),'admin','radio_button') \n");
            sbSql.Append("END \n");
            sbSql.Append("ELSE  \n");
            sbSql.Append("BEGIN \n");
            // Records the current token's UserID and the server time as the last updater.
            sbSql.Append("	Update SystemParameter SET ParaValue =" + useOldParaValue + ",UpdateUserID='" + this.tokenResponse.UserID + "',UpdateTime=GETDATE() WHERE ParaID ='IsUseProductListOld' \n");
            sbSql.Append("END \n");
            sbSql.Append("\n");

            // Database errors are not rethrown; the caller gets IsSuccess false and the exception
            // message instead.
            try
            {
                UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), sbSql.ToString());
                result.IsSuccess = true;
                return result;
            }
            catch(Exception ex)
            {
                result.IsSuccess = false;
                result.MessageData = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// 查询样本信息列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public DataListResponse<ProductItem> GetProductList(QueryProductListRequest req)
        {
            BaseBLL<ProductItem> bll = new BaseBLL<ProductItem>(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), false);

            DataListResponse<ProductItem> resp = new DataListResponse<ProductItem>();

            #region 查询出所有符合条件的Sql拼接

            #region 根据参数设置是否过滤操作人员
            // {0} is a placeholder for the column list; it is filled only after all optional joins
            // have added their columns to colStr.
            string sql = " select {0} from BizProductItem p ";

            bool IsUserin = false;//是否过滤操作人员
            //参数设置： 是否过滤操作人员
            string sqlIscheck = " select ParaValue from SystemParameter where ParaID='IsCheckPermissions' ";
            DataTable dtIscheck = bll.QueryDataTable(sqlIscheck);
            // Only the exact trimmed value "1" turns on the per-user filter; a missing row or any
            // other value leaves it off.
            if (dtIscheck != null && dtIscheck.Rows.Count > 0 && dtIscheck.Rows[0][0].ToString().Trim() == "1")
            {
                IsUserin = true;//过滤操作人员
            }
            #endregion

            // Base columns of the product row; joined lookup columns are appended below according
            // to what the page shows.
            string colStr = @"   p.ImageUrl1,p.ProductCode,p.CName,p.EName,p.ProductTypeCode,p.IsCombo,p.Color,
                                        p.Specs,p.NetWeight,p.GrossWeight,p.WeightUnitCode,p.Length,p.Width,p.Height,p.Volume,p.PackageLength,p.PackageWidth,p.PackageHeight,
                                        p.BoxVolume,p.LengthUnitCode,p.BoxWeight,p.PackingQty,p.BuyPrice,p.BuyPriceUSD,p.PurchasePriceRMB,p.PurchasePriceUSD,p.OtherCost,
                                        p.packaging_cost,p.VendorID,p.VendorSKU,p.VendorPdtLink,p.StoreID,p.WarehouseSKU,p.Brand,p.Model,p.Material,p.Status,p.ABCCode,
                                        p.Label,p.UPC,p.EAN,p.eBayProhibited,p.AmazonProhibited,p.CustomsTitleEN,p.CustomsTitleCN,p.DeclaredValue,p.Ingredients,p.DeptCode,
                                        p.InputUserID,p.PurchaseUserID,p.VolDivisionWeight,p.OpreationUsers,p.SuggestedSellingPriceUSD,p.BoxGauge,p.ParentRecordID,p.PurchasePeriodDays,
                                        p.HSCODE,p.TaxRebateRate,p.Message1688,p.minOrderQty,p.InputDate,p.RecordID,p.ImageServerUPdateTime,p.ImageUPdateTime   ";

            // Each lookup table is joined only when the page's column list asks for one of its
            // columns, so unused joins are kept out of the query.
            if (req.PageColumnList.Contains("WeightUnit"))
            {
                sql += "  left join CodeWeightUnit w on p.WeightUnitCode=w.Code  ";
                colStr += ",w.Unit as WeightUnit ";
            }
            if (req.PageColumnList.Contains("LengthUnit"))
            {
                sql += "  left join CodeLengthUnit l on p.LengthUnitCode=l.Code  ";
                colStr += ",l.Unit as LengthUnit ";
            }
            // One join serves both vendor columns, and it also adds the vendor's RecordID and
            // purchasers.
            if (req.PageColumnList.Contains("VendorName") || req.PageColumnList.Contains("VendorSimpleName") )
            {
                sql += "  left join BizVendor v on p.VendorID=v.VendorID  ";
                colStr += ",v.RecordID as VendorRecordID,v.Name as VendorName,v.SimpleName as VendorSimpleName,v.Purchasers as VendorPurchasers ";
            }
            if (req.PageColumnList.Contains("LabelName"))
            {
                sql += "  left join CodeProductLabel pl on pl.RecordID=p.Label  ";
                colStr += ",pl.Label as LabelName ";
            }
            // This join is needed both to show the parent code and to filter on it below, since
            // that filter refers to alias pp.
            if (req.PageColumnList.Contains("ParentProductCode") || StringHelper.IsNotNull(req.ParentProductCode))
            {
                sql += "  left join BizProductItem pp on p.ParentRecordID=pp.RecordID  ";
                colStr += ",pp.ProductCode as ParentProductCode ";
            }
            // All filters below are appended with a leading "and", so this WHERE must stay before
            // them.
            sql += "  where p.IsValid='1'  ";

            if (StringHelper.IsNotNull(req.ProductCode))
            {
                // Pipes and full-width commas count as separators: "A|B，C" becomes A, B and C, and
                // empty pieces such as those from "A,,B" are dropped.
                string[] StrList = req.ProductCode.Trim().Replace("|", ",").Replace("，", ",").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                List<string> ls = new List<string>();
                if (StrList != null && StrList.Length > 0)
                {
                    foreach (string Str in StrList)
                    {
                        // Each code becomes a substring match, and the matches are ORed, so a
                        // product matching any one code is kept.
                        ls.Add(" p.ProductCode like '%" + EscapeSqlValue(Str.Trim()) + "%' ");
                    }
                    // If nothing is left after splitting, no code filter is added at all.
                    sql = sql + " and (" + string.Join(" or ", ls.ToArray()) + ") ";
                }
            }

            if (StringHelper.IsNotNull(req.ProductCodeExact))
            {
                string[] StrList = req.ProductCodeExact.Trim().Replace("|", ",").Replace("，", ",").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (StrList != null && StrList.Length > 0)
                {
                    // Exact list: "A,B" becomes p.ProductCode in ('A','B').
                    sql = sql + " and p.ProductCode in ('" + string.Join("','", StrList.Select(EscapeSqlValue).ToArray()) + "') ";
                }
            }

            if (StringHelper.IsNotNull(req.ParentProductCode))
            {
                sql = sql + " and pp.ProductCode like '%" + EscapeSqlValue(req.ParentProductCode.Trim()) + "%' ";
            }

            // "0" keeps products that have at least one valid BizComboProduct row whose PRecordID
            // is their RecordID; "1" keeps products with none; any other value adds no filter.
            if (StringHelper.IsNotNull(req.IsCombo))
            {
                if (req.IsCombo.Trim() == "0")
                {
                    sql += " and exists(select 1 from BizComboProduct where IsValid='1' and PRecordID=p.RecordID) ";
                }
                else if (req.IsCombo.Trim() == "1")
                {
                    sql += " and not exists(select 1 from BizComboProduct where IsValid='1' and PRecordID=p.RecordID) ";
                }
            }

            if (StringHelper.IsNotNull(req.WarehouseSKU))
            {
                sql = sql + " and p.WarehouseSKU like '%" + EscapeSqlValue(req.WarehouseSKU.Trim()) + "%' ";
            }

            if (StringHelper.IsNotNull(req.InputUser))
            {
                // Equality filters such as this one use the value untrimmed, while the LIKE
                // filters trim it first.
                sql = sql + " and p.InputUserID = '" + EscapeSqlValue(req.InputUser) + "' ";
            }

            if (StringHelper.IsNotNull(req.ProductCName))
            {
                sql = sql + " and p.CName like '%" + EscapeSqlValue(req.ProductCName.Trim()) + "%' ";
            }

            if (StringHelper.IsNotNull(req.ProductEName))
            {
                sql = sql + " and p.EName like '%" + EscapeSqlValue(req.ProductEName.Trim()) + "%' ";
            }

            if (StringHelper.IsNotNull(req.VendorID))
            {
                sql = sql + " and p.VendorID = '" + EscapeSqlValue(req.VendorID) + "' ";
            }

            // The word "nothing" in any case selects rows whose ABCCode is NULL or empty instead
            // of matching a code; StoreID and Developer below work the same way.
            if (StringHelper.IsNotNull(req.ABCCode))
            {
                if (req.ABCCode.Trim().ToLower() != "nothing")
                {
                    sql = sql + " and p.ABCCode = '" + EscapeSqlValue(req.ABCCode) + "' ";
                }
                else
                {
                    sql += " and isnull(p.ABCCode,'') = '' ";
                }
            }

            if (StringHelper.IsNotNull(req.Specs))
            {
                sql = sql + " and p.Specs like '%" + EscapeSqlValue(req.Specs.Trim()) + "%' ";
            }

            // The dates are passed as text literals, and SQL Server converts them when comparing
            // with InputDate; both ends are inclusive.
            if (StringHelper.IsNotNull(req.InputDateFrom))
            {
                sql = sql + " and p.InputDate >= '" + EscapeSqlValue(req.InputDateFrom.Trim()) + "' ";
            }

            if (StringHelper.IsNotNull(req.InputDateTo))
            {
                sql = sql + " and p.InputDate <= '" + EscapeSqlValue(req.InputDateTo.Trim()) + "' ";
            }

            if (StringHelper.IsNotNull(req.Status))
            {
                sql = sql + " and p.Status = '" + EscapeSqlValue(req.Status) + "' ";
            }

            // Unlike product codes, ingredient terms are ANDed, so a row must contain every term.
            if (req.Ingredients != null && req.Ingredients.Count > 0)
            {
                List<string> ls = new List<string>();
                foreach (string Str in req.Ingredients)
                {
                    ls.Add(" p.Ingredients like '%" + EscapeSqlValue(Str) + "%' ");
                }
                sql = sql + " and " + string.Join(" and ", ls.ToArray()) + " ";
            }

            if (StringHelper.IsNotNull(req.StoreID))
            {
                if (req.StoreID.Trim().ToLower() != "nothing")
                {
                    sql = sql + " and p.StoreID = '" + EscapeSqlValue(req.StoreID) + "' ";
                }
                else
                {
                    sql += " and isnull(p.StoreID,'') = '' ";
                }
            }

            if (StringHelper.IsNotNull(req.VendorSKU))
            {
                sql = sql + " and p.VendorSKU like '%" + EscapeSqlValue(req.VendorSKU.Trim()) + "%' ";
            }

            // The Developer value is matched against DeptCode.
            if (StringHelper.IsNotNull(req.Developer))
            {
                if (req.Developer.Trim().ToLower() != "nothing")
                {
                    sql = sql + " and p.DeptCode = '" + EscapeSqlValue(req.Developer) + "' ";
                }
                else
                {
                    sql += " and isnull(p.DeptCode,'') = '' ";
                }
            }

            // Applies only when the setting is on and the user is not registered. The user ID is
            // wrapped in commas, so OpreationUsers ",u1,u2," matches u2 but not u.
            if (IsUserin && !this.tokenResponse.IsRegister)
            {
                sql = sql + " and (select charIndex('," + this.tokenResponse.UserID + ",',p.OpreationUsers)) >0 ";
            }

            if (StringHelper.IsNotNull(req.Message1688))
            {
                sql = sql + " and p.Message1688 like '%" + EscapeSqlValue(req.Message1688.Trim()) + "%' ";
            }

            if (StringHelper.IsNotNull(req.ProductTypeCode))
            {
                // "notType" keeps rows with no type or with a type outside the valid
                // CodeProductType codes whose Code differs from UpperCode.
                if (req.ProductTypeCode == "notType")
                {
                    sql += " and (isnull(p.ProductTypeCode,'')='' or  p.ProductTypeCode not in (select a.Code from CodeProductType a where a.IsValid='1' and a.Code!=a.UpperCode)) ";
                }
                else if (req.ProductTypeCodeList != null && req.ProductTypeCodeList.Count > 0)
                {
                    sql = sql + " and p.ProductTypeCode in ('" + string.Join("','", req.ProductTypeCodeList.Select(EscapeSqlValue).ToArray()) + "') ";
                }
            }

            // Fills the column placeholder now that colStr is complete; the result is reused for
            // both the page query and the count query.
            sql = string.Format(sql, colStr);
            #endregion

            #region 组表格需要数据
            // The default sort is newest input first, then by code. A custom field is used only if
            // it passes IsSafeSortField, and it is applied outside the derived table k, so it must
            // name a column in the selected list.
            string tabOrder = " order by InputDate desc,ProductCode ";//定义表格排序
            if (StringHelper.IsNotNull(req.SortField) && IsSafeSortField(req.SortField.Trim()))
            {
                tabOrder = " order by " + req.SortField.Trim() + " " + SafeSortType(req.SortType) + " ";
            }

            // RowNumber numbers the full filtered set in sort order. The page keeps rows in
            // (PageNum-1)*PageSize < RowNumber <= PageNum*PageSize, so PageNum 3 with PageSize 20
            // returns rows 41 to 60.
            string pageSql = " select row_number() over (" + tabOrder + ") as RowNumber, k.* from(" + sql + ")k ";

            //分页
            string tabSql = " select * from ( " + pageSql + ")m where  m.RowNumber > " + ((req.PageNum - 1) * req.PageSize).ToString() + " and m.RowNumber <= " + (req.PageSize * req.PageNum).ToString();
            #endregion

            #region 组查询数量的的Sql
            // Both statements run as one batch, so the DataSet holds the page in Tables[0] and the
            // unpaged total in Tables[1].
            tabSql += "  select  count(1) as Count from(" + sql + ")k ";
            #endregion
            try
            {
                #region 查询数据 

                DataSet resDataSet = bll.GetDataSetAll(tabSql);

                #region 获取符合查询条件的总数量
                // count(1) returns an int column, so the direct cast works; the total ignores
                // paging.
                resp.Total = (int)resDataSet.Tables[1].Rows[0]["Count"];
                #endregion
                resp.List = resDataSet.Tables[0].ToDataList<ProductItem>();



                #endregion
                return resp;
            }
            catch (Exception ex)
            {
                // Rethrows whatever the query raised; unlike UpdateProductSetting, this method
                // does not turn errors into a response.
                throw ex;
            }
        }


        /// <summary>
        /// 查询样本信息列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public DataListResponse<ProductItem> GetProductListNew(QueryProductListRequest req)
        {
            BaseBLL<ProductItem> bll = new BaseBLL<ProductItem>(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), false);

            DataListResponse<ProductItem> resp = new DataListResponse<ProductItem>();

            #region 查询出所有符合条件的Sql拼接

            #region 根据参数设置是否过滤操作人员
            // Here sql gets joins but no WHERE; it is completed twice below, once for the page
            // rows and once for their children.
            string sql = " select {0} from BizProductItem p ";

            bool IsUserin = false;//是否过滤操作人员
            //参数设置： 是否过滤操作人员
            string sqlIscheck = " select ParaValue from SystemParameter where ParaID='IsCheckPermissions' ";
            DataTable dtIscheck = bll.QueryDataTable(sqlIscheck);
            if (dtIscheck != null && dtIscheck.Rows.Count > 0 && dtIscheck.Rows[0][0].ToString().Trim() == "1")
            {
                IsUserin = true;//过滤操作人员
            }
            #endregion


            // Every filter goes into this fragment against alias bp, which stands for any matching
            // product row, parent or child.
            string ChildWhere = "";
            string colStr = @"   p.ImageUrl1,p.ProductCode,p.CName,p.EName,p.ProductTypeCode,p.IsCombo,p.Color,
                                        p.Specs,p.NetWeight,p.GrossWeight,p.WeightUnitCode,p.Length,p.Width,p.Height,p.Volume,p.PackageLength,p.PackageWidth,p.PackageHeight,
                                        p.BoxVolume,p.LengthUnitCode,p.BoxWeight,p.PackingQty,p.BuyPrice,p.BuyPriceUSD,p.PurchasePriceRMB,p.PurchasePriceUSD,p.OtherCost,
                                        p.packaging_cost,p.VendorID,p.VendorSKU,p.VendorPdtLink,p.StoreID,p.WarehouseSKU,p.Brand,p.Model,p.Material,p.Status,p.ABCCode,
                                        p.Label,p.UPC,p.EAN,p.eBayProhibited,p.AmazonProhibited,p.CustomsTitleEN,p.CustomsTitleCN,p.DeclaredValue,p.Ingredients,p.DeptCode,
                                        p.InputUserID,p.PurchaseUserID,p.VolDivisionWeight,p.OpreationUsers,p.SuggestedSellingPriceUSD,p.BoxGauge,p.ParentRecordID,p.PurchasePeriodDays,
                                        p.HSCODE,p.TaxRebateRate,p.Message1688,p.minOrderQty,p.InputDate,p.RecordID,p.ImageServerUPdateTime,p.ImageUPdateTime   ";

            if (req.PageColumnList.Contains("WeightUnit"))
            {
                sql += "  left join CodeWeightUnit w on p.WeightUnitCode=w.Code  ";
                colStr += ",w.Unit as WeightUnit ";
            }
            if (req.PageColumnList.Contains("LengthUnit"))
            {
                sql += "  left join CodeLengthUnit l on p.LengthUnitCode=l.Code  ";
                colStr += ",l.Unit as LengthUnit ";
            }
            if (req.PageColumnList.Contains("VendorName") || req.PageColumnList.Contains("VendorSimpleName"))
            {
                sql += "  left join BizVendor v on p.VendorID=v.VendorID  ";
                colStr += ",v.RecordID as VendorRecordID,v.Name as VendorName,v.SimpleName as VendorSimpleName,v.Purchasers as VendorPurchasers ";
            }
            if (req.PageColumnList.Contains("LabelName"))
            {
                sql += "  left join CodeProductLabel pl on pl.RecordID=p.Label  ";
                colStr += ",pl.Label as LabelName ";
            }


            // Same splitting and OR matching as GetProductList, applied to bp.
            if (StringHelper.IsNotNull(req.ProductCode))
            {
                string[] StrList = req.ProductCode.Trim().Replace("|", ",").Replace("，", ",").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                List<string> ls = new List<string>();
                if (StrList != null && StrList.Length > 0)
                {
                    foreach (string Str in StrList)
                    {
                        ls.Add(" bp.ProductCode like '%" + EscapeSqlValue(Str.Trim()) + "%' ");
                    }
                    ChildWhere = ChildWhere + " and (" + string.Join(" or ", ls.ToArray()) + ") ";
                }
            }

            if (StringHelper.IsNotNull(req.ProductCodeExact))
            {
                string[] StrList = req.ProductCodeExact.Trim().Replace("|", ",").Replace("，", ",").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (StrList != null && StrList.Length > 0)
                {
                    ChildWhere = ChildWhere + " and bp.ProductCode in ('" + string.Join("','", StrList.Select(EscapeSqlValue).ToArray()) + "') ";
                }
            }

            // The parent-code filter uses an EXISTS lookup on the parent row instead of a join, so
            // no extra join is needed for it.
            if (StringHelper.IsNotNull(req.ParentProductCode))
            {
                ChildWhere = ChildWhere + " and exists(select 1 from BizProductItem b where b.RecordID =bp.ParentRecordID  and b.ProductCode like '%" + EscapeSqlValue(req.ParentProductCode.Trim()) + "%') ";
            }

            if (StringHelper.IsNotNull(req.IsCombo))
            {
                if (req.IsCombo.Trim() == "0")
                {
                    ChildWhere += " and exists(select 1 from BizComboProduct where IsValid='1' and PRecordID=bp.RecordID) ";
                }
                else if (req.IsCombo.Trim() == "1")
                {
                    ChildWhere += " and not exists(select 1 from BizComboProduct where IsValid='1' and PRecordID=bp.RecordID) ";
                }
            }

            if (StringHelper.IsNotNull(req.WarehouseSKU))
            {
                ChildWhere = ChildWhere + " and bp.WarehouseSKU like '%" + EscapeSqlValue(req.WarehouseSKU.Trim()) + "%' ";
            }

            if (StringHelper.IsNotNull(req.InputUser))
            {
                ChildWhere = ChildWhere + " and bp.InputUserID = '" + EscapeSqlValue(req.InputUser) + "' ";
            }

            if (StringHelper.IsNotNull(req.ProductCName))
            {
                ChildWhere = ChildWhere + " and bp.CName like '%" + EscapeSqlValue(req.ProductCName.Trim()) + "%' ";
            }

            if (StringHelper.IsNotNull(req.ProductEName))
            {
                ChildWhere = ChildWhere + " and bp.EName like '%" + EscapeSqlValue(req.ProductEName.Trim()) + "%' ";
            }

            if (StringHelper.IsNotNull(req.VendorID))
            {
                ChildWhere = ChildWhere + " and bp.VendorID = '" + EscapeSqlValue(req.VendorID) + "' ";
            }

            if (StringHelper.IsNotNull(req.ABCCode))
            {
                if (req.ABCCode.Trim().ToLower() != "nothing")
                {
                    ChildWhere = ChildWhere + " and bp.ABCCode = '" + EscapeSqlValue(req.ABCCode) + "' ";
                }
                else
                {
                    ChildWhere += " and isnull(bp.ABCCode,'') = '' ";
                }
            }

            if (StringHelper.IsNotNull(req.Specs))
            {
                ChildWhere = ChildWhere + " and bp.Specs like '%" + EscapeSqlValue(req.Specs.Trim()) + "%' ";
            }

            if (StringHelper.IsNotNull(req.InputDateFrom))
            {
                ChildWhere = ChildWhere + " and bp.InputDate >= '" + EscapeSqlValue(req.InputDateFrom.Trim()) + "' ";
            }

            if (StringHelper.IsNotNull(req.InputDateTo))
            {
                ChildWhere = ChildWhere + " and bp.InputDate <= '" + EscapeSqlValue(req.InputDateTo.Trim()) + "' ";
            }

            if (StringHelper.IsNotNull(req.Status))
            {
                ChildWhere = ChildWhere + " and bp.Status = '" + EscapeSqlValue(req.Status) + "' ";
            }

            if (req.Ingredients != null && req.Ingredients.Count > 0)
            {
                List<string> ls = new List<string>();
                foreach (string Str in req.Ingredients)
                {
                    ls.Add(" bp.Ingredients like '%" + EscapeSqlValue(Str) + "%' ");
                }
                ChildWhere = ChildWhere + " and " + string.Join(" and ", ls.ToArray()) + " ";
            }

            if (StringHelper.IsNotNull(req.StoreID))
            {
                if (req.StoreID.Trim().ToLower() != "nothing")
                {
                    ChildWhere = ChildWhere + " and bp.StoreID = '" + EscapeSqlValue(req.StoreID) + "' ";
                }
                else
                {
                    ChildWhere += " and isnull(bp.StoreID,'') = '' ";
                }
            }

            if (StringHelper.IsNotNull(req.VendorSKU))
            {
                ChildWhere = ChildWhere + " and bp.VendorSKU like '%" + EscapeSqlValue(req.VendorSKU.Trim()) + "%' ";
            }

            if (StringHelper.IsNotNull(req.Developer))
            {
                if (req.Developer.Trim().ToLower() != "nothing")
                {
                    ChildWhere = ChildWhere + " and bp.DeptCode = '" + EscapeSqlValue(req.Developer) + "' ";
                }
                else
                {
                    ChildWhere += " and isnull(bp.DeptCode,'') = '' ";
                }
            }

            // Same comma-wrapped user check as in GetProductList, on bp.
            if (IsUserin && !this.tokenResponse.IsRegister)
            {
                ChildWhere = ChildWhere + " and (select charIndex('," + this.tokenResponse.UserID + ",',bp.OpreationUsers)) >0 ";
            }

            if (StringHelper.IsNotNull(req.Message1688))
            {
                ChildWhere = ChildWhere + " and bp.Message1688 like '%" + EscapeSqlValue(req.Message1688.Trim()) + "%' ";
            }

            if (StringHelper.IsNotNull(req.ProductTypeCode))
            {
                if (req.ProductTypeCode == "notType")
                {
                    // ISNULL maps a missing type to empty text before the NOT IN test.
                    ChildWhere += " and isnull(bp.ProductTypeCode,'') not in (select a.Code from CodeProductType a where a.IsValid='1' and a.Code!=a.UpperCode) ";
                }
                else if (req.ProductTypeCodeList != null && req.ProductTypeCodeList.Count > 0)
                {
                    ChildWhere = ChildWhere + " and bp.ProductTypeCode in ('" + string.Join("','", req.ProductTypeCodeList.Select(EscapeSqlValue).ToArray()) + "') ";
                }
            }

            // Each matching row is mapped to its parent when it has one, otherwise to itself, and
            // DISTINCT merges duplicates. Two matching children of one parent thus yield one
            // parent row, so a search that hits only children still lists their parent.
            string listSql = @" select  distinct  (case when b.RecordID is null then bp.RecordID else b.RecordID end) RecordID,
				             (case when b.RecordID is null then bp.ProductCode  else b.ProductCode end) ProductCode,
				             (case when b.RecordID is null then bp.InputDate else b.InputDate end) InputDate  
				             from BizProductItem bp 
				             left join BizProductItem b on bp.ParentRecordID=b.RecordID where bp.IsValid='1' ";

            // Filters apply to bp here, before the mapping to parents, not to the parent rows
            // themselves.
            listSql += ChildWhere;
            #endregion

            #region 组表格需要数据
            // The alias p is shared by the paging step and by the detail queries below, so one
            // ORDER BY text works for both. Both read the matched products' BizProductItem rows, so
            // a sort field may be any of its columns.
            string tabOrder = " order by p.InputDate desc,p.ProductCode ";//定义表格排序
            if (StringHelper.IsNotNull(req.SortField) && IsSafeSortField(req.SortField.Trim()))
            {
                // SortField is prefixed with p., so it must be a bare BizProductItem column name.
                tabOrder = " order by p." + req.SortField.Trim() + " " + SafeSortType(req.SortType) + " ";
            }

            // The page is numbered over BizProductItem rows whose RecordID appears in listSql, so
            // only top-level rows are paged.
            string pageSql = " select row_number() over (" + tabOrder + ") as RowNumber, p.* from BizProductItem p where p.RecordID in (select RecordID from(" + listSql + ")k) ";

            //分页
            string tabSql = " select * into #tmpProduct from ( " + pageSql + ")m where  m.RowNumber > " + ((req.PageNum - 1) * req.PageSize).ToString()
                + " and m.RowNumber <= " + (req.PageSize * req.PageNum).ToString();
            // SELECT INTO returns no result set, so the first table returned is the detail query
            // for the paged rows stored in #tmpProduct, with the page's lookup joins applied.
            tabSql = tabSql +" "+ string.Format(sql, colStr) + " where p.RecordID in (select RecordID from #tmpProduct) " + tabOrder;
            // Children are every row whose ParentRecordID is in the page. They are not narrowed by
            // ChildWhere, so all children of a listed parent are returned.
            tabSql = tabSql +" "+ string.Format(sql, colStr) + " where p.ParentRecordID in (select RecordID from #tmpProduct) " + tabOrder;
            #endregion

            #region 组查询数量的的Sql
            // The total counts distinct parent-level rows from listSql, matching what is paged,
            // not the number of matching child rows.
            tabSql += "  select  count(1) as Count from(" + listSql + ")k ";
            // The temp table is dropped in the same batch once every statement that reads it has
            // run.
            tabSql += " drop table #tmpProduct ";
            #endregion
            try
            {
                #region 查询数据 

                DataSet resDataSet = bll.GetDataSetAll(tabSql);

                #region 获取符合查询条件的总数量
                // Result sets are page rows (0), children (1) and count (2), in the order their
                // SELECT statements appear in the batch.
                resp.Total = (int)resDataSet.Tables[2].Rows[0]["Count"];
                #endregion
                resp.List = resDataSet.Tables[0].ToDataList<ProductItem>();
                List<ProductItem> childs = resDataSet.Tables[1].ToDataList<ProductItem>();

                foreach (ProductItem item in resp.List)
                {
                    // Each child is attached by ParentRecordID. A parent with no children gets
                    // null instead of an empty list.
                    item.children = childs.FindAll(p => p.ParentRecordID == item.RecordID);
                    if (item.children.Count == 0)
                        item.children = null;
                }
                #endregion
                return resp;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its quoted literal: O'Neil becomes
        /// O''Neil. Null stays null, which concatenates as empty text.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Accepts only letters, digits, underscores and dots; "InputDate desc" fails because of
        /// the space, and the default order is then used.
        /// </summary>
        private static bool IsSafeSortField(string field)
        {
            return field != null && Regex.IsMatch(field, @"^[A-Za-z0-9_\.]+$");
        }

        /// <summary>
        /// Returns "asc" or "desc" in lower case, or empty text for null or any other value, which
        /// leaves SQL Server's default ascending order.
        /// </summary>
        private static string SafeSortType(string sortType)
        {
            if (sortType == null)
            {
                return "";
            }
            string type = sortType.Trim().ToLower();
            return type == "asc" || type == "desc" ? type : "";
        }


    }
}
