/*
 * Provides two things: a three-level product type tree for selection, and batch editing of
 * BizProductItem rows. BatchEditProduct builds one SQL script from the fields that are set on a
 * ProductItem. The script first inserts change-log rows that read the old values, then runs one
 * UPDATE with only the supplied columns, then recalculates derived values and adds a SystemLog
 * entry. The whole script runs in a single ExecuteSql call. Every IN list of record IDs is built
 * by JoinRecordIds. Each database call uses the connection string from the shared tokenResponse,
 * and BatchEditProduct also reads the current HTTP request.
 */
using QUASATOR.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using QUASATOR.Common;
using System.Web;
using Newtonsoft.Json;
using QUASATOR.Model;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Model.Response;


namespace QUASATOR.Business.BaseData
{
    public partial class ProductManageBussiness : BaseBussiness
    {
        #region 查询产品类型树结构数据源


        /// <summary>
        /// 查询产品类型树结构数据源
        /// </summary>
        /// <returns></returns>
        public DataListResponse<ProductTypeTreeSelectNode> GetProductTypeTreeSelectNodeList()
        {
            // Top-level nodes are the valid product types whose UpperCode is empty or NULL, taken
            // in OrderID order. Their title and value come from CName and Code.
            DataListResponse<ProductTypeTreeSelectNode> result = new DataListResponse<ProductTypeTreeSelectNode>();
                //查询产品类型下拉列表数据源            
                string sql = @"select CName as title,Code as value from CodeProductType where (UpperCode='' or UpperCode is null) and isvalid='1'  order by OrderID";
                // The connection string is rebuilt from tokenResponse.DBconnstr through
                // ToDBConneactionDESDecrype on every call. Only the first table of the result set
                // is mapped.
                result.List = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql).Tables[0].ToDataList<ProductTypeTreeSelectNode>();
                foreach (var item in result.List)
                {
                    // Each level's children are loaded with one GetTypeCodeByUpperCode call per
                    // parent, using the parent's trimmed code. A tree with 5 roots and 4 children
                    // each therefore costs 1 + 5 + 20 queries.
                    item.children = GetTypeCodeByUpperCode(item.value.Trim()).ToDataList<ProductTypeTreeSelectNode>();
                foreach (var item2 in item.children)
                {
                    // The tree stops at this third level, and grandchildren get no children
                    // loaded. A type nested deeper than this never appears in the result.
                    item2.children = GetTypeCodeByUpperCode(item2.value.Trim()).ToDataList<ProductTypeTreeSelectNode>();
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the inside of a quoted IN list, so callers wrap the result in ('...'). Each ID
        /// has its single quotes doubled, and a null ID becomes an empty string. For example, ["a",
        /// "b'c"] becomes a','b''c, which then reads ('a','b''c'). An empty list gives (''), which
        /// only matches a RecordID equal to the empty string.
        /// </summary>
        private static string JoinRecordIds(List<string> recordIdList)
        {
            return string.Join("','", recordIdList.Select(id => (id ?? string.Empty).Replace("'", "''")).ToArray());
        }

        /// <summary>
        /// Returns the ProductCode column for the given record IDs. The query has no ORDER BY, so
        /// row order is whatever the database returns. IDs with no matching row are simply absent.
        /// </summary>
        public System.Data.DataTable BatchGetProductCodeByRecordID(List<string> recordIdList)
        {
            string sql = @"select ProductCode from BizProductItem where RecordID in ('" + JoinRecordIds(recordIdList) + "') ";
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql).Tables[0];
        }

        /// <summary>
        /// Edits every listed record in one script. A null nullable field, or an empty or null
        /// string field, means "leave unchanged", so this method cannot clear a value to empty.
        /// Success is reported only if at least one editable field was supplied and the script ran
        /// without an exception.
        /// </summary>
        public ReturnResponse BatchEditProduct(ProductItem model, List<string> recordIdList)
        {
            ReturnResponse result = new ReturnResponse();
            // This flag decides whether anything is executed at all. Each supplied field sets it,
            // and without it the method returns a failure and runs no SQL.
            bool modified = false;
            string sql = string.Empty;
            // Despite its name, this builder holds the whole script: the log inserts first, then
            // the UPDATE. The log inserts must come first because they read p.<field> as
            // BeginValue before the UPDATE overwrites it.
            StringBuilder strLog = new StringBuilder();//修改日志
            if (model.PurchasePriceRMB != null)
            {
                modified = true;
                // Each log insert records only rows whose current value differs from the new one.
                // NULL is compared as 0 for numbers and as '' for strings, so a NULL price set to
                // 0 is not logged.
                strLog.Append(@" insert into BizProductItemModifyLog(RecordID,PRecordID,Field,BeginValue,EndValue,OperateUserID,OperateDate,Remark)
                        select lower(REPLACE(NEWID(),'-','')),p.RecordID,'PurchasePriceRMB',p.PurchasePriceRMB,@PurchasePriceRMB,@UpdateUserID,GetDate(),'批量修改时修改' from
                        BizProductItem p where isnull(p.PurchasePriceRMB,0)!=@PurchasePriceRMB and p.RecordID in ");
                strLog.Append("('" + JoinRecordIds(recordIdList) + "') ");
            }
            // The string fields logged here (VendorSKU, VendorID, DeptCode, PurchaseUserID) use
            // the same rule as the update further down. Only a non-empty value is treated as
            // supplied.
            if (!string.IsNullOrEmpty(model.VendorSKU))
            {
                modified = true;
                strLog.Append(@" insert into BizProductItemModifyLog(RecordID,PRecordID,Field,BeginValue,EndValue,OperateUserID,OperateDate,Remark)
                        select lower(REPLACE(NEWID(),'-','')),p.RecordID,'VendorSKU',p.VendorSKU,@VendorSKU,@UpdateUserID,GetDate(),'批量修改时修改' from
                        BizProductItem p where isnull(p.VendorSKU,'')!=@VendorSKU and p.RecordID in ");
                strLog.Append("('" + JoinRecordIds(recordIdList) + "') ");
            }
            if (!string.IsNullOrEmpty(model.VendorID))
            {
                modified = true;
                strLog.Append(@" insert into BizProductItemModifyLog(RecordID,PRecordID,Field,BeginValue,EndValue,OperateUserID,OperateDate,Remark)
                        select lower(REPLACE(NEWID(),'-','')),p.RecordID,'VendorID',p.VendorID,@VendorID,@UpdateUserID,GetDate(),'批量修改时修改' from
                        BizProductItem p where isnull(p.VendorID,'')!=@VendorID and p.RecordID in ");
                strLog.Append("('" + JoinRecordIds(recordIdList) + "') ");            }
            if (model.NetWeight != null)
            {
                modified = true;
                strLog.Append(@" insert into BizProductItemModifyLog(RecordID,PRecordID,Field,BeginValue,EndValue,OperateUserID,OperateDate,Remark)
                        select lower(REPLACE(NEWID(),'-','')),p.RecordID,'NetWeight',p.NetWeight,@NetWeight,@UpdateUserID,GetDate(),'批量修改时修改' from
                        BizProductItem p where isnull(p.NetWeight,0)!=@NetWeight and p.RecordID in ");
                strLog.Append("('" + JoinRecordIds(recordIdList) + "') ");            }
            if (model.GrossWeight != null)
            {
                modified = true;
                strLog.Append(@" insert into BizProductItemModifyLog(RecordID,PRecordID,Field,BeginValue,EndValue,OperateUserID,OperateDate,Remark)
                        select lower(REPLACE(NEWID(),'-','')),p.RecordID,'GrossWeight',p.GrossWeight,@GrossWeight,@UpdateUserID,GetDate(),'批量修改时修改' from
                        BizProductItem p where isnull(p.GrossWeight,0)!=@GrossWeight and p.RecordID in ");
                strLog.Append("('" + JoinRecordIds(recordIdList) + "') ");            }
            
            if (!string.IsNullOrEmpty(model.DeptCode))
            {
                modified = true;
                strLog.Append(@" insert into BizProductItemModifyLog(RecordID,PRecordID,Field,BeginValue,EndValue,OperateUserID,OperateDate,Remark)
                        select lower(REPLACE(NEWID(),'-','')),p.RecordID,'DeptCode',p.DeptCode,@DeptCode,@UpdateUserID,GetDate(),'批量修改时修改' from
                        BizProductItem p where isnull(p.DeptCode,'')!=@DeptCode and p.RecordID in ");
                strLog.Append("('" + JoinRecordIds(recordIdList) + "') ");            }
            if (!string.IsNullOrEmpty(model.PurchaseUserID))
            {
                modified = true;
                strLog.Append(@" insert into BizProductItemModifyLog(RecordID,PRecordID,Field,BeginValue,EndValue,OperateUserID,OperateDate,Remark)
                        select lower(REPLACE(NEWID(),'-','')),p.RecordID,'PurchaseUserID',p.PurchaseUserID,@PurchaseUserID,@UpdateUserID,GetDate(),'批量修改时修改' from
                        BizProductItem p where isnull(p.PurchaseUserID,'')!=@PurchaseUserID and p.RecordID in ");
                strLog.Append("('" + JoinRecordIds(recordIdList) + "') ");            }
            // The Volume log does not set modified itself. It is still executed because the
            // matching Length, Width or Height update block sets the flag.
            if (model.Height != null || model.Length!= null || model.Width!= null)
            {
                // The new volume uses the supplied dimension where one is given and the row's
                // existing value otherwise. For example, with Height=2 supplied and a stored
                // Length of 3 and Width of 4, EndValue is 2*3*4 = 24.
                strLog.Append(@" insert into BizProductItemModifyLog(RecordID,PRecordID,Field,BeginValue,EndValue,OperateUserID,OperateDate,Remark)
                        select lower(REPLACE(NEWID(),'-','')),p.RecordID,'Volume',p.Volume,ISNUll(@Height,p.Height)*ISNUll(@Length,p.Length)*ISNUll(@Width,p.Width),@UpdateUserID,GetDate(),'批量修改时修改' from
                        BizProductItem p where isnull(p.Volume,0)!=ISNUll(@Height,p.Height)*ISNUll(@Length,p.Length)*ISNUll(@Width,p.Width) and p.RecordID in ");
                strLog.Append("('" + JoinRecordIds(recordIdList) + "') ");
            }
            // BuyPrice changes go to a separate cost log keyed by ProductCode rather than
            // RecordID. ISNumber, TaxRebateRate and VATRate are written as NULL there.
            if (model.BuyPrice!=null)
            {
                // There is no space between "in" and the list appended next. This still parses,
                // because the list starts with an opening parenthesis.
                strLog.Append(@"insert into BizProductItemCostModifyLog(RecordID,ProductCode,BeginCost,EndCost,ModifyUserID,ModifyDate,Remark,ISNumber,TaxRebateRate,VATRate)
                           select lower(REPLACE(NEWID(),'-','')),p.ProductCode,p.BuyPrice,@BuyPrice,@UpdateUserID,getDate(),'批量修改时修改',null,null,null from
                           BizProductItem p where isnull(p.BuyPrice,0)!=@BuyPrice and p.RecordID in");
                strLog.Append("('" + JoinRecordIds(recordIdList) + "') ");
            }
            // From here, each supplied field appends "Column=@Column, ". The list always ends with
            // UpdateDate and UpdateUserID, which carry no trailing comma, so the SET clause is
            // well formed even when only one field is given.
            strLog.Append(@" Update BizProductItem set ");
            // Several fields (VendorID, DeptCode, NetWeight, GrossWeight, PurchasePriceRMB,
            // VendorSKU, PurchaseUserID, BuyPrice) set modified both here and in the log section.
            // Setting it twice has no extra effect.
            if (!string.IsNullOrEmpty(model.ProductTypeCode))
            {
                modified = true;
                strLog.Append(@" ProductTypeCode=@ProductTypeCode, ");
            }
            if (!string.IsNullOrEmpty(model.DefaultShipping))
            {
                modified = true;
                strLog.Append(@" DefaultShipping=@DefaultShipping, ");
            }
            if (!string.IsNullOrEmpty(model.VendorID))
            {
                modified = true;
                strLog.Append(@" VendorID=@VendorID, ");
            }
            if (!string.IsNullOrEmpty(model.StoreID))
            {
                modified = true;
                strLog.Append(@" StoreID=@StoreID, ");
            }
            if (model.Status != null)
            {
                modified = true;
                strLog.Append(@" Status=@Status, ");
            }
            if (!string.IsNullOrEmpty(model.DeptCode))
            {
                modified = true;
                strLog.Append(@" DeptCode=@DeptCode, ");
            }
            if (model.NetWeight != null)
            {
                modified = true;
                strLog.Append(@" NetWeight=@NetWeight, ");
            }
            if (model.Length != null)
            {
                modified = true;
                strLog.Append(@" Length=@Length, ");
            }
            if (model.PackageLength != null)
            {
                modified = true;
                strLog.Append(@" PackageLength=@PackageLength, ");
            }
            if (model.Width != null)
            {
                modified = true;
                strLog.Append(@" Width=@Width, ");
            }
            if (model.PackageWidth != null)
            {
                modified = true;
                strLog.Append(@" PackageWidth=@PackageWidth, ");
            }
            if (model.Height != null)
            {
                modified = true;
                strLog.Append(@" Height=@Height, ");
            }
            if (model.PackageHeight != null)
            {
                modified = true;
                strLog.Append(@" PackageHeight=@PackageHeight, ");
            }
            if (!string.IsNullOrEmpty(model.WeightUnitCode))
            {
                modified = true;
                strLog.Append(@" WeightUnitCode=@WeightUnitCode, ");
            }
            if (!string.IsNullOrEmpty(model.ABCCode))
            {
                modified = true;
                strLog.Append(@" ABCCode=@ABCCode, ");
            }
            if (!string.IsNullOrEmpty(model.UnitCode))
            {
                modified = true;
                strLog.Append(@" UnitCode=@UnitCode, ");
            }
            if (model.packaging_cost != null)
            {
                modified = true;
                strLog.Append(@" packaging_cost=@packaging_cost, ");
            }
            if (model.PurchasePriceRMB != null)
            {
                modified = true;
                strLog.Append(@" PurchasePriceRMB=@PurchasePriceRMB, ");
            }
            if (model.PurchasePriceUSD != null)
            {
                modified = true;
                strLog.Append(@" PurchasePriceUSD=@PurchasePriceUSD, ");
            }
            if (model.BuyPrice != null)
            {
                modified = true;
                strLog.Append(@" BuyPrice=@BuyPrice, ");
            }
            if (model.BuyPriceUSD != null)
            {
                modified = true;
                strLog.Append(@" BuyPriceUSD=@BuyPriceUSD, ");
            }
            if (!string.IsNullOrEmpty(model.Material))
            {
                modified = true;
                strLog.Append(@" Material=@Material, ");
            }
            if (!string.IsNullOrEmpty(model.HSCODE))
            {
                modified = true;
                strLog.Append(@" HSCODE=@HSCODE, ");
            }
            if (!string.IsNullOrEmpty(model.CustomsTitleEN))
            {
                modified = true;
                strLog.Append(@" CustomsTitleEN=@CustomsTitleEN, ");
            }
            if (!string.IsNullOrEmpty(model.CustomsTitleCN))
            {
                modified = true;
                strLog.Append(@" CustomsTitleCN=@CustomsTitleCN, ");
            }
            if (!string.IsNullOrEmpty(model.ProductUse))
            {
                modified = true;
                strLog.Append(@" ProductUse=@ProductUse, ");
            }
            if (model.TaxRebateRate != null)
            {
                modified = true;
                strLog.Append(@" TaxRebateRate=@TaxRebateRate, ");
            }
            if (!string.IsNullOrEmpty(model.Brand))
            {
                modified = true;
                strLog.Append(@" Brand=@Brand, ");
            }
            if (!string.IsNullOrEmpty(model.Model))
            {
                modified = true;
                strLog.Append(@" Model=@Model, ");
            }
            if (!string.IsNullOrEmpty(model.PurchaseUserID))
            {
                modified = true;
                strLog.Append(@" PurchaseUserID=@PurchaseUserID, ");
            }
            if (!string.IsNullOrEmpty(model.CName))
            {
                modified = true;
                strLog.Append(@" CName=@CName, ");
            }
            if (!string.IsNullOrEmpty(model.Specs))
            {
                modified = true;
                strLog.Append(@" Specs=@Specs, ");
            }
            if (!string.IsNullOrEmpty(model.VendorSKU))
            {
                modified = true;
                strLog.Append(@" VendorSKU=@VendorSKU, ");
            }
            if (model.DeclaredWeight != null)
            {
                modified = true;
                strLog.Append(@" DeclaredWeight=@DeclaredWeight, ");
            }
            if (model.DeclaredValue != null)
            {
                modified = true;
                strLog.Append(@" DeclaredValue=@DeclaredValue, ");
            }
            if (model.ClearanceValue != null)
            {
                modified = true;
                strLog.Append(@" ClearanceValue=@ClearanceValue, ");
            }
            if (!string.IsNullOrEmpty(model.LengthUnitCode))
            {
                modified = true;
                strLog.Append(@" LengthUnitCode=@LengthUnitCode, ");
            }
            if (!string.IsNullOrEmpty(model.BoxGauge))
            {
                modified = true;
                strLog.Append(@" BoxGauge=@BoxGauge, ");
            }
            if (model.BoxWeight != null)
            {
                modified = true;
                strLog.Append(@" BoxWeight=@BoxWeight, ");
            }
            if (model.GrossWeight != null)
            {
                modified = true;
                strLog.Append(@" GrossWeight=@GrossWeight, ");
            }
            if (!string.IsNullOrEmpty(model.EnglishMaterial))
            {
                modified = true;
                strLog.Append(@" EnglishMaterial=@EnglishMaterial, ");
            }
            if (!string.IsNullOrEmpty(model.EnglishProductUse))
            {
                modified = true;
                strLog.Append(@" EnglishProductUse=@EnglishProductUse, ");
            }
            if (!string.IsNullOrEmpty(model.ClearanceCode))
            {
                modified = true;
                strLog.Append(@" ClearanceCode=@ClearanceCode, ");
            }
            if (model.PackingQty != null)
            {
                modified = true;
                strLog.Append(@" PackingQty=@PackingQty, ");
            }
            if (!string.IsNullOrEmpty(model.VendorPdtLink))
            {
                modified = true;
                strLog.Append(@" VendorPdtLink=@VendorPdtLink, ");
            }
            strLog.Append(@" UpdateDate=getDate(), ");
            strLog.Append(" UpdateUserID=@UpdateUserID ");
            // The WHERE clause applies only to the UPDATE. Each log insert above already carries
            // its own RecordID filter.
            sql = strLog.ToString().Trim(',');
            sql = sql + " where RecordID in ('" + JoinRecordIds(recordIdList) + "') ";
            // Every parameter is created whether or not the script references it. This keeps the
            // parameter list fixed while the SQL text varies with the supplied fields.
            SqlParameter[] cmdParameters = new[] {
                    new SqlParameter("@ProductTypeCode",model.ProductTypeCode),
                    new SqlParameter("@DefaultShipping",model.DefaultShipping),
                    new SqlParameter("@VendorID",model.VendorID),
                    new SqlParameter("@StoreID",model.StoreID),
                    new SqlParameter("@Status",model.Status),
                    new SqlParameter("@DeptCode",model.DeptCode),
                    new SqlParameter("@NetWeight",model.NetWeight),
                    new SqlParameter("@Length",model.Length),
                    new SqlParameter("@PackageLength",model.PackageLength),
                    new SqlParameter("@Width",model.Width),
                    new SqlParameter("@PackageWidth",model.PackageWidth),
                    new SqlParameter("@Height",model.Height),
                    new SqlParameter("@PackageHeight",model.PackageHeight),
                    new SqlParameter("@WeightUnitCode",model.WeightUnitCode),
                    new SqlParameter("@ABCCode",model.ABCCode),
                    new SqlParameter("@UnitCode",model.UnitCode),
                    new SqlParameter("@Material",model.Material),
                    new SqlParameter("@packaging_cost",model.packaging_cost),
                    new SqlParameter("@PurchasePriceRMB",model.PurchasePriceRMB),
                    new SqlParameter("@PurchasePriceUSD",model.PurchasePriceUSD),
                    new SqlParameter("@BuyPrice",model.BuyPrice),
                    new SqlParameter("@BuyPriceUSD",model.BuyPriceUSD),
                    new SqlParameter("@Brand",model.Brand),
                    new SqlParameter("@Model",model.Model),
                    new SqlParameter("@UpdateUserID",model.UpdateUserID),
                    new SqlParameter("@PurchaseUserID",model.PurchaseUserID),
                    new SqlParameter("@CName",model.CName),
                    new SqlParameter("@Specs",model.Specs),
                    new SqlParameter("@VendorSKU",model.VendorSKU),
                    new SqlParameter("@HSCODE",model.HSCODE),
                    new SqlParameter("@CustomsTitleEN",model.CustomsTitleEN),
                    new SqlParameter("@CustomsTitleCN",model.CustomsTitleCN),
                    new SqlParameter("@ProductUse",model.ProductUse),
                    new SqlParameter("@TaxRebateRate",model.TaxRebateRate),
                    new SqlParameter("@DeclaredWeight",model.DeclaredWeight),
                    new SqlParameter("@DeclaredValue",model.DeclaredValue),
                    new SqlParameter("@ClearanceValue",model.ClearanceValue),
                    new SqlParameter("@LengthUnitCode",model.LengthUnitCode),
                    new SqlParameter("@BoxGauge",model.BoxGauge),
                    new SqlParameter("@BoxWeight",model.BoxWeight),
                    new SqlParameter("@GrossWeight",model.GrossWeight),
                    new SqlParameter("@EnglishMaterial",model.EnglishMaterial),
                    new SqlParameter("@PackingQty",model.PackingQty),
                    new SqlParameter("@EnglishProductUse",model.EnglishProductUse),
                    new SqlParameter("@ClearanceCode",model.ClearanceCode),
                    new SqlParameter("@VendorPdtLink",model.VendorPdtLink)};
            // The recalculations and the system log are appended only when at least one field was
            // supplied. They run in the same ExecuteSql call as the update.
            if (modified)
            {
                // Volume is recalculated from the stored Length, Height and Width after the UPDATE
                // has applied. This covers rows where only one dimension changed. If any dimension
                // is NULL, Volume becomes NULL.
                sql += "  update BizProductItem set Volume=Length*Height*Width where RecordID in ('" + JoinRecordIds(recordIdList) + "') ";
                // This fills PurchasePriceUSD only where it is still NULL or 0 and the RMB price
                // is non-zero. It applies only when the vendor's currency code is '004'. For
                // example, RMB 70 with a Rate of 7 gives 10. A NULL VendorID is looked up as
                // 'P9999'.
                sql += @"update p set p.PurchasePriceUSD=p.PurchasePriceRMB/c.Rate from BizProductItem p
                        left join BizVendor v on v.VendorID = ISNULL(p.VendorID,'P9999')
                        inner join CodeCurrency c on c.Code=v.CurrencyCode
                        where v.CurrencyCode='004' and isnull(p.PurchasePriceRMB,0)!=0 and isnull(p.PurchasePriceUSD,0)=0  and p.RecordID in ('" + JoinRecordIds(recordIdList) + "') ";
                // This uses the same rule as the previous statement, but for BuyPrice into
                // BuyPriceUSD. An existing non-zero USD value is never overwritten here.
                sql += @"update p set p.BuyPriceUSD=p.BuyPrice/c.Rate  from BizProductItem p
                            left join BizVendor v on v.VendorID = ISNULL(p.VendorID,'P9999')
                            inner join CodeCurrency c on c.Code=v.CurrencyCode
                            where v.CurrencyCode='004' and isnull(p.BuyPrice,0)!=0 and isnull(p.BuyPriceUSD,0)=0 and p.RecordID in ('" + JoinRecordIds(recordIdList) + "') ";
                // The product codes come from a separate query that runs before the script. They
                // feed only the description text in the system log.
                var productCodes = BatchGetProductCodeByRecordID(recordIdList);
                string productCodeStr = "";
                // This joins the codes with commas and no separator before the first one. For
                // example, rows A1 and B2 give "A1,B2", and no rows give an empty string.
                for (int i = 0; i < productCodes.Rows.Count; i++)
                {
                    if (i != 0)
                    {
                        productCodeStr = productCodeStr + "," + productCodes.Rows[i]["ProductCode"].ToString();
                    }
                    else
                    {
                        productCodeStr += productCodes.Rows[i]["ProductCode"].ToString();
                    }
                }

                // The SystemLog RecordID is built in .NET and embedded in the SQL text. The other
                // values are passed as parameters added below.
                sql += @" insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description,MouduleID) values('" + QUASATOR.Common.DefaultFunction.GetGuid() + "',getdate(),@userID,@ip,@mac,@description,@moduleID) ";
                cmdParameters = new List<SqlParameter>(cmdParameters).Append(new SqlParameter("@userID", tokenResponse.UserID)).ToArray();
                // This must run inside an HTTP request, because the client address is read from
                // HttpContext.Current. It is read before the try block, so an error here is not
                // converted into a failed response.
                cmdParameters = new List<SqlParameter>(cmdParameters).Append(new SqlParameter("@ip", HttpContext.Current.Request.UserHostAddress)).ToArray();
                cmdParameters = new List<SqlParameter>(cmdParameters).Append(new SqlParameter("@mac", "")).ToArray();
                cmdParameters = new List<SqlParameter>(cmdParameters).Append(new SqlParameter("@description", "用户“" + tokenResponse.UserName + "”在产品模块下的产品信息中对产品编号：“"+ productCodeStr+"”进行了批量修改操作！")).ToArray();
                cmdParameters = new List<SqlParameter>(cmdParameters).Append(new SqlParameter("@moduleID", "1010")).ToArray();

                // Any exception from executing the script is turned into a failed response
                // carrying the exception message. It is not rethrown.
                try
                {
                    UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, cmdParameters);
                }
                catch (Exception ex)
                {
                    // With a single script, the caller is not told which statement failed. Only
                    // the exception message is passed back.
                    result.IsSuccess = false;
                    result.MessageData = ex.Message;
                    return result;
                }

                result.IsSuccess = true;
            }
            else
            {
                // When no editable field was supplied, the method returns failure with a fixed
                // message. No log, update or system log entry is written.
                result.IsSuccess = false;
                result.MessageData = "修改失败：没有任何修改项！";
                return result;
            }
            return result;
        }
                #endregion
    }
}
