/*
 * Supplies the grouped list of product fields offered for bulk import updates, checks whether a
 * product code exists, fills blank customs titles, declared values and declared weights on
 * unshipped order lines, and writes system log entries. Every database call first passes
 * tokenResponse.DBconnstr through DefaultFunction.ToDBConneactionDESDecrype and then runs
 * parameterised SQL through UserDbHelperSQL. The four order-update helpers and WriteLogNew execute
 * their statement at once. WriteLogNewWithBusinessNum only builds an ExcuteData holding the SQL
 * and its parameters, so its caller decides when, and alongside what, it runs. The private helpers
 * depend on callers elsewhere in this partial class to decide when they are used.
 */
using QUASATOR.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using QUASATOR.Model;
using QUASATOR.Common;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Model.BaseData.Request;

namespace QUASATOR.Business.BaseData
{
   public partial class ProductManageBussiness  : BaseBussiness
    {
       /// <summary>获取批量导入修改的字段选项之类</summary>
       /// <returns></returns>
       public List<ImportUpdateCheckItem> GetImportUpdateCheckItemList()
       {
           // Items are appended in a fixed group order of Basic, Cost, Appearance, Charge and
           // Other, and that order is kept in the returned list. Each item pairs a Chinese label
           // in Text with a field name in Value, and GroupID names the section it belongs to.
           List<ImportUpdateCheckItem> result = new List<ImportUpdateCheckItem>();
           result = new List<ImportUpdateCheckItem>();
           //基本信息
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "产品编号", Value = "ProductCode" });
           // ProductTypeCode and the other code-style Values, such as WeightUnitCode and
           // PurchaseUserID, name key fields rather than display text. Only the label in Text is
           // descriptive.
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "产品分类", Value = "ProductTypeCode" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "产品名称", Value = "CName" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "中文名称", Value = "EName" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "采购员", Value = "PurchaseUserID" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "净重", Value = "NetWeight" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "重量单位", Value = "WeightUnitCode" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "供应商编号", Value = "VendorID" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "供应商料号", Value = "VendorSKU" });
           // StoreID and WarehouseSKU are separate options, so a caller can offer a change to one
           // without the other.
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "默认仓库", Value = "StoreID" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "仓库SKU", Value = "WarehouseSKU" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "开发员", Value = "DeptCode" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "产品状态", Value = "Status" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "ABC码", Value = "ABCcode" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "规格", Value = "Specs" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "采购周期(天)", Value = "PurchasePeriodDays" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "图片1", Value = "ImageUrl1" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "供应商产品链接", Value = "VendorPdtLink" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "品牌", Value = "Brand" });
           // ParentRecordID is offered in the Basic group next to the plain descriptive fields, so
           // the list itself sets no rule about which fields relate to other records.
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "父产品编号", Value = "ParentRecordID" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "型号", Value = "Model" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "产品可视权限", Value = "OpreationUsers" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "产品标签", Value = "Label" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "开发时间", Value = "InputDate" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "备注", Value = "Remark" });
           // This is the last Basic entry. Every option before it, starting from ProductCode,
           // carries GroupID "Basic".
           result.Add(new ImportUpdateCheckItem { GroupID = "Basic", Text = "1688留言", Value = "Message1688" });
           //成本信息
           result.Add(new ImportUpdateCheckItem { GroupID = "Cost", Text = "采购价RMB", Value = "PurchasePriceRMB" });
           // Cost entries hold RMB and USD amounts as separate options, so changing one currency's
           // price is a separate choice from the other.
           result.Add(new ImportUpdateCheckItem { GroupID = "Cost", Text = "产品成本RMB", Value = "BuyPrice" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Cost", Text = "采购价USD", Value = "PurchasePriceUSD" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Cost", Text = "产品成本USD", Value = "BuyPriceUSD" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Cost", Text = "包装成本", Value = "packaging_cost" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Cost", Text = "其他成本", Value = "OtherCost" });
           // TaxRebateRate and MinOrderQty share the Cost group with the money fields even though
           // they are a rate and a quantity.
           result.Add(new ImportUpdateCheckItem { GroupID = "Cost", Text = "退税率", Value = "TaxRebateRate" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Cost", Text = "建议销售价(USD)", Value = "SuggestedSellingPriceUSD" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Cost", Text = "成本备注", Value = "CostRemark" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Cost", Text = "最小起订量", Value = "MinOrderQty" });
           //外形信息
           result.Add(new ImportUpdateCheckItem { GroupID = "Appearance", Text = "毛重", Value = "GrossWeight" });
           // Appearance entries cover weights, units, item and package dimensions, barcodes and
           // marketplace category numbers.
           result.Add(new ImportUpdateCheckItem { GroupID = "Appearance", Text = "体积重", Value = "VolDivisionWeight" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Appearance", Text = "单位", Value = "UnitCode" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Appearance", Text = "长度单位", Value = "LengthUnitCode" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Appearance", Text = "长度", Value = "Length" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Appearance", Text = "宽度", Value = "Width" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Appearance", Text = "高度", Value = "Height" });
           // Package dimensions are listed apart from the item dimensions at Length, Width and
           // Height, so either set can be chosen on its own.
           result.Add(new ImportUpdateCheckItem { GroupID = "Appearance", Text = "包装长度", Value = "PackageLength" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Appearance", Text = "包装宽度", Value = "PackageWidth" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Appearance", Text = "包装高度", Value = "PackageHeight" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Appearance", Text = "装箱数量", Value = "PackingQty" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Appearance", Text = "颜色", Value = "Color" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Appearance", Text = "产品箱规", Value = "BoxGauge" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Appearance", Text = "包装箱重(kg)", Value = "BoxWeight" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Appearance", Text = "包装要求及配件标准", Value = "PackagingRequireMents" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Appearance", Text = "UPC", Value = "UPC" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Appearance", Text = "EAN", Value = "EAN" });
           // The eBay and Amazon category numbers sit in the Appearance group with the other
           // identifiers such as UPC and EAN.
           result.Add(new ImportUpdateCheckItem { GroupID = "Appearance", Text = "eBay产品分类编号", Value = "EbayCategoryID" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Appearance", Text = "Amazon产品分类编号", Value = "AmazonCategoryID" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Appearance", Text = "包装方式", Value = "PageMod" });
           //报关信息
           result.Add(new ImportUpdateCheckItem { GroupID = "Charge", Text = "报关中文名称", Value = "CustomsTitleCN" });
           // Charge entries hold the customs declaration fields. CustomsTitleCN, CustomsTitleEN,
           // DeclaredWeight and DeclaredValue are the same four fields that the private helpers
           // below copy onto unshipped order lines.
           result.Add(new ImportUpdateCheckItem { GroupID = "Charge", Text = "报关英文名称", Value = "CustomsTitleEN" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Charge", Text = "报关重量(g)", Value = "DeclaredWeight" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Charge", Text = "海关编码", Value = "HSCODE" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Charge", Text = "申报价值", Value = "DeclaredValue" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Charge", Text = "清关编码", Value = "ClearanceCode" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Charge", Text = "清关价值", Value = "ClearanceValue" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Charge", Text = "材质", Value = "Material" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Charge", Text = "英文材质", Value = "EnglishMaterial" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Charge", Text = "用途", Value = "ProductUse" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Charge", Text = "英文用途", Value = "EnglishProductUse" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Charge", Text = "成分", Value = "Ingredients" });
           //其他
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "产品描述-标题", Value = "ListingTitle" });
           // Other entries cover listing text, battery details, certifications and quality-check
           // notes.
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "产品描述-描述", Value = "Description" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "产品描述-特征", Value = "Features" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "产品描述-规格", Value = "Specification" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "包裹内容", Value = "PackageContents" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "电池类型", Value = "BatteryType" });
           // The battery entries carry their unit in the label only, such as mAH, V or W. The
           // Value names carry no unit.
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "电池容量(mAH)", Value = "BatteryCapacity" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "电池电压(V)", Value = "BatteryVoltage" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "电池瓦时数(W)", Value = "BatteryWattHour" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "充电时间", Value = "BatteryChargingTime" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "续航时间", Value = "BatteryLifeTime" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "充电操作指示", Value = "BatteryChargingInstruct" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "电池相关认证", Value = "BatteryQualify" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "电池数量", Value = "BatteryNumber" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "产品类目", Value = "CertifyCategory" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "认证", Value = "Certifications" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "涉及类目审核", Value = "CategoryAuditInvolved" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "类目审核检测认证", Value = "CategoryAuditCertify" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "质量与安全认证", Value = "QSCertify" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "厂家验厂认证", Value = "FactoryCertify" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "其他认证", Value = "OtherCertify" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "质检方式", Value = "QCMethod" });
           result.Add(new ImportUpdateCheckItem { GroupID = "Other", Text = "质检注意事项", Value = "QCPrecautions" });
           // A new list is built on every call, so a caller that edits the result does not change
           // what later calls return.
           return result;
       }



       /// <summary>
       /// Despite its name, the method matches the argument against the ProductCode column of
       /// BizProductItem. Its boolean answer comes from UserDbHelperSQL.Exists run over a count(1)
       /// query.
       /// </summary>
       public bool IsWareHouseSkuExist(string wareHouseSku)
       {
           // A trailing semicolon ends the statement. The value is passed as the @ProductCode
           // parameter and is never concatenated into the SQL text.
           string sql = @"select count(1) from BizProductItem where ProductCode=@ProductCode;";
           SqlParameter[] pars = {
                    new SqlParameter("@ProductCode",wareHouseSku)};
           try
           {
               return UserDbHelperSQL.Exists(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, pars);


           }
           catch (Exception ex)
           {
               // Any exception from decrypting the connection string or from running the query is
               // passed back to the caller.
               throw ex;
           }
       }

       /// <summary>
       /// Copies an English customs title onto order detail rows for one product. A row is changed
       /// only when its order in Sa_Order is 'Unshipped' and the row's own title is null or empty,
       /// so titles already present and lines on orders in any other status stay as they are.
       /// </summary>
       private void UpdateOrderCustomsTitleEN(string productCode,string CustomsTitleEN)
       {
           StringBuilder strSqlUpdate = new StringBuilder();
           strSqlUpdate.Append("update Sa_OrderDtl set \n");
           strSqlUpdate.Append("CustomsTitleEN=@CustomsTitleEN \n");
           // Detail rows are tied to their order by D.DtlID = A.order_id. A detail row with no
           // matching order is never updated.
           strSqlUpdate.Append("from Sa_OrderDtl as D inner join Sa_Order as A on D.DtlID=A.order_id  \n");
           // isNull(...,'') makes NULL and an empty string count the same. For example, a line
           // holding NULL gets the new title, while a line holding any text keeps it.
           strSqlUpdate.Append("where A.order_Status='Unshipped' and isNull(D.CustomsTitleEN,'')=''and D.Productcode=@Productcode \n");



           SqlParameter[] sqlParams = new SqlParameter[] {
                      new SqlParameter("@Productcode", productCode)
                       ,new SqlParameter("@CustomsTitleEN",CustomsTitleEN)
                   };


           UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSqlUpdate.ToString(), sqlParams);
       }
       /// <summary>
       /// Works the same way as the English-title helper, but for CustomsTitleCN. It touches only
       /// unshipped order lines of the product whose Chinese title is null or empty.
       /// </summary>
       private void UpdateOrderCustomsTitleCN(string productCode,string CustomsTitleCN)
       {
           StringBuilder strSqlUpdate = new StringBuilder();
           strSqlUpdate.Append("update Sa_OrderDtl set \n");
           strSqlUpdate.Append("CustomsTitleCN=@CustomsTitleCN \n");
           strSqlUpdate.Append("from Sa_OrderDtl as D inner join Sa_Order as A on D.DtlID=A.order_id  \n");
           // A line that already has a Chinese title keeps it, even when the product's new title
           // differs.
           strSqlUpdate.Append("where A.order_Status='Unshipped' and isNull(D.CustomsTitleCN,'')=''and D.Productcode=@Productcode \n");



           SqlParameter[] sqlParams = new SqlParameter[] {
                      new SqlParameter("@Productcode", productCode)
                       ,new SqlParameter("@CustomsTitleCN",CustomsTitleCN)
                   };


           UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSqlUpdate.ToString(), sqlParams);
       }
       /// <summary>
       /// Writes the product's declared value onto unshipped order lines of the product. Only lines
       /// whose DeclaredValue is null or zero are changed.
       /// </summary>
       private void UpdateOrderDeclaredValue(string productCode,decimal DeclaredValue)
       {
           StringBuilder strSqlUpdate = new StringBuilder();
           strSqlUpdate.Append("update Sa_OrderDtl set \n");
           strSqlUpdate.Append("DeclaredValue=@DeclaredValue \n");
           strSqlUpdate.Append("from Sa_OrderDtl as D inner join Sa_Order as A on D.DtlID=A.order_id  \n");
           // isNull(D.DeclaredValue,0)=0 treats NULL and 0 alike. For example, lines holding NULL
           // or 0 receive 3.5, while a line already holding 2.0 keeps 2.0.
           strSqlUpdate.Append("where A.order_Status='Unshipped' and isNull(D.DeclaredValue,0)=0 and D.Productcode=@Productcode \n");



           SqlParameter[] sqlParams = new SqlParameter[] {
                      new SqlParameter("@Productcode", productCode)
                       ,new SqlParameter("@DeclaredValue",SqlDbType.Decimal){ Value = DeclaredValue }
                   };


           UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSqlUpdate.ToString(), sqlParams);
       }
       /// <summary>
       /// Does for DeclaredWeight what the declared-value helper does for DeclaredValue. It fills
       /// only unshipped lines of the product whose weight is null or zero.
       /// </summary>
       private void UpdateOrderDeclaredWeight(string productCode,decimal DeclaredWeight)
       {
           StringBuilder strSqlUpdate = new StringBuilder();
           strSqlUpdate.Append("update Sa_OrderDtl set \n");
           strSqlUpdate.Append("DeclaredWeight=@DeclaredWeight \n");
           strSqlUpdate.Append("from Sa_OrderDtl as D inner join Sa_Order as A on D.DtlID=A.order_id  \n");
           // Passing 0 as the new weight leaves the affected lines at zero, and they still match
           // the same condition on a later call.
           strSqlUpdate.Append("where A.order_Status='Unshipped' and isNull(D.DeclaredWeight,0)=0 and D.Productcode=@Productcode \n");



           SqlParameter[] sqlParams = new SqlParameter[] {
                      new SqlParameter("@Productcode", productCode)
                       ,new SqlParameter("@DeclaredWeight",SqlDbType.Decimal){ Value = DeclaredWeight }
                   };


           UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSqlUpdate.ToString(), sqlParams);
       }

       /// <summary>
       /// Inserts one SystemLog row straight away. OperDate comes from the database server's
       /// getdate(), not from the application's clock.
       /// </summary>
       private void WriteLogNew(string userID, string ip, string mac, string description, string moduleID)
       {
           SqlParameter[] sqlParams = new SqlParameter[] {
                      new SqlParameter("@userID", userID)
                       ,new SqlParameter("@ip", ip)
                       ,new SqlParameter("@mac", mac)
                       ,new SqlParameter("@description", description)
                       ,new SqlParameter("@moduleID", moduleID)
                   };

           // The RecordID from DefaultFunction.GetGuid() is joined into the SQL text as a quoted
           // literal. The user, address and description values travel as parameters. MouduleID is
           // the column name as the statement uses it.
           UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), "insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description,MouduleID) values('" + DefaultFunction.GetGuid() + "',getdate(),@userID,@ip,@mac,@description,@moduleID)", sqlParams);
       }
       /// <summary>
       /// Builds the same SystemLog insert as WriteLogNew, plus a BusinessNum column, but runs
       /// nothing. The returned ExcuteData carries the SQL and its parameters for the caller to
       /// execute.
       /// </summary>
       private ExcuteData WriteLogNewWithBusinessNum (string userID, string ip, string mac, string description, string moduleID,string businessNum)
       {
           SqlParameter[] sqlParams = new SqlParameter[] {
                      new SqlParameter("@userID", userID)
                       ,new SqlParameter("@ip", ip)
                       ,new SqlParameter("@mac", mac)
                       ,new SqlParameter("@description", description)
                       ,new SqlParameter("@moduleID", moduleID)
                        ,new SqlParameter("@businessNum", businessNum)
                   };
           // The GUID is fixed into the string when it is built, so each returned ExcuteData
           // carries one RecordID. Executing the same object twice would try to insert that
           // RecordID again.
           string sql= "insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description,MouduleID,BusinessNum) values('" + DefaultFunction.GetGuid() + "',getdate(),@userID,@ip,@mac,@description,@moduleID,@businessNum)";
        // The connection string is not decrypted here, because nothing is executed. Whoever runs
        // the returned ExcuteData supplies the connection.
        return new ExcuteData( sql, sqlParams);
          
       }


    }
}
