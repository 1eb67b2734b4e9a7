/*
 * Supplies product imports with lookup tables read from the user database, and turns one imported
 * row into a ProductItem. Each query method builds its SQL, passes tokenResponse.DBconnstr through
 * DefaultFunction.ToDBConneactionDESDecrype to get the connection string, and returns the first
 * table of UserDbHelperSQL.Query. The store and unit lookups alias their columns as DisplayMember
 * and ValueMember with trimmed codes, and the product-type lookup flattens a three-level tree into
 * one indented list. GetImportConvertDic maps import header texts to the column names that
 * DataRowToModelFromImport reads, so a row's columns must carry those names before it is
 * converted. ProductExists and GetProductRecordIDByProductCode look up products by exact
 * ProductCode.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QUASATOR.DAL;
using System.Data;
using System.Data.SqlClient;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Common;

namespace QUASATOR.Business.BaseData
{
    public partial class ProductManageBussiness : BaseBussiness
    {
        /// <summary>
        /// 获取所有的产品类型
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllTypeInfoConnectOnce()
        {
            // Reads every valid product type in OrderID order; UpperCode holds the Code of the
            // parent type and is empty for a top-level type.
            string sqlStr = "select CName,Code,EName,UpperCode from CodeProductType where isvalid='1' order by OrderID";
            // The stored connection string is passed through ToDBConneactionDESDecrype on every
            // call, and Tables[0] is the single result set of the query.
            DataTable dtPdt = UserDbHelperSQL.Query(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sqlStr).Tables[0];

            // Clone copies only the column schema, so the result table starts empty and receives
            // rows in display order below, each via its ItemArray values.
            DataTable dtCatClone = dtPdt.Clone();
            // Only rows whose UpperCode equals the empty string are roots; Select without a sort
            // expression keeps the rows in the order they were loaded, which is OrderID order
            // here.
            DataRow[] selectedPdt = dtPdt.Select("UpperCode=''");
            foreach (DataRow parentRow in selectedPdt)
            {
                // The parent is added before its children so that each branch follows its own root
                // in the flattened list.
                dtCatClone.Rows.Add(parentRow.ItemArray);
                // Children are found by matching their UpperCode to this parent's Code, so the
                // order within a level is again OrderID order.
                DataRow[] SubCat = dtPdt.Select("UpperCode='" + parentRow["Code"].ToString() + "'");
                foreach (DataRow subrow in SubCat)
                {
                    // The prefix is written into the source row before ItemArray is copied, so the
                    // copy carries the indented name; Code is left untouched so the next Select by
                    // Code still matches. Example: a child named "Bag" becomes "----Bag" in both
                    // CName and EName.
                    subrow["CName"] = "----" + subrow["CName"].ToString();
                    subrow["EName"] = "----" + subrow["EName"].ToString();
                    dtCatClone.Rows.Add(subrow.ItemArray);
                    // Grandchildren are the third and last level searched; a row whose parent is
                    // itself a grandchild is never added to the result.
                    DataRow[] SubCat1 = dtPdt.Select("UpperCode='" + subrow["Code"].ToString() + "'");
                    foreach (DataRow subCat1row in SubCat1)
                    {
                        // Grandchildren get eight dashes, e.g. "Strap" becomes "--------Strap", so
                        // each level is visibly indented under the one above.
                        subCat1row["CName"] = "--------" + subCat1row["CName"].ToString();
                        subCat1row["EName"] = "--------" + subCat1row["EName"].ToString();
                        dtCatClone.Rows.Add(subCat1row.ItemArray);
                    }
                }
            }
            // Order of the result: root, its first child, that child's grandchildren, its next
            // child, and so on, then the next root.
            return dtCatClone;

        }

        public DataTable GetImportStore()
        {
            // Store lookup for import: Name is shown and the Code, trimmed on both sides, is the
            // value, sorted by SortID then Code.
            string sqlStr = "select Name AS DisplayMember,rtrim(ltrim(Code)) AS ValueMember from CodeStore where IsValid='1' order by SortID,Code ";
            return UserDbHelperSQL.Query(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sqlStr).Tables[0];
        }

        public DataTable GetProductLabelKeyValList()
        {
            // Two-column label list, newest first by InputDate.
            string strSql = "select RecordID,Label from CodeProductLabel order by InputDate desc ";
            return UserDbHelperSQL.Query(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString()).Tables[0];
        }

        public DataTable GetProductLabelList()
        {
            // Same rows and order as GetProductLabelKeyValList, plus the user and date each label
            // was entered.
            string strSql = "select RecordID,Label,InputUserID,InputDate from CodeProductLabel order by InputDate desc ";
            return UserDbHelperSQL.Query(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 获取产品单位供导入数据使用
        /// </summary>
        /// <returns></returns>
        public DataTable GetImportProductUnit()
        {
            // Valid product units with trimmed codes; there is no ORDER BY, so row order is left
            // to the database.
            string sqlStr = "select CName AS DisplayMember,rtrim(ltrim(Code)) AS ValueMember from CodeProductUnit where IsValid='1'";
            return UserDbHelperSQL.Query(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sqlStr).Tables[0];
        }

        public DataTable GetImportLengthUnit()
        {
            // Same DisplayMember/ValueMember shape as the product unit lookup, for length units.
            string sqlStr = "select Unit AS DisplayMember,rtrim(ltrim(Code)) AS ValueMember from CodeLengthUnit where IsValid='1'";
            return UserDbHelperSQL.Query(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sqlStr).Tables[0];
        }

        public DataTable GetImportWeightUnit()
        {
            // Same shape again for weight units, with trimmed codes and unspecified row order.
            string sqlStr = "select Unit AS DisplayMember,rtrim(ltrim(Code)) AS ValueMember from CodeWeightUnit where IsValid='1'";
            return UserDbHelperSQL.Query(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sqlStr).Tables[0];
        }

        /// <summary>
        /// 获取具有指定公司指定权限的用户
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <param name="PrivilegeID"></param>
        /// <returns></returns>
        public DataTable GetUserByPrivilegeID(string CompanyID,string PrivilegeID)
        {
            // Both values are bound as parameters rather than spliced into the SQL text.
            SqlParameter[] parameters ={
                new SqlParameter("@CompanyID",CompanyID),
                                       new SqlParameter("@PrivilegeID",PrivilegeID)};
            StringBuilder strSql = new StringBuilder();
            // The user list is the union of three sets of UserIDs, filtered afterwards by validity
            // and company.
            strSql.Append(" select UserID,UserName from SystemUser \n");
            strSql.Append(" where UserID in( \n");
            // First set: users granted the privilege directly.
            strSql.Append(" select UserID from SystemUserPrivilege where PrivilegeID=@PrivilegeID \n");
            // Second set: registered users of the company, included whatever privileges they hold.
            strSql.Append(" union select UserID from SystemUser where CompanyID=@CompanyID and IsRegister='1' \n");
            // Third set: users holding a role whose privilege code equals the same @PrivilegeID;
            // this literal starts with "union" at once and relies on the previous piece ending in
            // "\n" so the keywords do not run together.
            strSql.Append(@"union
                             select distinct a.UserID From SystemRoleUser a inner join SystemRolePrivilege b on a.RoleID=b.PRecordID
                            where b.PrivilegeCode=@PrivilegeID ");
            // The outer filter keeps only valid users of the given company, so a user who holds
            // the privilege but belongs to another company is dropped; UNION also removes
            // duplicates, so each user appears once.
            strSql.Append(" ) and IsValid='1' and CompanyID=@CompanyID \n");
            strSql.Append(" order by UserName \n");
            // Result columns are UserID and UserName, sorted by UserName.
            return UserDbHelperSQL.Query(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters).Tables[0];
        }

        /// <summary>
        /// 获取导入开明细列名对应的ProductItem字段名对应关系字典
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetImportConvertDic()
        {

            // Indexer assignment is used, so a repeated key would overwrite the earlier value
            // instead of throwing.
            Dictionary<String, string> colDic = new Dictionary<string, string>();
            // Keys must match the import header text exactly, including any bracketed unit such as
            // "(天)" or "(RMB)"; values are the column names that DataRowToModelFromImport looks
            // up.
            colDic["产品编号"] = "ProductCode";
            colDic["产品名称"] = "CName";
            colDic["中文名称"] = "EName";
            colDic["父产品编号"] = "ParentRecordID";
            colDic["规格"] = "Specs";
            colDic["产品分类"] = "ProductTypeCode";
            colDic["供应商编号"] = "VendorID";
            colDic["供应商料号"] = "VendorSKU";
            colDic["供应商产品链接"] = "VendorPdtLink";
            colDic["采购周期(天)"] = "PurchasePeriodDays";
            // The store header maps to StoreID; DataRowToModelFromImport copies that column's
            // text, trimmed, into model.StoreID without any lookup of its own.
            colDic["默认仓库名称"] = "StoreID";
            colDic["仓库SKU"] = "WarehouseSKU";
            colDic["ABC码"] = "ABCcode";
            colDic["净重"] = "NetWeight";
            colDic["重量单位"] = "WeightUnitCode";
            // DataRowToModelFromImport sets IsCombo only when this column's trimmed text is
            // exactly "1".
            colDic["是否是组合品"] = "IsCombo";
            colDic["采购价(RMB)"] = "PurchasePriceRMB";
            colDic["采购价(USD)"] = "PurchasePriceUSD";
            colDic["产品成本(RMB)"] = "BuyPrice";
            colDic["产品成本(USD)"] = "BuyPriceUSD";
            colDic["包装成本(RMB)"] = "packaging_cost";
            colDic["其它成本(RMB)"] = "OtherCost";
            colDic["退税率"] = "TaxRebateRate";
            colDic["建议销售价(USD)"] = "SuggestedSellingPriceUSD";
            colDic["成本备注"] = "CostRemark";
            colDic["毛重"] = "GrossWeight";
            colDic["产品长度"] = "Length";
            colDic["产品宽度"] = "Width";
            colDic["产品高度"] = "Height";
            colDic["包装长度"] = "PackageLength";
            colDic["包装宽度"] = "PackageWidth";
            colDic["包装高度"] = "PackageHeight";
            colDic["包装箱重"] = "BoxWeight";
            colDic["长度单位"] = "LengthUnitCode";
            colDic["体积重"] = "VolDivisionWeight";
            colDic["颜色"] = "Color";
            colDic["材质"] = "Material";
            colDic["品牌"] = "Brand";
            colDic["型号"] = "Model";
            colDic["单位"] = "UnitCode";
            colDic["报关英文名称"] = "CustomsTitleEN";
            colDic["报关中文名称"] = "CustomsTitleCN";
            colDic["申报价值"] = "DeclaredValue";
            colDic["报关重量(g)"] = "DeclaredWeight";
            colDic["成分"] = "Ingredients";
            colDic["海关编码"] = "HSCODE";
            colDic["装箱数量"] = "PackingQty";
            colDic["UPC"] = "UPC";
            colDic["EAN"] = "EAN";
            colDic["标题"] = "ListingTitle";
            // TitleKeywords is read by DataRowToModelFromImport into model.Keywords, not a
            // property of the same name.
            colDic["标题关键词"] = "TitleKeywords";
            colDic["描述"] = "Description";
            colDic["特征"] = "Features";
            colDic["规格描述"] = "Specification";
            colDic["包裹内容"] = "PackageContents";
            colDic["图片1"] = "ImageUrl1";
            colDic["图片2"] = "ImageUrl2";
            colDic["图片3"] = "ImageUrl3";
            colDic["图片4"] = "ImageUrl4";
            colDic["图片5"] = "ImageUrl5";
            colDic["图片6"] = "ImageUrl6";
            colDic["图片7"] = "ImageUrl7";
            colDic["图片8"] = "ImageUrl8";
            colDic["图片9"] = "ImageUrl9";
            colDic["图片10"] = "ImageUrl10";
            colDic["图片11"] = "ImageUrl11";
            colDic["图片12"] = "ImageUrl12";
            colDic["款式一名称"] = "Style1AttrName";
            colDic["款式一值"] = "Style1";
            colDic["款式二名称"] = "Style2AttrName";
            colDic["款式二值"] = "Style2";
            colDic["款式三名称"] = "Style3AttrName";
            colDic["款式三值"] = "Style3";
            colDic["eBay产品分类编号"] = "EbayCategoryID";
            colDic["Amazon产品分类编号"] = "AmazonCategoryID";
            colDic["AmazonItemType"] = "AmazonItemType";
            colDic["AmazonKeyword1"] = "AmazonKeyword1";
            colDic["AmazonKeyword2"] = "AmazonKeyword2";
            colDic["AmazonKeyword3"] = "AmazonKeyword3";
            colDic["AmazonKeyword4"] = "AmazonKeyword4";
            colDic["AmazonKeyword5"] = "AmazonKeyword5";
            colDic["AmazonBulletPoint1"] = "AmazonBulletPoint1";
            colDic["AmazonBulletPoint2"] = "AmazonBulletPoint2";
            colDic["AmazonBulletPoint3"] = "AmazonBulletPoint3";
            colDic["AmazonBulletPoint4"] = "AmazonBulletPoint4";
            colDic["AmazonBulletPoint5"] = "AmazonBulletPoint5";
            colDic["状态"] = "Status";
            // DeptCode and PurchaseUserID are the targets here; DataRowToModelFromImport also
            // accepts Developer and PurchaseUser columns for the same two properties.
            colDic["开发员"] = "DeptCode";
            // InputDate text is parsed with DateTime.Parse by DataRowToModelFromImport, so it must
            // be a date the current culture can read.
            colDic["开发时间"] = "InputDate";
            colDic["采购员"] = "PurchaseUserID";
            colDic["电池类型"] = "BatteryType";
            colDic["电池容量(mAH)"] = "BatteryCapacity";
            colDic["电池电压(V)"] = "BatteryVoltage";
            colDic["电池瓦时数(W)"] = "BatteryWattHour";
            colDic["充电时间"] = "BatteryChargingTime";
            colDic["续航时间"] = "BatteryLifeTime";
            colDic["充电操作指示"] = "BatteryChargingInstruct";
            colDic["电池相关认证"] = "BatteryQualify";
            colDic["电池数量"] = "BatteryNumber";
            colDic["产品类目"] = "CertifyCategory";
            colDic["认证"] = "Certifications";
            colDic["涉及类目审核"] = "CategoryAuditInvolved";
            colDic["类目审核检测认证"] = "CategoryAuditCertify";
            colDic["质量与安全认证"] = "QSCertify";
            colDic["厂家验厂认证"] = "FactoryCertify";
            colDic["其他认证"] = "OtherCertify";
            colDic["质检方式"] = "QCMethod";
            colDic["质检注意事项"] = "QCPrecautions";
            colDic["产品标签"] = "Label";
            colDic["用途"] = "ProductUse";
            colDic["产品箱规"] = "BoxGauge";
            colDic["最小起订量"] = "MinOrderQty";
            colDic["1688留言"] = "Message1688";
            colDic["包装要求及配件标准"] = "PackagingRequireMents";
            colDic["清关编码"] = "ClearanceCode";
            colDic["清关价值"] = "ClearanceValue";
            // A new dictionary is built on every call, so a caller may change its copy freely.
            return colDic;


        }

        /// <summary>
        /// 导入数据单行数据转换为商品Model对象
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public ProductItem DataRowToModelFromImport(DataRow row)
        {
            // A null row yields a model holding only ProductItem's default values.
            ProductItem model = new ProductItem();
            if (row != null)
            {
                // Developer and PurchaseUser are optional columns read first; the DeptCode and
                // PurchaseUserID columns read later overwrite them when non-empty.
                if (row.Table.Columns.Contains("Developer") && row["Developer"] != null)
                {
                    model.DeptCode = row["Developer"].ToString().Trim();
                }



                if (row.Table.Columns.Contains("PurchaseUser") && row["PurchaseUser"] != null)
                {
                    model.PurchaseUserID = row["PurchaseUser"].ToString().Trim();
                }

                // Columns read without Columns.Contains must exist or the DataRow indexer throws;
                // an empty cell holds DBNull, whose ToString gives "", so such string properties
                // receive an empty string.
                if (row["VendorID"] != null)
                { model.VendorID = row["VendorID"].ToString().Trim(); }
                // ProductCode and the other plain text fields are copied untrimmed, unlike
                // VendorID; " P001" keeps its leading space.
                if (row["ProductCode"] != null)
                { model.ProductCode = row["ProductCode"].ToString(); }
                if (row["CName"] != null)
                { model.CName = row["CName"].ToString(); }
                if (row["EName"] != null)
                { model.EName = row["EName"].ToString(); }
                if (row["Specs"] != null)
                { model.Specs = row["Specs"].ToString(); }
                // Numeric cells are skipped when empty, leaving the model's default; otherwise
                // decimal.Parse uses the current culture and throws FormatException on text such
                // as "abc".
                if (row["NetWeight"] != null && row["NetWeight"].ToString() != "")
                { model.NetWeight = decimal.Parse(row["NetWeight"].ToString()); }
                if (row["Length"] != null && row["Length"].ToString() != "")
                { model.Length = decimal.Parse(row["Length"].ToString()); }
                if (row["Width"] != null && row["Width"].ToString() != "")
                { model.Width = decimal.Parse(row["Width"].ToString()); }
                if (row["Height"] != null && row["Height"].ToString() != "")
                { model.Height = decimal.Parse(row["Height"].ToString()); }
                if (row["Color"] != null)
                { model.Color = row["Color"].ToString(); }
                if (row["Description"] != null)
                { model.Description = row["Description"].ToString(); }
                if (row["Features"] != null)
                { model.Features = row["Features"].ToString(); }
                if (row["Specification"] != null)
                { model.Specification = row["Specification"].ToString(); }

                if (row["PackageContents"] != null)
                { model.PackageContents = row["PackageContents"].ToString(); }
                if (row["ImageUrl1"] != null)
                { model.ImageUrl1 = row["ImageUrl1"].ToString(); }
                if (row["ImageUrl2"] != null)
                { model.ImageUrl2 = row["ImageUrl2"].ToString(); }
                if (row["ImageUrl3"] != null)
                { model.ImageUrl3 = row["ImageUrl3"].ToString(); }
                if (row["ImageUrl4"] != null)
                { model.ImageUrl4 = row["ImageUrl4"].ToString(); }
                if (row["ImageUrl5"] != null)
                { model.ImageUrl5 = row["ImageUrl5"].ToString(); }

                if (row["ImageUrl6"] != null)
                { model.ImageUrl6 = row["ImageUrl6"].ToString(); }
                if (row["ImageUrl7"] != null)
                { model.ImageUrl7 = row["ImageUrl7"].ToString(); }
                if (row["ImageUrl8"] != null)
                { model.ImageUrl8 = row["ImageUrl8"].ToString(); }
                if (row["ImageUrl9"] != null)
                { model.ImageUrl9 = row["ImageUrl9"].ToString(); }
                if (row["ImageUrl10"] != null)
                { model.ImageUrl10 = row["ImageUrl10"].ToString(); }

                if (row["ImageUrl11"] != null)
                { model.ImageUrl11 = row["ImageUrl11"].ToString(); }

                if (row["ImageUrl12"] != null)
                { model.ImageUrl12 = row["ImageUrl12"].ToString(); }

                if (row["UPC"] != null)
                { model.UPC = row["UPC"].ToString(); }
                if (row["EAN"] != null)
                { model.EAN = row["EAN"].ToString(); }
                // Purchase price in RMB and product cost are column-required here but may be
                // empty.
                if (row["PurchasePriceRMB"] != null && row["PurchasePriceRMB"].ToString() != "")
                { model.PurchasePriceRMB = decimal.Parse(row["PurchasePriceRMB"].ToString()); }
                if (row["BuyPrice"] != null && row["BuyPrice"].ToString() != "")
                { model.BuyPrice = decimal.Parse(row["BuyPrice"].ToString()); }

                // BuyPriceUSD is optional as a column, while PurchasePriceUSD below must be
                // present.
                if (row.Table.Columns.Contains("BuyPriceUSD") && row["BuyPriceUSD"] != null && row["BuyPriceUSD"].ToString() != "")
                { model.BuyPriceUSD = decimal.Parse(row["BuyPriceUSD"].ToString()); }

                if (row["PurchasePriceUSD"] != null && row["PurchasePriceUSD"].ToString() != "")
                { model.PurchasePriceUSD = decimal.Parse(row["PurchasePriceUSD"].ToString()); }

                // Style values and their attribute names are six required text columns, copied as
                // they stand.
                if (row["Style1"] != null)
                { model.Style1 = row["Style1"].ToString(); }

                if (row["Style1AttrName"] != null)
                { model.Style1AttrName = row["Style1AttrName"].ToString(); }

                if (row["Style2"] != null)
                { model.Style2 = row["Style2"].ToString(); }

                if (row["Style2AttrName"] != null)
                { model.Style2AttrName = row["Style2AttrName"].ToString(); }

                if (row["Style3"] != null)
                { model.Style3 = row["Style3"].ToString(); }

                if (row["Style3AttrName"] != null)
                { model.Style3AttrName = row["Style3AttrName"].ToString(); }


                // ParentRecordID receives the raw text of its column; no lookup from product code
                // to record ID happens here.
                if (row["ParentRecordID"] != null)
                { model.ParentRecordID = row["ParentRecordID"].ToString(); }
                if (row["ListingTitle"] != null)
                { model.ListingTitle = row["ListingTitle"].ToString(); }
                if (row["GrossWeight"] != null && row["GrossWeight"].ToString() != "")
                { model.GrossWeight = decimal.Parse(row["GrossWeight"].ToString()); }
                if (row["PackageLength"] != null && row["PackageLength"].ToString() != "")
                { model.PackageLength = decimal.Parse(row["PackageLength"].ToString()); }
                if (row["PackageWidth"] != null && row["PackageWidth"].ToString() != "")
                { model.PackageWidth = decimal.Parse(row["PackageWidth"].ToString()); }
                if (row["PackageHeight"] != null && row["PackageHeight"].ToString() != "")
                { model.PackageHeight = decimal.Parse(row["PackageHeight"].ToString()); }
                // Unit codes are copied untrimmed, while the lookup tables above return trimmed
                // codes.
                if (row["LengthUnitCode"] != null)
                { model.LengthUnitCode = row["LengthUnitCode"].ToString(); }
                if (row["WeightUnitCode"] != null)
                { model.WeightUnitCode = row["WeightUnitCode"].ToString(); }
                if (row["ProductTypeCode"] != null)
                { model.ProductTypeCode = row["ProductTypeCode"].ToString(); }
                if (row["EbayCategoryID"] != null)
                { model.EbayCategoryID = row["EbayCategoryID"].ToString(); }
                if (row["AmazonCategoryID"] != null)
                { model.AmazonCategoryID = row["AmazonCategoryID"].ToString(); }

                if (row["AmazonItemType"] != null)
                { model.AmazonItemType = row["AmazonItemType"].ToString(); }

                if (row["AmazonKeyword1"] != null)
                { model.AmazonKeyword1 = row["AmazonKeyword1"].ToString(); }

                if (row["AmazonKeyword2"] != null)
                { model.AmazonKeyword2 = row["AmazonKeyword2"].ToString(); }

                if (row["AmazonKeyword3"] != null)
                { model.AmazonKeyword3 = row["AmazonKeyword3"].ToString(); }

                if (row["AmazonKeyword4"] != null)
                { model.AmazonKeyword4 = row["AmazonKeyword4"].ToString(); }

                if (row["AmazonKeyword5"] != null)
                { model.AmazonKeyword5 = row["AmazonKeyword5"].ToString(); }

                if (row["AmazonBulletPoint1"] != null)
                { model.AmazonBulletPoint1 = row["AmazonBulletPoint1"].ToString(); }

                if (row["AmazonBulletPoint2"] != null)
                { model.AmazonBulletPoint2 = row["AmazonBulletPoint2"].ToString(); }

                if (row["AmazonBulletPoint3"] != null)
                { model.AmazonBulletPoint3 = row["AmazonBulletPoint3"].ToString(); }

                if (row["AmazonBulletPoint4"] != null)
                { model.AmazonBulletPoint4 = row["AmazonBulletPoint4"].ToString(); }

                if (row["AmazonBulletPoint5"] != null)
                { model.AmazonBulletPoint5 = row["AmazonBulletPoint5"].ToString(); }

                // Customs titles are optional columns.
                if (row.Table.Columns.Contains("CustomsTitleCN") && row["CustomsTitleCN"] != null)
                { model.CustomsTitleCN = row["CustomsTitleCN"].ToString(); }

                if (row.Table.Columns.Contains("CustomsTitleEN") && row["CustomsTitleEN"] != null)
                { model.CustomsTitleEN = row["CustomsTitleEN"].ToString(); }

                // No null test is needed because a DBNull cell's ToString is "", which the empty
                // check skips.
                if (row.Table.Columns.Contains("DeclaredValue") && row["DeclaredValue"].ToString().Trim() != "")
                { model.DeclaredValue = decimal.Parse(row["DeclaredValue"].ToString().Trim()); }

                // Only the exact trimmed text "1" sets IsCombo; "true", "Y" or "0" all leave the
                // model's default.
                if (row.Table.Columns.Contains("IsCombo") && row["IsCombo"] != null && row["IsCombo"].ToString().Trim() == "1")
                { model.IsCombo = true; }


                // TitleKeywords must exist as a column; its trimmed text goes into model.Keywords.
                if (row["TitleKeywords"] != DBNull.Value && row["TitleKeywords"] != null)
                { model.Keywords = row["TitleKeywords"].ToString().Trim(); }

                // Optional column: checked for existence first, then skipped when the cell is
                // DBNull.
                if (row.Table.Columns.Contains("WarehouseSKU"))
                {
                    if (row["WarehouseSKU"] != DBNull.Value && row["WarehouseSKU"] != null)
                    { model.WarehouseSKU = row["WarehouseSKU"].ToString().Trim(); }
                }

                if (row.Table.Columns.Contains("VendorPdtLink"))
                {
                    if (row["VendorPdtLink"] != DBNull.Value && row["VendorPdtLink"] != null)
                    { model.VendorPdtLink = row["VendorPdtLink"].ToString().Trim(); }
                }


                // Declared weight is parsed as decimal from the trimmed text when present and
                // non-empty.
                if (row.Table.Columns.Contains("DeclaredWeight") && row["DeclaredWeight"].ToString().Trim() != "")
                { model.DeclaredWeight = decimal.Parse(row["DeclaredWeight"].ToString().Trim()); }

                // VendorSKU is copied untrimmed when the column exists and the cell is not DBNull.
                if (row.Table.Columns.Contains("VendorSKU"))
                {
                    if (row["VendorSKU"] != DBNull.Value)
                    { model.VendorSKU = row["VendorSKU"].ToString(); }
                }

                // Material must exist as a column; a DBNull cell leaves the model's default.
                if (row["Material"] != DBNull.Value)
                {
                    model.Material = row["Material"].ToString().Trim();
                }
                #region
                // int.Parse rejects fractional text, so "3.5" days throws FormatException.
                if (row.Table.Columns.Contains("PurchasePeriodDays") && row["PurchasePeriodDays"].ToString().Trim() != "")
                { model.PurchasePeriodDays = int.Parse(row["PurchasePeriodDays"].ToString().Trim()); }

                if (row.Table.Columns.Contains("StoreID") && row["StoreID"].ToString().Trim() != "")
                { model.StoreID = row["StoreID"].ToString().Trim(); }



                // The column is spelled ABCcode while the model property is ABCCode.
                if (row.Table.Columns.Contains("ABCcode") && row["ABCcode"].ToString().Trim() != "")
                { model.ABCCode = row["ABCcode"].ToString().Trim(); }

                if (row.Table.Columns.Contains("packaging_cost") && row["packaging_cost"].ToString().Trim() != "")
                { model.packaging_cost = decimal.Parse(row["packaging_cost"].ToString().Trim()); }

                if (row.Table.Columns.Contains("OtherCost") && row["OtherCost"].ToString().Trim() != "")
                { model.OtherCost = decimal.Parse(row["OtherCost"].ToString().Trim()); }


                if (row.Table.Columns.Contains("TaxRebateRate") && row["TaxRebateRate"].ToString().Trim() != "")
                { model.TaxRebateRate = decimal.Parse(row["TaxRebateRate"].ToString().Trim()); }


                // Volume is read when present even though GetImportConvertDic has no header mapped
                // to it.
                if (row.Table.Columns.Contains("Volume") && row["Volume"].ToString().Trim() != "")
                { model.Volume = decimal.Parse(row["Volume"].ToString().Trim()); }

                if (row.Table.Columns.Contains("VolDivisionWeight") && row["VolDivisionWeight"].ToString().Trim() != "")
                { model.VolDivisionWeight = decimal.Parse(row["VolDivisionWeight"].ToString().Trim()); }

                if (row.Table.Columns.Contains("Brand") && row["Brand"].ToString().Trim() != "")
                { model.Brand = row["Brand"].ToString().Trim(); }

                if (row.Table.Columns.Contains("Model") && row["Model"].ToString().Trim() != "")
                { model.Model = row["Model"].ToString().Trim(); }
                if (row.Table.Columns.Contains("UnitCode") && row["UnitCode"].ToString().Trim() != "")
                { model.UnitCode = row["UnitCode"].ToString().Trim(); }

                #region


                if (row.Table.Columns.Contains("Ingredients") && row["Ingredients"].ToString().Trim() != "")
                { model.Ingredients = row["Ingredients"].ToString().Trim(); }

                if (row.Table.Columns.Contains("HSCODE") && row["HSCODE"].ToString().Trim() != "")
                { model.HSCODE = row["HSCODE"].ToString().Trim(); }

                // Status must be integer text such as "1"; any other text throws.
                if (row.Table.Columns.Contains("Status") && row["Status"].ToString().Trim() != "")
                { model.Status = int.Parse(row["Status"].ToString().Trim()); }

                // DateTime.Parse follows the current culture, so "03/04/2024" may read as March or
                // April; an absent or empty column keeps the model's default date.
                if (row.Table.Columns.Contains("InputDate") && row["InputDate"].ToString().Trim() != "")
                { model.InputDate = DateTime.Parse(row["InputDate"].ToString().Trim()); }


                if (row.Table.Columns.Contains("PackingQty") && row["PackingQty"].ToString().Trim() != "")
                { model.PackingQty = int.Parse(row["PackingQty"].ToString().Trim()); }

                // Example: Developer "D01" and an empty DeptCode leave DeptCode "D01"; DeptCode
                // "D02" replaces it.
                if (row.Table.Columns.Contains("DeptCode") && row["DeptCode"].ToString().Trim() != "")
                { model.DeptCode = row["DeptCode"].ToString().Trim(); }

                if (row.Table.Columns.Contains("PurchaseUserID") && row["PurchaseUserID"].ToString().Trim() != "")
                { model.PurchaseUserID = row["PurchaseUserID"].ToString().Trim(); }

                if (row.Table.Columns.Contains("BoxWeight") && row["BoxWeight"].ToString().Trim() != "")
                { model.BoxWeight = decimal.Parse(row["BoxWeight"].ToString().Trim()); }

                if (row.Table.Columns.Contains("BoxGauge") && row["BoxGauge"].ToString().Trim() != "")
                { model.BoxGauge = row["BoxGauge"].ToString().Trim(); }

                if (row.Table.Columns.Contains("ProductUse") && row["ProductUse"].ToString().Trim() != "")
                { model.ProductUse = row["ProductUse"].ToString().Trim(); }

                if (row.Table.Columns.Contains("CostRemark") && row["CostRemark"].ToString().Trim() != "")
                { model.CostRemark = row["CostRemark"].ToString().Trim(); }

                // The column MinOrderQty fills the property spelled minOrderQty, parsed as an
                // integer.
                if (row.Table.Columns.Contains("MinOrderQty") && row["MinOrderQty"].ToString().Trim() != "")
                { model.minOrderQty = int.Parse(row["MinOrderQty"].ToString().Trim()); } 
                #endregion

                #region 电池字段

                // Battery fields: the empty test uses trimmed text but strings are stored
                // untrimmed; decimal.Parse tolerates leading and trailing spaces.
                if (row.Table.Columns.Contains("BatteryType") && row["BatteryType"].ToString().Trim() != "")
                { model.BatteryType = row["BatteryType"].ToString(); }

                if (row.Table.Columns.Contains("BatteryCapacity") && row["BatteryCapacity"].ToString().Trim() != "")
                { model.BatteryCapacity = decimal.Parse(row["BatteryCapacity"].ToString()); }

                if (row.Table.Columns.Contains("BatteryVoltage") && row["BatteryVoltage"].ToString().Trim() != "")
                { model.BatteryVoltage = decimal.Parse(row["BatteryVoltage"].ToString()); }

                if (row.Table.Columns.Contains("BatteryWattHour") && row["BatteryWattHour"].ToString().Trim() != "")
                { model.BatteryWattHour = decimal.Parse(row["BatteryWattHour"].ToString()); }

                if (row.Table.Columns.Contains("BatteryChargingTime") && row["BatteryChargingTime"].ToString().Trim() != "")
                { model.BatteryChargingTime = row["BatteryChargingTime"].ToString(); }

                if (row.Table.Columns.Contains("BatteryLifeTime") && row["BatteryLifeTime"].ToString().Trim() != "")
                { model.BatteryLifeTime = row["BatteryLifeTime"].ToString(); }

                if (row.Table.Columns.Contains("BatteryChargingInstruct") && row["BatteryChargingInstruct"].ToString().Trim() != "")
                { model.BatteryChargingInstruct = row["BatteryChargingInstruct"].ToString(); }

                if (row.Table.Columns.Contains("BatteryQualify") && row["BatteryQualify"].ToString().Trim() != "")
                { model.BatteryQualify = row["BatteryQualify"].ToString(); }

                // Battery count is parsed as an integer from the trimmed text.
                if (row.Table.Columns.Contains("BatteryNumber") && row["BatteryNumber"].ToString().Trim() != "")
                { model.BatteryNumber = int.Parse(row["BatteryNumber"].ToString().Trim()); } 
                #endregion

                // These text fields are stored untrimmed once the trimmed text is non-empty.
                if (row.Table.Columns.Contains("Message1688") && row["Message1688"].ToString().Trim() != "")
                { model.Message1688 = row["Message1688"].ToString(); }

                if (row.Table.Columns.Contains("PackagingRequireMents") && row["PackagingRequireMents"].ToString().Trim() != "")
                { model.PackagingRequireMents = row["PackagingRequireMents"].ToString(); }

                if (row.Table.Columns.Contains("ClearanceCode") && row["ClearanceCode"].ToString().Trim() != "")
                { model.ClearanceCode = row["ClearanceCode"].ToString(); } 
                #endregion

                // Clearance value is parsed as decimal like the other optional amounts.
                if (row.Table.Columns.Contains("ClearanceValue") && row["ClearanceValue"].ToString().Trim() != "")
                { model.ClearanceValue = decimal.Parse(row["ClearanceValue"].ToString()); }
            }
            return model;
        }

        /// <summary>
        ///根据产品编码获取产品RecordID
        /// </summary>
        /// <param name="productcode"></param>
        /// <returns></returns>
        public DataTable GetProductRecordIDByProductCode(string productcode)
        {
            SqlParameter[] param ={
                new SqlParameter("@ProductCode",productcode)
            };
            // Returns every row with that exact ProductCode; the table is empty when none match.
            return UserDbHelperSQL.Query(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), "select RecordID from BizProductItem where ProductCode=@ProductCode ", param).Tables[0];
        }

        /// <summary>
        /// 判断产品编码是否已存在
        /// </summary>
        /// <param name="ProductCode"></param>
        /// <returns></returns>
        public bool ProductExists(string ProductCode)
        {
            // Counts products with the given code by exact match through a bound parameter.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from BizProductItem");
            strSql.Append(" where  ProductCode=@ProductCode ");
            SqlParameter[] parameters ={
                                       new SqlParameter("@ProductCode",ProductCode)};

            // The count query and parameters go to UserDbHelperSQL.Exists, whose result is
            // returned directly.
            return UserDbHelperSQL.Exists(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);

        }
    }
}
