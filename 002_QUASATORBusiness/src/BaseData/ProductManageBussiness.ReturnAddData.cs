/*
 * Builds, without running it, the SQL batch and parameter set that insert one ProductItem as a new
 * BizProductItem row, and hands both back as an ExcuteData for a caller to run. ReturnAddData
 * writes the column list and a matching list of named placeholders, then builds a SqlParameter
 * array in two styles: typed parameters whose values are set by index afterwards, and parameters
 * built straight from model values. When the item has a non-blank ParentRecordID, a SystemLog
 * insert is added to the same batch, with four more parameters taken from tokenResponse and the
 * current HTTP request.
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
using LumenWorks.Framework.IO.Csv;
using RestSharp;
using System.Web;

namespace QUASATOR.Business.BaseData
{
    public partial class ProductManageBussiness : BaseBussiness
    {
        /// <summary>
        /// Returns SQL text plus parameters instead of executing anything, so whatever runs
        /// ExcuteData decides the connection and when the insert happens. The model is read as is:
        /// RecordID, InputDate, UpdateDate and the rest are not generated or defaulted here, so the
        /// caller must fill them in first. The log branch reads HttpContext.Current.Request, so
        /// this method needs a live ASP.NET request whenever ParentRecordID is non-blank; otherwise
        /// HttpContext.Current is null and reading Request throws.
        /// </summary>
        private ExcuteData ReturnAddData(ProductItem model)
        {
            // One StringBuilder holds the whole batch, so the optional log statement can be
            // appended after the product insert and both go out as a single command text.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into BizProductItem(");
            // Column order here must match the placeholder order in the values list below,
            // position by position, because SQL Server pairs columns with VALUES entries by
            // position and not by name; adding a column means adding it in the same slot in both
            // lists.
            strSql.Append(
                "RecordID,ProductCode,CName,EName,DeptCode,ProductKindCode,ABCCode,DrawNo,ProductTypeCode,Specs,NetWeight,CustomerProdCode,CustomerID,BarCode,StandardPrice,BuyPrice,BuyPriceUSD,SellPrice,TaxRate,PricingCode,TranID,VendorID,LengthUnitCode,InputUserID,InputDate,UpdateUserID,UpdateDate,Remark,IsValid,WeightUnitCode,Length,GrossWeight,Width,Height,PageMod,Volume,Color,UnitCode,AssUnitCode,AssRate,ProductUnitCode,ProductUnitRate,ListingTitle,Description,Features,Specification,ConditionWarranty,PackageContents,ImageUrl1,ImageUrl2,ImageUrl3,ImageUrl4,ImageUrl5,ImageUrl6,ImageUrl7,ImageUrl8,ShippingFee_US,ShippingFee_GBP,ShippingFee_AUD,ShippingFee_CAD,Status,CustomsTitleCN,CustomsTitleEN,DeclaredValue,QualityRisk,Infringement,Area,SpecialDimension,CostLastUpdateUserID,CostLastUpdate,DefaultShipping,eBayProhibited,DefectiveRate,Brand,Model,Asin,UPC,EAN,AmazonProhibited,PurchasePriceRMB,PurchasePriceUSD,IsCombo,PackageLength,PackageHeight,PackageWidth,Style1,Style1AttrName,Style2,Style2AttrName,Style3,Style3AttrName,ParentRecordID,ImageUrl9,ImageUrl10,ImageUrl11,ImageUrl12,StoreID,VariationSort,EbayCategoryID,AmazonCategoryID,AmazonItemType,AmazonKeyword1,AmazonKeyword2,AmazonKeyword3,AmazonKeyword4,AmazonKeyword5,AmazonBulletPoint1,AmazonBulletPoint2,AmazonBulletPoint3,AmazonBulletPoint4,AmazonBulletPoint5,PurchaseUserID,VendorSKU,Ingredients,ImageUPdateTime,ImageServerUPdateTime,WarehouseSKU,packaging_cost,VendorPdtLink,Material,PurchasePeriodDays,VolDivisionWeight,DeclaredWeight,OpreationUsers,HSCODE,OtherCost,PackingQty,TaxRebateRate,CostRemark,SuggestedSellingPriceUSD,BoxGauge,BoxWeight,BoxVolume,PackagingRequireMents,ExBatteryInfo,BatteryType,BatteryNumber,BatteryCapacity,BatteryVoltage,BatteryWattHour,BatteryChargingTime,BatteryLifeTime,BatteryChargingInstruct,BatteryQualify,QCMethod,QCPrecautions,CertifyCategory,CategoryAuditInvolved,Certifications,CategoryAuditCertify,QSCertify,FactoryCertify,OtherCertify,ProductUse,Label,MinOrderQty,Message1688,EnglishMaterial,EnglishProductUse,ClearanceCode,ClearanceValue)");
            strSql.Append(" values (");
            // These placeholders are matched to the SqlParameter array by name, so the array's
            // order does not affect the SQL, but every name here must have a parameter with the
            // same spelling, including odd ones such as @OpreationUsers, @ImageUPdateTime and
            // @packaging_cost.
            strSql.Append(
                "@RecordID,@ProductCode,@CName,@EName,@DeptCode,@ProductKindCode,@ABCCode,@DrawNo,@ProductTypeCode,@Specs,@NetWeight,@CustomerProdCode,@CustomerID,@BarCode,@StandardPrice,@BuyPrice,@BuyPriceUSD,@SellPrice,@TaxRate,@PricingCode,@TranID,@VendorID,@LengthUnitCode,@InputUserID,@InputDate,@UpdateUserID,@UpdateDate,@Remark,@IsValid,@WeightUnitCode,@Length,@GrossWeight,@Width,@Height,@PageMod,@Volume,@Color,@UnitCode,@AssUnitCode,@AssRate,@ProductUnitCode,@ProductUnitRate,@ListingTitle,@Description,@Features,@Specification,@ConditionWarranty,@PackageContents,@ImageUrl1,@ImageUrl2,@ImageUrl3,@ImageUrl4,@ImageUrl5,@ImageUrl6,@ImageUrl7,@ImageUrl8,@ShippingFee_US,@ShippingFee_GBP,@ShippingFee_AUD,@ShippingFee_CAD,@Status,@CustomsTitleCN,@CustomsTitleEN,@DeclaredValue,@QualityRisk,@Infringement,@Area,@SpecialDimension,@CostLastUpdateUserID,@CostLastUpdate,@DefaultShipping,@eBayProhibited,@DefectiveRate,@Brand,@Model,@Asin,@UPC,@EAN,@AmazonProhibited,@PurchasePriceRMB,@PurchasePriceUSD,@IsCombo,@PackageLength,@PackageHeight,@PackageWidth,@Style1,@Style1AttrName,@Style2,@Style2AttrName,@Style3,@Style3AttrName,@ParentRecordID,@ImageUrl9,@ImageUrl10,@ImageUrl11,@ImageUrl12,@StoreID,@VariationSort,@EbayCategoryID,@AmazonCategoryID,@AmazonItemType,@AmazonKeyword1,@AmazonKeyword2,@AmazonKeyword3,@AmazonKeyword4,@AmazonKeyword5,@AmazonBulletPoint1,@AmazonBulletPoint2,@AmazonBulletPoint3,@AmazonBulletPoint4,@AmazonBulletPoint5,@PurchaseUserID,@VendorSKU,@Ingredients,@ImageUPdateTime,@ImageServerUPdateTime,@WarehouseSKU,@packaging_cost,@VendorPdtLink,@Material,@PurchasePeriodDays,@VolDivisionWeight,@DeclaredWeight,@OpreationUsers,@HSCODE,@OtherCost,@PackingQty,@TaxRebateRate,@CostRemark,@SuggestedSellingPriceUSD,@BoxGauge,@BoxWeight,@BoxVolume,@PackagingRequireMents,@ExBatteryInfo,@BatteryType,@BatteryNumber,@BatteryCapacity,@BatteryVoltage,@BatteryWattHour,@BatteryChargingTime,@BatteryLifeTime,@BatteryChargingInstruct,@BatteryQualify,@QCMethod,@QCPrecautions,@CertifyCategory,@CategoryAuditInvolved,@Certifications,@CategoryAuditCertify,@QSCertify,@FactoryCertify,@OtherCertify,@ProductUse,@Label,@MinOrderQty,@Message1688,@EnglishMaterial,@EnglishProductUse,@ClearanceCode,@ClearanceValue)");
            // The first 120 entries, indices 0 to 119 (RecordID to Material), declare an explicit
            // SqlDbType and size and receive their values later by index. The remaining 41, from
            // PurchasePeriodDays to ClearanceValue, use the (name, value) constructor, so ADO.NET
            // infers the SQL type from each model property's CLR type and no size is set. That
            // makes 161 parameters, one per column. A size of -1 on NVarChar is the ADO.NET way of
            // declaring nvarchar(max), which is why Description, Features, Specification,
            // ConditionWarranty and PackageContents take text of any length.
            SqlParameter[] parameters =
            {
                new SqlParameter("@RecordID", SqlDbType.Char,32),
                new SqlParameter("@ProductCode", SqlDbType.NVarChar,100),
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
                new SqlParameter("@IsValid", SqlDbType.Char,1),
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
                new SqlParameter("@Asin", SqlDbType.VarChar,50),
                new SqlParameter("@UPC", SqlDbType.VarChar,50),
                new SqlParameter("@EAN", SqlDbType.VarChar,50),
                new SqlParameter("@AmazonProhibited", SqlDbType.VarChar,100),
                new SqlParameter("@PurchasePriceRMB", SqlDbType.Decimal,9),
                new SqlParameter("@PurchasePriceUSD", SqlDbType.Decimal,9),
                new SqlParameter("@IsCombo", SqlDbType.Bit,1),
                new SqlParameter("@PackageLength", SqlDbType.Decimal,9),
                new SqlParameter("@PackageHeight", SqlDbType.Decimal,9),
                new SqlParameter("@PackageWidth", SqlDbType.Decimal,9),
                new SqlParameter("@Style1", SqlDbType.NVarChar,100),
                new SqlParameter("@Style1AttrName", SqlDbType.NVarChar,50),
                new SqlParameter("@Style2", SqlDbType.NVarChar,100),
                new SqlParameter("@Style2AttrName", SqlDbType.NVarChar,50),
                new SqlParameter("@Style3", SqlDbType.NVarChar,100),
                new SqlParameter("@Style3AttrName", SqlDbType.NVarChar,50),
                new SqlParameter("@ParentRecordID", SqlDbType.Char,32),
                new SqlParameter("@ImageUrl9", SqlDbType.NVarChar,500),
                new SqlParameter("@ImageUrl10", SqlDbType.NVarChar,500),
                new SqlParameter("@ImageUrl11", SqlDbType.NVarChar,500),
                new SqlParameter("@ImageUrl12", SqlDbType.NVarChar,500),
                new SqlParameter("@StoreID", SqlDbType.VarChar,50),
                new SqlParameter("@VariationSort", SqlDbType.Int,4),
                new SqlParameter("@EbayCategoryID", SqlDbType.NVarChar,100),
                new SqlParameter("@AmazonCategoryID", SqlDbType.NVarChar,100),
                new SqlParameter("@AmazonItemType", SqlDbType.NVarChar,200),
                new SqlParameter("@AmazonKeyword1", SqlDbType.NVarChar,50),
                new SqlParameter("@AmazonKeyword2", SqlDbType.NVarChar,50),
                new SqlParameter("@AmazonKeyword3", SqlDbType.NVarChar,50),
                new SqlParameter("@AmazonKeyword4", SqlDbType.NVarChar,50),
                new SqlParameter("@AmazonKeyword5", SqlDbType.NVarChar,50),
                new SqlParameter("@AmazonBulletPoint1", SqlDbType.NVarChar,500),
                new SqlParameter("@AmazonBulletPoint2", SqlDbType.NVarChar,500),
                new SqlParameter("@AmazonBulletPoint3", SqlDbType.NVarChar,500),
                new SqlParameter("@AmazonBulletPoint4", SqlDbType.NVarChar,500),
                new SqlParameter("@AmazonBulletPoint5", SqlDbType.NVarChar,500),
                new SqlParameter("@PurchaseUserID", SqlDbType.NVarChar,50),
                new SqlParameter("@VendorSKU", SqlDbType.NVarChar,100),
                new SqlParameter("@Ingredients", SqlDbType.VarChar,50),
                new SqlParameter("@ImageUPdateTime", SqlDbType.DateTime),
                new SqlParameter("@ImageServerUPdateTime", SqlDbType.DateTime),
                new SqlParameter("@WarehouseSKU", SqlDbType.NVarChar,100),
                new SqlParameter("@packaging_cost", SqlDbType.Decimal,9),
                new SqlParameter("@VendorPdtLink", SqlDbType.VarChar,200),
                new SqlParameter("@Material", SqlDbType.NVarChar,100),
                new SqlParameter("@PurchasePeriodDays",model.PurchasePeriodDays),
                new SqlParameter("@VolDivisionWeight",model.VolDivisionWeight),
                new SqlParameter("@DeclaredWeight",model.DeclaredWeight),
                new SqlParameter("@OpreationUsers",model.OpreationUsers),
                new SqlParameter("@HSCODE",model.HSCODE),
                new SqlParameter("@OtherCost",model.OtherCost),
                new SqlParameter("@PackingQty",model.PackingQty),
                new SqlParameter("@TaxRebateRate",model.TaxRebateRate),
                new SqlParameter("@CostRemark",model.CostRemark),
                new SqlParameter("@SuggestedSellingPriceUSD",model.SuggestedSellingPriceUSD),
                new SqlParameter("@BoxGauge",model.BoxGauge),
                new SqlParameter("@BoxWeight",model.BoxWeight),
                new SqlParameter("@BoxVolume",model.BoxVolume),
                new SqlParameter("@PackagingRequireMents",model.PackagingRequireMents),
                new SqlParameter("@ExBatteryInfo",model.ExBatteryInfo),
                new SqlParameter("@BatteryType",model.BatteryType),
                new SqlParameter("@BatteryNumber",model.BatteryNumber),
                new SqlParameter("@BatteryCapacity",model.BatteryCapacity),
                new SqlParameter("@BatteryVoltage",model.BatteryVoltage),
                new SqlParameter("@BatteryWattHour",model.BatteryWattHour),
                new SqlParameter("@BatteryChargingTime",model.BatteryChargingTime),
                new SqlParameter("@BatteryLifeTime",model.BatteryLifeTime),
                new SqlParameter("@BatteryChargingInstruct",model.BatteryChargingInstruct),
                new SqlParameter("@BatteryQualify",model.BatteryQualify),
                new SqlParameter("@QCMethod",model.QCMethod),
                new SqlParameter("@QCPrecautions",model.QCPrecautions),
                new SqlParameter("@CertifyCategory",model.CertifyCategory),
                new SqlParameter("@CategoryAuditInvolved",model.CategoryAuditInvolved),
                new SqlParameter("@Certifications",model.Certifications),
                new SqlParameter("@CategoryAuditCertify",model.CategoryAuditCertify),
                new SqlParameter("@QSCertify",model.QSCertify),
                new SqlParameter("@FactoryCertify",model.FactoryCertify),
                new SqlParameter("@OtherCertify",model.OtherCertify),
                new SqlParameter("@ProductUse",model.ProductUse),
                new SqlParameter("@Label",model.Label),
                new SqlParameter("@MinOrderQty",model.minOrderQty),
                new SqlParameter("@Message1688",model.Message1688),
                new SqlParameter("@EnglishMaterial",model.EnglishMaterial),
                new SqlParameter("@EnglishProductUse",model.EnglishProductUse),
                new SqlParameter("@ClearanceCode",model.ClearanceCode),
                new SqlParameter("@ClearanceValue",model.ClearanceValue)
            };
            // Values are assigned by array position, so each index must point at the parameter
            // created in the same position above. For example, index 10 is @NetWeight because it
            // is the eleventh entry. Inserting a new typed parameter anywhere before Material
            // shifts every later index by one, and each assignment after it then lands on the
            // wrong placeholder. New fields are safer added in the value-constructor style at the
            // end.
            parameters[0].Value = model.RecordID;
            parameters[1].Value = model.ProductCode;
            parameters[2].Value = model.CName;
            parameters[3].Value = model.EName;
            parameters[4].Value = model.DeptCode;
            parameters[5].Value = model.ProductKindCode;
            parameters[6].Value = model.ABCCode;
            parameters[7].Value = model.DrawNo;
            parameters[8].Value = model.ProductTypeCode;
            parameters[9].Value = model.Specs;
            // Numeric fields such as NetWeight, prices and dimensions are declared as Decimal with
            // size 9, and the model value is passed through without rounding or range checks, so
            // any limit on range comes from the column definition.
            parameters[10].Value = model.NetWeight;
            parameters[11].Value = model.CustomerProdCode;
            parameters[12].Value = model.CustomerID;
            parameters[13].Value = model.BarCode;
            parameters[14].Value = model.StandardPrice;
            parameters[15].Value = model.BuyPrice;
            parameters[16].Value = model.BuyPriceUSD;
            parameters[17].Value = model.SellPrice;
            parameters[18].Value = model.TaxRate;
            parameters[19].Value = model.PricingCode;
            parameters[20].Value = model.TranID;
            parameters[21].Value = model.VendorID;
            parameters[22].Value = model.LengthUnitCode;
            parameters[23].Value = model.InputUserID;
            // InputDate and UpdateDate are copied from the model and not stamped with the server
            // clock, so an unset DateTime on the model is sent as is.
            parameters[24].Value = model.InputDate;
            parameters[25].Value = model.UpdateUserID;
            parameters[26].Value = model.UpdateDate;
            parameters[27].Value = model.Remark;
            parameters[28].Value = model.IsValid;
            parameters[29].Value = model.WeightUnitCode;
            parameters[30].Value = model.Length;
            parameters[31].Value = model.GrossWeight;
            parameters[32].Value = model.Width;
            parameters[33].Value = model.Height;
            parameters[34].Value = model.PageMod;
            parameters[35].Value = model.Volume;
            parameters[36].Value = model.Color;
            parameters[37].Value = model.UnitCode;
            parameters[38].Value = model.AssUnitCode;
            parameters[39].Value = model.AssRate;
            parameters[40].Value = model.ProductUnitCode;
            parameters[41].Value = model.ProductUnitRate;
            parameters[42].Value = model.ListingTitle;
            parameters[43].Value = model.Description;
            parameters[44].Value = model.Features;
            parameters[45].Value = model.Specification;
            parameters[46].Value = model.ConditionWarranty;
            parameters[47].Value = model.PackageContents;
            // ImageUrl1 to ImageUrl8 sit at indices 48 to 55, while ImageUrl9 to ImageUrl12 come
            // much later at indices 92 to 95. Index order follows the column list, not the
            // numbering in the names.
            parameters[48].Value = model.ImageUrl1;
            parameters[49].Value = model.ImageUrl2;
            parameters[50].Value = model.ImageUrl3;
            parameters[51].Value = model.ImageUrl4;
            parameters[52].Value = model.ImageUrl5;
            parameters[53].Value = model.ImageUrl6;
            parameters[54].Value = model.ImageUrl7;
            parameters[55].Value = model.ImageUrl8;
            parameters[56].Value = model.ShippingFee_US;
            parameters[57].Value = model.ShippingFee_GBP;
            parameters[58].Value = model.ShippingFee_AUD;
            parameters[59].Value = model.ShippingFee_CAD;
            // Status is the only Int parameter in this block apart from VariationSort at index 97;
            // both take the model values directly.
            parameters[60].Value = model.Status;
            parameters[61].Value = model.CustomsTitleCN;
            parameters[62].Value = model.CustomsTitleEN;
            parameters[63].Value = model.DeclaredValue;
            parameters[64].Value = model.QualityRisk;
            parameters[65].Value = model.Infringement;
            parameters[66].Value = model.Area;
            parameters[67].Value = model.SpecialDimension;
            parameters[68].Value = model.CostLastUpdateUserID;
            parameters[69].Value = model.CostLastUpdate;
            parameters[70].Value = model.DefaultShipping;
            parameters[71].Value = model.eBayProhibited;
            parameters[72].Value = model.DefectiveRate;
            parameters[73].Value = model.Brand;
            parameters[74].Value = model.Model;
            parameters[75].Value = model.Asin;
            parameters[76].Value = model.UPC;
            parameters[77].Value = model.EAN;
            parameters[78].Value = model.AmazonProhibited;
            parameters[79].Value = model.PurchasePriceRMB;
            parameters[80].Value = model.PurchasePriceUSD;
            // IsCombo is sent as a Bit, so the model's value ends up as 0 or 1 in the column.
            parameters[81].Value = model.IsCombo;
            parameters[82].Value = model.PackageLength;
            parameters[83].Value = model.PackageHeight;
            parameters[84].Value = model.PackageWidth;
            parameters[85].Value = model.Style1;
            parameters[86].Value = model.Style1AttrName;
            parameters[87].Value = model.Style2;
            parameters[88].Value = model.Style2AttrName;
            parameters[89].Value = model.Style3;
            parameters[90].Value = model.Style3AttrName;
            // ParentRecordID is stored in the row whatever its content, even when it is blank. The
            // same value also decides further down whether the log statement is added.
            parameters[91].Value = model.ParentRecordID;
            parameters[92].Value = model.ImageUrl9;
            parameters[93].Value = model.ImageUrl10;
            parameters[94].Value = model.ImageUrl11;
            parameters[95].Value = model.ImageUrl12;
            parameters[96].Value = model.StoreID;
            parameters[97].Value = model.VariationSort;
            parameters[98].Value = model.EbayCategoryID;
            parameters[99].Value = model.AmazonCategoryID;
            parameters[100].Value = model.AmazonItemType;
            parameters[101].Value = model.AmazonKeyword1;
            parameters[102].Value = model.AmazonKeyword2;
            parameters[103].Value = model.AmazonKeyword3;
            parameters[104].Value = model.AmazonKeyword4;
            parameters[105].Value = model.AmazonKeyword5;
            parameters[106].Value = model.AmazonBulletPoint1;
            parameters[107].Value = model.AmazonBulletPoint2;
            parameters[108].Value = model.AmazonBulletPoint3;
            parameters[109].Value = model.AmazonBulletPoint4;
            parameters[110].Value = model.AmazonBulletPoint5;
            parameters[111].Value = model.PurchaseUserID;
            parameters[112].Value = model.VendorSKU;
            parameters[113].Value = model.Ingredients;
            parameters[114].Value = model.ImageUPdateTime;
            parameters[115].Value = model.ImageServerUPdateTime;
            parameters[116].Value = model.WarehouseSKU;
            parameters[117].Value = model.packaging_cost;
            parameters[118].Value = model.VendorPdtLink;
            // Material at index 119 is the last value set by index; everything after it in the
            // array already got its value from the constructor and needs no assignment here.
            parameters[119].Value = model.Material;
            #region 添加日志
            // The log is added only when ParentRecordID is non-null and not empty after trimming.
            // For example, "  " trims to "" and skips the log, while the row itself still stores "
            // " as its ParentRecordID. A null ParentRecordID also skips the log, thanks to the
            // short-circuit && before Trim is called.
            if (model.ParentRecordID != null && model.ParentRecordID.Trim() != string.Empty)
            {
                // INSERT ... SELECT writes a log row only when a BizProductItem row with RecordID
                // equal to @ParentRecordID exists. If no parent matches, the SELECT returns no
                // rows and nothing is logged, with no error raised. The log RecordID comes from
                // newid() with hyphens removed and lowercased: a 36-character GUID string such as
                // 6F9619FF-8B86-D011-B42D-00C04FC964FF becomes the 32-character
                // 6f9619ff8b86d011b42d00c04fc964ff. OperDate uses the database server's getDate(),
                // MAC is always an empty string, and the message text joins the log user name, the
                // parent's ProductCode and the new child's ProductCode. @ParentRecordID is reused
                // from the product parameters, so no separate log parameter is needed for it.
                strSql.Append(@"insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description,MouduleID) 
                              select lower(replace(newid(),'-','')),getDate(),@LogUserID,@LogIP,'',
                              '用户“'+@LogUserName+'”在编辑产品编号“'+p.ProductCode+'”时添加了子产品：“'+@LogProductCode+'”','1010'
                              from BizProductItem p where p.RecordID = @ParentRecordID ");
                // Concat followed by ToArray makes a new, longer array and assigns it back to
                // parameters, so the returned ExcuteData carries both the 161 product parameters
                // and the 4 log parameters. Each source value falls back to string.Empty when
                // null, so none of these four reaches the command with a null Value.
                // HttpContext.Current itself is not checked, which is why a request context is
                // needed.
                parameters = parameters.Concat(new[]
                {
                    new SqlParameter("@LogUserID", (object)tokenResponse.UserID ?? string.Empty),
                    new SqlParameter("@LogIP", (object)HttpContext.Current.Request.UserHostAddress ?? string.Empty),
                    new SqlParameter("@LogUserName", (object)tokenResponse.UserName ?? string.Empty),
                    new SqlParameter("@LogProductCode", (object)model.ProductCode ?? string.Empty)
                }).ToArray();
            }
            #endregion
            // The SQL text and the final parameter array are packed together because the log
            // statement's placeholders exist only when the log branch ran; sending this text with
            // a different array would leave placeholders unbound.
            ExcuteData data = new ExcuteData();
            data.ExcuteSql = strSql.ToString();
            // parameters is read only after the log branch has finished, so it is the extended
            // array whenever the log statement was appended.
            data.Paramters = parameters;
            // The caller receives either a single INSERT with 161 parameters or the INSERT plus
            // the SystemLog statement with 165 parameters, depending on ParentRecordID.
            return data;
        }
    }
}
