/*
 * Builds, without running it, a parameterized SQL UPDATE that overwrites one BizProductItem row,
 * chosen by RecordID, with the column values carried by a ProductItem. ReturnUpdateData first
 * assembles the statement text from fixed fragments in a StringBuilder. It then declares a
 * SqlParameter for each placeholder, fills the typed ones by array position, and wraps text and
 * parameters in an ExcuteData that the caller executes. The text and the parameter array are
 * linked only by placeholder names, and the value assignments are linked to the array only by
 * index, so both pairings must stay in step whenever a column is added or removed.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.BaseData.Request;
using QUASATOR.Model.BaseData.Response;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;


namespace QUASATOR.Business.BaseData
{
    public partial class ProductManageBussiness : BaseBussiness
    {
       

        /// <summary>
        /// Returns a new ExcuteData on every call and only reads the model. Nothing checks model
        /// for null, so a null model throws NullReferenceException while the parameter array is
        /// being built. Every listed column is written unconditionally, so the caller must pass a
        /// fully loaded model: a property left at its default replaces the stored value instead of
        /// being skipped.
        /// </summary>
        private ExcuteData ReturnUpdateData(ProductItem model)
        {
            // The statement is made only of fixed fragments, and no model value is ever
            // concatenated into the text, so every value reaches SQL Server through the parameters
            // declared below.
            StringBuilder strSql = new StringBuilder();



            // Each fragment adds one Column=@Column pair ending in a comma. The order of the pairs
            // does not matter, because SQL Server binds each placeholder by name. Every
            // placeholder needs a same-named entry in the parameters array, or SQL Server rejects
            // the batch because the variable is not declared.
            strSql.Append("update BizProductItem set ");
            strSql.Append("CName=@CName,");
            strSql.Append("EName=@EName,");
            strSql.Append("DeptCode=@DeptCode,");
            // ProductKindCode, ABCCode, PricingCode and SpecialDimension are declared as Char with
            // Size 1. A value such as "AB" is therefore sent as "A", because the declared Size
            // caps the string that goes to the server.
            strSql.Append("ProductKindCode=@ProductKindCode,");
            strSql.Append("ABCCode=@ABCCode,");
            strSql.Append("DrawNo=@DrawNo,");
            strSql.Append("ProductTypeCode=@ProductTypeCode,");
            strSql.Append("Specs=@Specs,");
            strSql.Append("NetWeight=@NetWeight,");
            strSql.Append("CustomerProdCode=@CustomerProdCode,");
            strSql.Append("CustomerID=@CustomerID,");
            strSql.Append("BarCode=@BarCode,");
            strSql.Append("StandardPrice=@StandardPrice,");
            strSql.Append("BuyPrice=@BuyPrice,");
            strSql.Append("BuyPriceUSD=@BuyPriceUSD,");
            strSql.Append("SellPrice=@SellPrice,");
            strSql.Append("TaxRate=@TaxRate,");
            strSql.Append("PricingCode=@PricingCode,");
            strSql.Append("TranID=@TranID,");
            strSql.Append("VendorID=@VendorID,");
            strSql.Append("LengthUnitCode=@LengthUnitCode,");

            // The audit columns take whatever the model holds. Nothing here stamps the current
            // user or time, so the caller must set UpdateUserID and UpdateDate before calling.
            strSql.Append("UpdateUserID=@UpdateUserID,");
            strSql.Append("UpdateDate=@UpdateDate,");
            strSql.Append("Remark=@Remark,");
            // IsValid sits in the middle of the SET list, but its parameter is near the end of the
            // array at index 112. This works only because placeholders bind by name, not by
            // position.
            strSql.Append("IsValid=@IsValid,");
            strSql.Append("WeightUnitCode=@WeightUnitCode,");
            strSql.Append("Length=@Length,");
            strSql.Append("GrossWeight=@GrossWeight,");
            strSql.Append("Width=@Width,");
            strSql.Append("Height=@Height,");
            strSql.Append("PageMod=@PageMod,");
            strSql.Append("Volume=@Volume,");
            strSql.Append("Color=@Color,");
            strSql.Append("UnitCode=@UnitCode,");
            strSql.Append("AssUnitCode=@AssUnitCode,");
            strSql.Append("AssRate=@AssRate,");
            strSql.Append("ProductUnitCode=@ProductUnitCode,");
            strSql.Append("ProductUnitRate=@ProductUnitRate,");
            strSql.Append("ListingTitle=@ListingTitle,");
            strSql.Append("Description=@Description,");
            strSql.Append("Features=@Features,");
            strSql.Append("Specification=@Specification,");
            strSql.Append("ConditionWarranty=@ConditionWarranty,");
            strSql.Append("PackageContents=@PackageContents,");
            strSql.Append("ImageUrl1=@ImageUrl1,");
            strSql.Append("ImageUrl2=@ImageUrl2,");
            strSql.Append("ImageUrl3=@ImageUrl3,");
            strSql.Append("ImageUrl4=@ImageUrl4,");
            strSql.Append("ImageUrl5=@ImageUrl5,");
            strSql.Append("ImageUrl6=@ImageUrl6,");
            strSql.Append("ImageUrl7=@ImageUrl7,");
            strSql.Append("ImageUrl8=@ImageUrl8,");
            strSql.Append("ShippingFee_US=@ShippingFee_US,");
            strSql.Append("ShippingFee_GBP=@ShippingFee_GBP,");
            strSql.Append("ShippingFee_AUD=@ShippingFee_AUD,");
            strSql.Append("ShippingFee_CAD=@ShippingFee_CAD,");
            strSql.Append("Status=@Status,");
            strSql.Append("CustomsTitleCN=@CustomsTitleCN,");
            strSql.Append("CustomsTitleEN=@CustomsTitleEN,");
            strSql.Append("DeclaredValue=@DeclaredValue,");
            strSql.Append("QualityRisk=@QualityRisk,");
            strSql.Append("Infringement=@Infringement,");
            strSql.Append("Area=@Area,");
            strSql.Append("SpecialDimension=@SpecialDimension,");
            strSql.Append("CostLastUpdateUserID=@CostLastUpdateUserID,");
            strSql.Append("CostLastUpdate=@CostLastUpdate,");
            strSql.Append("DefaultShipping=@DefaultShipping,");
            strSql.Append("eBayProhibited=@eBayProhibited,");
            strSql.Append("DefectiveRate=@DefectiveRate,");
            strSql.Append("Brand=@Brand,");
            strSql.Append("Model=@Model,");
            strSql.Append("Asin=@Asin,");
            strSql.Append("UPC=@UPC,");
            strSql.Append("EAN=@EAN,");
            strSql.Append("AmazonProhibited=@AmazonProhibited,");
            strSql.Append("PurchasePriceRMB=@PurchasePriceRMB,");
            strSql.Append("PurchasePriceUSD=@PurchasePriceUSD,");
            // A few fragments end with a comma followed by a space. The extra space is harmless,
            // because whitespace between assignments is ignored.
            strSql.Append("IsCombo=@IsCombo, ");

            strSql.Append("PackageLength=@PackageLength, ");
            strSql.Append("PackageHeight=@PackageHeight, ");
            strSql.Append("PackageWidth=@PackageWidth, ");


            strSql.Append("VariationSort=@VariationSort,");
            strSql.Append("Style1=@Style1,");
            strSql.Append("Style1AttrName=@Style1AttrName,");


            strSql.Append("Style2=@Style2,");
            strSql.Append("Style2AttrName=@Style2AttrName,");
            strSql.Append("Style3=@Style3,");
            strSql.Append("Style3AttrName=@Style3AttrName,");
            strSql.Append("ParentRecordID=@ParentRecordID, ");
            strSql.Append("ImageUrl9=@ImageUrl9,");
            strSql.Append("ImageUrl10=@ImageUrl10,");
            strSql.Append("ImageUrl11=@ImageUrl11,");
            strSql.Append("ImageUrl12=@ImageUrl12,");

            strSql.Append("StoreID=@StoreID, ");
            strSql.Append("EbayCategoryID=@EbayCategoryID,");
            strSql.Append("AmazonCategoryID=@AmazonCategoryID,");
            strSql.Append("AmazonItemType=@AmazonItemType,");
            strSql.Append("AmazonKeyword1=@AmazonKeyword1,");
            strSql.Append("AmazonKeyword2=@AmazonKeyword2,");
            strSql.Append("AmazonKeyword3=@AmazonKeyword3,");
            strSql.Append("AmazonKeyword4=@AmazonKeyword4,");
            strSql.Append("AmazonKeyword5=@AmazonKeyword5,");
            strSql.Append("AmazonBulletPoint1=@AmazonBulletPoint1,");
            strSql.Append("AmazonBulletPoint2=@AmazonBulletPoint2,");
            strSql.Append("AmazonBulletPoint3=@AmazonBulletPoint3,");
            strSql.Append("AmazonBulletPoint4=@AmazonBulletPoint4,");

            strSql.Append("PurchaseUserID=@PurchaseUserID,");
            strSql.Append("VendorSKU=@VendorSKU,");
            strSql.Append("Ingredients=@Ingredients,");

            // ImageUPdateTime is typed DateTime. Like the other date columns, it must hold a value
            // inside the SQL DateTime range when the command runs.
            strSql.Append("ImageUPdateTime=@ImageUPdateTime,");
            strSql.Append("AmazonBulletPoint5=@AmazonBulletPoint5,");
            strSql.Append("packaging_cost=@packaging_cost,");
            strSql.Append("WarehouseSKU=@WarehouseSKU,");
            strSql.Append("VendorPdtLink=@VendorPdtLink,");

            // From PurchasePeriodDays onward, every column except Material and the closing
            // InputDate gets a parameter built from name and value together. For those columns,
            // the SQL type comes from each property's runtime type instead of a declared SqlDbType
            // and Size.
            strSql.Append("PurchasePeriodDays=@PurchasePeriodDays,");
            strSql.Append("VolDivisionWeight=@VolDivisionWeight,");

            strSql.Append("Material=@Material,");

            strSql.Append("DeclaredWeight=@DeclaredWeight,");
            strSql.Append("OtherCost=@OtherCost,");
            strSql.Append("PackingQty=@PackingQty,");
            strSql.Append("TaxRebateRate=@TaxRebateRate,");
            strSql.Append("CostRemark=@CostRemark,");
            strSql.Append("SuggestedSellingPriceUSD=@SuggestedSellingPriceUSD,");
            strSql.Append("BoxGauge=@BoxGauge,");
            strSql.Append("BoxWeight=@BoxWeight,");
            strSql.Append("BoxVolume=@BoxVolume,");
            strSql.Append("PackagingRequireMents=@PackagingRequireMents,");
            strSql.Append("ExBatteryInfo=@ExBatteryInfo,");
            strSql.Append("BatteryType=@BatteryType,");
            strSql.Append("BatteryNumber=@BatteryNumber,");
            strSql.Append("BatteryCapacity=@BatteryCapacity,");
            strSql.Append("BatteryVoltage=@BatteryVoltage,");
            strSql.Append("BatteryWattHour=@BatteryWattHour,");
            strSql.Append("BatteryChargingTime=@BatteryChargingTime,");
            strSql.Append("BatteryLifeTime=@BatteryLifeTime,");
            strSql.Append("BatteryChargingInstruct=@BatteryChargingInstruct,");
            strSql.Append("BatteryQualify=@BatteryQualify,");
            strSql.Append("QCMethod=@QCMethod,");
            strSql.Append("QCPrecautions=@QCPrecautions,");
            strSql.Append("CertifyCategory=@CertifyCategory,");
            strSql.Append("CategoryAuditInvolved=@CategoryAuditInvolved,");
            strSql.Append("Certifications=@Certifications,");
            strSql.Append("CategoryAuditCertify=@CategoryAuditCertify,");
            strSql.Append("QSCertify=@QSCertify,");
            strSql.Append("FactoryCertify=@FactoryCertify,");
            strSql.Append("OtherCertify=@OtherCertify,");
            strSql.Append("ProductUse=@ProductUse,");
            strSql.Append("Label=@Label,");
            strSql.Append("HSCODE=@HSCODE,");
            // The MinOrderQty placeholder is filled from the model property minOrderQty, whose
            // name starts with a lowercase letter.
            strSql.Append("MinOrderQty=@MinOrderQty,");
            strSql.Append("Message1688=@Message1688,");
            strSql.Append("EnglishMaterial=@EnglishMaterial,");
            strSql.Append("EnglishProductUse=@EnglishProductUse,");
            strSql.Append("ClearanceCode=@ClearanceCode,");
            strSql.Append("ClearanceValue=@ClearanceValue,");
            // InputDate closes the SET list and is the only fragment without a trailing comma. A
            // column appended after it must move that comma, because a comma directly before where
            // is a syntax error.
            strSql.Append("InputDate=@InputDate");
            // The leading space keeps where apart from the last placeholder. When no row has the
            // given RecordID, the statement changes zero rows and raises no error, so a missing
            // record shows up only as an affected-row count of zero.
            strSql.Append(" where RecordID=@RecordID");



            // The array has two parts. Indices 0 to 119 declare an SqlDbType, most with a Size,
            // and receive their values later by index. The remaining entries take their value in
            // the constructor, and their SQL type is inferred from that value. A new column is
            // simplest to add in the second part. An entry inserted into the first part shifts
            // every later index and misaligns all the value assignments below it.
            SqlParameter[] parameters = {
					new SqlParameter("@CName", SqlDbType.NVarChar,500),
					new SqlParameter("@EName", SqlDbType.NVarChar,500),
					new SqlParameter("@DeptCode", SqlDbType.NVarChar,50),
					new SqlParameter("@ProductKindCode", SqlDbType.Char,1),
					new SqlParameter("@ABCCode", SqlDbType.Char,1),
					new SqlParameter("@DrawNo", SqlDbType.NVarChar,50),
					new SqlParameter("@ProductTypeCode", SqlDbType.VarChar,50),
					new SqlParameter("@Specs", SqlDbType.NVarChar,500),
					new SqlParameter("@NetWeight", SqlDbType.Decimal,9),
					new SqlParameter("@CustomerProdCode", SqlDbType.NVarChar,50),
					new SqlParameter("@CustomerID", SqlDbType.NVarChar,50),
					new SqlParameter("@BarCode", SqlDbType.NVarChar,100),
					new SqlParameter("@StandardPrice", SqlDbType.Decimal,9),
					new SqlParameter("@BuyPrice", SqlDbType.Decimal,9),
					new SqlParameter("@BuyPriceUSD", SqlDbType.Decimal,9),
					new SqlParameter("@SellPrice", SqlDbType.Decimal,9),
					new SqlParameter("@TaxRate", SqlDbType.Decimal,9),
					new SqlParameter("@PricingCode", SqlDbType.Char,1),
					new SqlParameter("@TranID", SqlDbType.NVarChar,50),
					new SqlParameter("@VendorID", SqlDbType.NVarChar,50),
                    new SqlParameter("@LengthUnitCode", SqlDbType.Char,2),
					new SqlParameter("@InputUserID", SqlDbType.NVarChar,50),
					new SqlParameter("@InputDate", SqlDbType.DateTime),						
					new SqlParameter("@UpdateUserID", SqlDbType.NVarChar,50),
					new SqlParameter("@UpdateDate", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@WeightUnitCode", SqlDbType.Char,2),
					new SqlParameter("@Length", SqlDbType.Decimal,9),
					new SqlParameter("@GrossWeight", SqlDbType.Decimal,9),
					new SqlParameter("@Width", SqlDbType.Decimal,9),					
					new SqlParameter("@Height", SqlDbType.Decimal,9),
                    new SqlParameter("@PageMod", SqlDbType.NVarChar,100),
                    new SqlParameter("@Volume", SqlDbType.Decimal,9),
					new SqlParameter("@Color", SqlDbType.NVarChar,100),
					new SqlParameter("@UnitCode", SqlDbType.Char,2),
					new SqlParameter("@AssUnitCode", SqlDbType.Char,2),
					new SqlParameter("@AssRate", SqlDbType.Decimal,9),
					new SqlParameter("@ProductUnitCode", SqlDbType.Char,2),
					new SqlParameter("@ProductUnitRate", SqlDbType.Decimal,9),
					new SqlParameter("@ListingTitle", SqlDbType.NVarChar,500),
					new SqlParameter("@Description", SqlDbType.NVarChar,-1),
					new SqlParameter("@Features", SqlDbType.NVarChar,-1),
					new SqlParameter("@Specification", SqlDbType.NVarChar,-1),
					new SqlParameter("@ConditionWarranty", SqlDbType.NVarChar,-1),
					new SqlParameter("@PackageContents", SqlDbType.NVarChar,-1),
					new SqlParameter("@ImageUrl1", SqlDbType.NVarChar,500),
					new SqlParameter("@ImageUrl2", SqlDbType.NVarChar,500),
					new SqlParameter("@ImageUrl3", SqlDbType.NVarChar,500),
					new SqlParameter("@ImageUrl4", SqlDbType.NVarChar,500),
					new SqlParameter("@ImageUrl5", SqlDbType.NVarChar,500),
					new SqlParameter("@ImageUrl6", SqlDbType.NVarChar,500),
					new SqlParameter("@ImageUrl7", SqlDbType.NVarChar,500),
                    new SqlParameter("@ImageUrl8", SqlDbType.NVarChar,500),
                    new SqlParameter("@ShippingFee_US", SqlDbType.Decimal,9),
					new SqlParameter("@ShippingFee_GBP", SqlDbType.Decimal,9),
					new SqlParameter("@ShippingFee_AUD", SqlDbType.Decimal,9),
					new SqlParameter("@ShippingFee_CAD", SqlDbType.Decimal,9),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@CustomsTitleCN", SqlDbType.NVarChar,200),
					new SqlParameter("@CustomsTitleEN", SqlDbType.NVarChar,200),
					new SqlParameter("@DeclaredValue", SqlDbType.Decimal,9),
					new SqlParameter("@QualityRisk", SqlDbType.VarChar,20),
					new SqlParameter("@Infringement", SqlDbType.VarChar,20),
					new SqlParameter("@Area", SqlDbType.VarChar,300),
					new SqlParameter("@SpecialDimension", SqlDbType.Char,1),
                    new SqlParameter("@CostLastUpdateUserID", SqlDbType.VarChar,50),
                    new SqlParameter("@CostLastUpdate", SqlDbType.DateTime),
					new SqlParameter("@DefaultShipping", SqlDbType.VarChar,30),
					new SqlParameter("@eBayProhibited", SqlDbType.VarChar,100),
					new SqlParameter("@DefectiveRate", SqlDbType.Decimal,9),
					new SqlParameter("@Brand", SqlDbType.VarChar,50),
					new SqlParameter("@Model", SqlDbType.VarChar,50),
                    new SqlParameter("@UPC", SqlDbType.VarChar,50),
                    new SqlParameter("@EAN", SqlDbType.VarChar,50),
                    new SqlParameter("@AmazonProhibited", SqlDbType.VarChar,100),
					new SqlParameter("@PurchasePriceRMB", SqlDbType.Decimal,9),
					new SqlParameter("@PurchasePriceUSD", SqlDbType.Decimal,9),
            new SqlParameter("@PackageLength", SqlDbType.Decimal,9),
                     new SqlParameter("@PackageHeight", SqlDbType.Decimal,9),
                     new SqlParameter("@PackageWidth", SqlDbType.Decimal,9),

             new SqlParameter("@Style1", SqlDbType.NVarChar,100),
                     new SqlParameter("@Style1AttrName", SqlDbType.NVarChar,50),


                     new SqlParameter("@Style2", SqlDbType.NVarChar,100),
                     new SqlParameter("@Style2AttrName", SqlDbType.NVarChar,50),
                     new SqlParameter("@Style3", SqlDbType.NVarChar,100),
                     new SqlParameter("@Style3AttrName", SqlDbType.NVarChar,50),
                     new SqlParameter("@ImageUrl9", SqlDbType.NVarChar,500),
                    new SqlParameter("@ImageUrl10", SqlDbType.NVarChar,500),
                    new SqlParameter("@ImageUrl11", SqlDbType.NVarChar,500),
                    new SqlParameter("@ImageUrl12", SqlDbType.NVarChar,500),


                  new SqlParameter("@StoreID", SqlDbType.VarChar,50),

                 new SqlParameter("@VariationSort", SqlDbType.Int,4),
                    new SqlParameter("@EbayCategoryID", SqlDbType.NVarChar,100),
                    new SqlParameter("@AmazonCategoryID", SqlDbType.NVarChar,100),
                    new SqlParameter("@AmazonItemType", SqlDbType.NVarChar,200),
                    new SqlParameter("@AmazonKeyword1",  SqlDbType.NVarChar,50),
                    new SqlParameter("@AmazonKeyword2", SqlDbType.NVarChar,50),
                    new SqlParameter("@AmazonKeyword3", SqlDbType.NVarChar,50),
                    new SqlParameter("@AmazonKeyword4",  SqlDbType.NVarChar,50),
                    new SqlParameter("@AmazonKeyword5", SqlDbType.NVarChar,50),
                    new SqlParameter("@AmazonBulletPoint1", SqlDbType.NVarChar,500),
                    new SqlParameter("@AmazonBulletPoint2", SqlDbType.NVarChar,500),
                    new SqlParameter("@AmazonBulletPoint3", SqlDbType.NVarChar,500),
                    new SqlParameter("@AmazonBulletPoint4", SqlDbType.NVarChar,500),
                    new SqlParameter("@AmazonBulletPoint5", SqlDbType.NVarChar,500),
                     new SqlParameter("@PurchaseUserID", SqlDbType.NVarChar,50),
                     new SqlParameter("@VendorSKU", SqlDbType.NVarChar,100),
                    new SqlParameter("@Ingredients",SqlDbType.VarChar,50),
                     new SqlParameter("@ImageUPdateTime", SqlDbType.DateTime),
                    new SqlParameter("@ImageServerUPdateTime", SqlDbType.DateTime),
                    

                    new SqlParameter("@RecordID", SqlDbType.Char,32),
					new SqlParameter("@ProductCode", SqlDbType.NVarChar,100),

                        new SqlParameter("@IsValid",SqlDbType.Char,1),
                        new SqlParameter("@Asin",SqlDbType.VarChar,50),
                        new SqlParameter("@IsCombo", SqlDbType.Bit, 1),
new SqlParameter("@ParentRecordID", SqlDbType.Char,32),
new SqlParameter("@WarehouseSKU",SqlDbType.NVarChar,100),


new SqlParameter("@packaging_cost",SqlDbType.Decimal,9),
new SqlParameter("@VendorPdtLink",SqlDbType.VarChar,200),
new SqlParameter("@Material",SqlDbType.NVarChar,100),
                                                                        new SqlParameter("@PurchasePeriodDays",    model.PurchasePeriodDays),
                                     new SqlParameter("@VolDivisionWeight", model.VolDivisionWeight),
                                     new SqlParameter("@DeclaredWeight", model.DeclaredWeight),
                                     new SqlParameter("@HSCODE", model.HSCODE),
                                     new SqlParameter("@OtherCost",    model.OtherCost),
                                     new SqlParameter("@PackingQty",   model.PackingQty),
                                     new SqlParameter("@TaxRebateRate", model.TaxRebateRate),
                                     new SqlParameter("@CostRemark", model.CostRemark),
                                     new SqlParameter("@SuggestedSellingPriceUSD",      model.SuggestedSellingPriceUSD),
                                     new SqlParameter("@BoxGauge",      model.BoxGauge),
                                     new SqlParameter("@BoxWeight",      model.BoxWeight),
                                     new SqlParameter("@BoxVolume",     model.BoxVolume),
                                     new SqlParameter("@PackagingRequireMents",     model.PackagingRequireMents),
                                     new SqlParameter("@ExBatteryInfo",     model.ExBatteryInfo),
                                     new SqlParameter("@BatteryType",    model.BatteryType),
                                     new SqlParameter("@BatteryNumber",    model.BatteryNumber),
                                     new SqlParameter("@BatteryCapacity",    model.BatteryCapacity),
                                     new SqlParameter("@BatteryVoltage",   model.BatteryVoltage),
                                     new SqlParameter("@BatteryWattHour",  model.BatteryWattHour),
                                     new SqlParameter("@BatteryChargingTime",  model.BatteryChargingTime),
                                     new SqlParameter("@BatteryLifeTime",       model.BatteryLifeTime),
                                     new SqlParameter("@BatteryChargingInstruct",     model.BatteryChargingInstruct),
                                     new SqlParameter("@BatteryQualify",      model.BatteryQualify),
                                     new SqlParameter("@QCMethod",     model.QCMethod),
                                     new SqlParameter("@QCPrecautions",      model.QCPrecautions),
                                     new SqlParameter("@CertifyCategory",     model.CertifyCategory),
                                     new SqlParameter("@CategoryAuditInvolved",       model.CategoryAuditInvolved),
                                     new SqlParameter("@Certifications",      model.Certifications),
                                     new SqlParameter("@CategoryAuditCertify",      model.CategoryAuditCertify),
                                     new SqlParameter("@QSCertify",    model.QSCertify),
                                     new SqlParameter("@FactoryCertify",      model.FactoryCertify),
                                    new SqlParameter("@OtherCertify",     model.OtherCertify),
                                    new SqlParameter("@ProductUse",    model.ProductUse),
                                    new SqlParameter("@Label",     model.Label),
                                    new SqlParameter("@MinOrderQty",    model.minOrderQty),
                                    new SqlParameter("@Message1688", model.Message1688),

                                     new SqlParameter("@EnglishMaterial",  model.EnglishMaterial),
                            new SqlParameter("@EnglishProductUse", model.EnglishProductUse),
                                    new SqlParameter("@ClearanceCode",model.ClearanceCode),
                                    new SqlParameter("@ClearanceValue",model.ClearanceValue)

                          
					};

            // Each assignment targets an array position, so each index must match the order of the
            // typed declarations: index 0 is CName, 20 is LengthUnitCode, 110 is RecordID. Values
            // are copied straight from the model with no null-to-DBNull conversion here. How a
            // null property is sent therefore depends on the code that executes the ExcuteData.
            parameters[0].Value = model.CName;
            parameters[1].Value = model.EName;
            parameters[2].Value = model.DeptCode;
            parameters[3].Value = model.ProductKindCode;
            parameters[4].Value = model.ABCCode;
            parameters[5].Value = model.DrawNo;
            parameters[6].Value = model.ProductTypeCode;
            parameters[7].Value = model.Specs;
            parameters[8].Value = model.NetWeight;
            parameters[9].Value = model.CustomerProdCode;
            parameters[10].Value = model.CustomerID;
            parameters[11].Value = model.BarCode;
            parameters[12].Value = model.StandardPrice;
            parameters[13].Value = model.BuyPrice;
            parameters[14].Value = model.BuyPriceUSD;
            parameters[15].Value = model.SellPrice;
            parameters[16].Value = model.TaxRate;
            parameters[17].Value = model.PricingCode;
            parameters[18].Value = model.TranID;
            parameters[19].Value = model.VendorID;
            parameters[20].Value = model.LengthUnitCode;
            parameters[21].Value = model.InputUserID;
            // InputDate is part of the SET list, so the update rewrites the row's input date with
            // the model's value. It stays unchanged only if the model was loaded from the stored
            // row.
            parameters[22].Value = model.InputDate;
            parameters[23].Value = model.UpdateUserID;
            // If UpdateDate is a DateTime left at its default, its value lies below the lowest
            // date SqlDbType.DateTime accepts, and sending the command fails. The same applies to
            // InputDate, CostLastUpdate and ImageUPdateTime.
            parameters[24].Value = model.UpdateDate;
            parameters[25].Value = model.Remark;
            parameters[26].Value = model.WeightUnitCode;
            parameters[27].Value = model.Length;
            parameters[28].Value = model.GrossWeight;
            parameters[29].Value = model.Width;
            parameters[30].Value = model.Height;
            parameters[31].Value = model.PageMod;
            parameters[32].Value = model.Volume;
            parameters[33].Value = model.Color;
            parameters[34].Value = model.UnitCode;
            parameters[35].Value = model.AssUnitCode;
            parameters[36].Value = model.AssRate;
            parameters[37].Value = model.ProductUnitCode;
            parameters[38].Value = model.ProductUnitRate;
            parameters[39].Value = model.ListingTitle;
            // Description, Features, Specification, ConditionWarranty and PackageContents were
            // declared with Size -1, which SqlClient maps to nvarchar(max). Their text is
            // therefore not capped at a fixed length, unlike the 500-character ListingTitle.
            parameters[40].Value = model.Description;
            parameters[41].Value = model.Features;
            parameters[42].Value = model.Specification;
            parameters[43].Value = model.ConditionWarranty;
            parameters[44].Value = model.PackageContents;
            // Image URLs are capped at 500 characters each. A 600-character ImageUrl1 is sent as
            // its first 500 characters rather than rejected.
            parameters[45].Value = model.ImageUrl1;
            parameters[46].Value = model.ImageUrl2;
            parameters[47].Value = model.ImageUrl3;
            parameters[48].Value = model.ImageUrl4;
            parameters[49].Value = model.ImageUrl5;
            parameters[50].Value = model.ImageUrl6;
            parameters[51].Value = model.ImageUrl7;
            parameters[52].Value = model.ImageUrl8;
            parameters[53].Value = model.ShippingFee_US;
            parameters[54].Value = model.ShippingFee_GBP;
            parameters[55].Value = model.ShippingFee_AUD;
            parameters[56].Value = model.ShippingFee_CAD;
            parameters[57].Value = model.Status;
            parameters[58].Value = model.CustomsTitleCN;
            parameters[59].Value = model.CustomsTitleEN;
            parameters[60].Value = model.DeclaredValue;
            parameters[61].Value = model.QualityRisk;
            parameters[62].Value = model.Infringement;
            parameters[63].Value = model.Area;
            parameters[64].Value = model.SpecialDimension;

            parameters[65].Value = model.CostLastUpdateUserID;
            // CostLastUpdateUserID and CostLastUpdate are copied like every other column. Nothing
            // here compares cost fields with the stored row to decide whether they changed, so
            // these two values are whatever the caller put in the model.
            parameters[66].Value = model.CostLastUpdate;

            parameters[67].Value = model.DefaultShipping;
            parameters[68].Value = model.eBayProhibited;
            parameters[69].Value = model.DefectiveRate;
            parameters[70].Value = model.Brand;
            parameters[71].Value = model.Model;
            parameters[72].Value = model.UPC;
            parameters[73].Value = model.EAN;
            parameters[74].Value = model.AmazonProhibited;
            parameters[75].Value = model.PurchasePriceRMB;
            parameters[76].Value = model.PurchasePriceUSD;
            parameters[77].Value = model.PackageLength;
            parameters[78].Value = model.PackageHeight;
            parameters[79].Value = model.PackageWidth;

            parameters[80].Value = model.Style1;
            parameters[81].Value = model.Style1AttrName;

            parameters[82].Value = model.Style2;
            parameters[83].Value = model.Style2AttrName;
            parameters[84].Value = model.Style3;
            parameters[85].Value = model.Style3AttrName;
            parameters[86].Value = model.ImageUrl9;
            parameters[87].Value = model.ImageUrl10;
            parameters[88].Value = model.ImageUrl11;
            parameters[89].Value = model.ImageUrl12;

            parameters[90].Value = model.StoreID;

            // VariationSort is declared Int with Size 4. Size does not restrict fixed-size numeric
            // types, so the full int range is accepted.
            parameters[91].Value = model.VariationSort;


            parameters[92].Value = model.EbayCategoryID;

            parameters[93].Value = model.AmazonCategoryID;


            parameters[94].Value = model.AmazonItemType;
            parameters[95].Value = model.AmazonKeyword1;
            parameters[96].Value = model.AmazonKeyword2;
            parameters[97].Value = model.AmazonKeyword3;
            parameters[98].Value = model.AmazonKeyword4;
            parameters[99].Value = model.AmazonKeyword5;
            parameters[100].Value = model.AmazonBulletPoint1;
            parameters[101].Value = model.AmazonBulletPoint2;
            parameters[102].Value = model.AmazonBulletPoint3;
            parameters[103].Value = model.AmazonBulletPoint4;
            parameters[104].Value = model.AmazonBulletPoint5;
            parameters[105].Value = model.PurchaseUserID;
            parameters[106].Value = model.VendorSKU;
            parameters[107].Value = model.Ingredients;

            parameters[108].Value = model.ImageUPdateTime;
            parameters[109].Value = model.ImageServerUPdateTime;
            // RecordID, at index 110, is the only value used by the where clause. It is declared
            // Char 32, so an id longer than 32 characters would be cut to its first 32 characters
            // before the comparison.
            parameters[110].Value = model.RecordID;
            parameters[111].Value = model.ProductCode;
            parameters[112].Value = model.IsValid;
            parameters[113].Value = model.Asin;
            // IsCombo is sent as Bit. The declared Size of 1 does not restrict a fixed-size type.
            parameters[114].Value = model.IsCombo;
            parameters[115].Value = model.ParentRecordID;
            parameters[116].Value = model.WarehouseSKU;


            // Indices 117 to 119 are the last typed entries, and 119 is the highest index assigned
            // anywhere here. Every array entry after it already received its value in its
            // constructor, so no further assignments follow.
            parameters[117].Value = model.packaging_cost;
            parameters[118].Value = model.VendorPdtLink;
            parameters[119].Value = model.Material;

            // The result only pairs the SQL text with its parameters. Opening a connection,
            // running the command and handling errors all happen in the code that receives it.
            ExcuteData execData = new ExcuteData();
            // ToString runs once, after every fragment has been appended, so the text handed over
            // is complete and fixed.
            execData.ExcuteSql = strSql.ToString();
            execData.Paramters = parameters;




            // Every call builds fresh SqlParameter objects. A SqlParameter can belong to only one
            // SqlParameterCollection at a time, so separate results can be executed independently,
            // provided each one is attached to only one command at a time.
            return execData;
        }
    }
}
