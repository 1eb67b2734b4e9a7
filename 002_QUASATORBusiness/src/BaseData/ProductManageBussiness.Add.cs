/*
 * Inserts one imported product into BizProductItem along with its keyword rows and, for child
 * products, a SystemLog entry; it also looks up a single vendor row by vendor ID. Add builds each
 * SQL statement with its parameters into a TrackInfo and collects them in a fixed order: product,
 * then keywords, then log. It hands the whole list to UserDbHelperSQL.ExecuteSqlTran in a single
 * call. Both methods take the connection string from tokenResponse.DBconnstr and pass it through
 * DefaultFunction.ToDBConneactionDESDecrype first. The log step reads the current HTTP request, so
 * Add expects to run inside a web request.
 */
using LumenWorks.Framework.IO.Csv;
using NSoup.Nodes;
using RestSharp;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.BaseData.Request;
using QUASATOR.Model.BaseData.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Dynamic;
using System.Linq;
using System.Text;
using System.Web;

namespace QUASATOR.Business.BaseData
{
    public partial class ProductManageBussiness : BaseBussiness
    {

        #region 用于产品信息宏导入的添加
        /// <summary>
        /// 添加一条数据
        /// </summary>
        public bool Add(ProductItem model)
        {
            // The column list and the values list are matched by position: the Nth column name
            // receives the Nth @ placeholder. Adding or removing a column therefore means editing
            // both lists at the same position.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into BizProductItem(");
            strSql.Append("RecordID,ProductCode,CName,EName,DeptCode,ProductKindCode,ABCCode,DrawNo,ProductTypeCode,Specs,NetWeight,CustomerProdCode,CustomerID,BarCode,StandardPrice,BuyPrice,BuyPriceUSD,SellPrice,TaxRate,PricingCode,TranID,VendorID,LengthUnitCode,InputUserID,InputDate,UpdateUserID,UpdateDate,Remark,IsValid,WeightUnitCode,Length,GrossWeight,Width,Height,PageMod,Volume,Color,UnitCode,AssUnitCode,AssRate,ProductUnitCode,ProductUnitRate,ListingTitle,Description,Features,Specification,ConditionWarranty,PackageContents,ImageUrl1,ImageUrl2,ImageUrl3,ImageUrl4,ImageUrl5,ImageUrl6,ImageUrl7,ImageUrl8,ShippingFee_US,ShippingFee_GBP,ShippingFee_AUD,ShippingFee_CAD,Status,CustomsTitleCN,CustomsTitleEN,DeclaredValue,QualityRisk,Infringement,Area,SpecialDimension,CostLastUpdateUserID,CostLastUpdate,DefaultShipping,eBayProhibited,DefectiveRate,Brand,Model,Asin,UPC,EAN,AmazonProhibited,PurchasePriceRMB,PurchasePriceUSD,IsCombo,PackageLength,PackageHeight,PackageWidth,Style1,Style1AttrName,Style2,Style2AttrName,Style3,Style3AttrName,ParentRecordID,ImageUrl9,ImageUrl10,ImageUrl11,ImageUrl12,StoreID,VariationSort,EbayCategoryID,AmazonCategoryID,AmazonItemType,AmazonKeyword1,AmazonKeyword2,AmazonKeyword3,AmazonKeyword4,AmazonKeyword5,AmazonBulletPoint1,AmazonBulletPoint2,AmazonBulletPoint3,AmazonBulletPoint4,AmazonBulletPoint5,PurchaseUserID,VendorSKU,Ingredients,ImageUPdateTime,ImageServerUPdateTime,WarehouseSKU,VendorPdtLink,DeclaredWeight,Material,OpreationUsers,PurchasePeriodDays,packaging_cost,OtherCost,TaxRebateRate,HSCODE,PackingQty,BoxWeight,BoxGauge,ProductUse,CostRemark,VolDivisionWeight,MinOrderQty,BoxVolume,BatteryType,BatteryCapacity,BatteryVoltage,BatteryWattHour,BatteryChargingTime,BatteryLifeTime,BatteryChargingInstruct,BatteryQualify,BatteryNumber,Message1688,PackagingRequireMents,ClearanceCode,ClearanceValue)");
            // Placeholders are bound by name to the parameter array below, so the spelling of each
            // @ name here must match the name given to its SqlParameter exactly, including
            // case-mixed ones like @packaging_cost and @OpreationUsers.
            strSql.Append(" values (");
            strSql.Append("@RecordID,@ProductCode,@CName,@EName,@DeptCode,@ProductKindCode,@ABCCode,@DrawNo,@ProductTypeCode,@Specs,@NetWeight,@CustomerProdCode,@CustomerID,@BarCode,@StandardPrice,@BuyPrice,@BuyPriceUSD,@SellPrice,@TaxRate,@PricingCode,@TranID,@VendorID,@LengthUnitCode,@InputUserID,@InputDate,@UpdateUserID,@UpdateDate,@Remark,@IsValid,@WeightUnitCode,@Length,@GrossWeight,@Width,@Height,@PageMod,@Volume,@Color,@UnitCode,@AssUnitCode,@AssRate,@ProductUnitCode,@ProductUnitRate,@ListingTitle,@Description,@Features,@Specification,@ConditionWarranty,@PackageContents,@ImageUrl1,@ImageUrl2,@ImageUrl3,@ImageUrl4,@ImageUrl5,@ImageUrl6,@ImageUrl7,@ImageUrl8,@ShippingFee_US,@ShippingFee_GBP,@ShippingFee_AUD,@ShippingFee_CAD,@Status,@CustomsTitleCN,@CustomsTitleEN,@DeclaredValue,@QualityRisk,@Infringement,@Area,@SpecialDimension,@CostLastUpdateUserID,@CostLastUpdate,@DefaultShipping,@eBayProhibited,@DefectiveRate,@Brand,@Model,@Asin,@UPC,@EAN,@AmazonProhibited,@PurchasePriceRMB,@PurchasePriceUSD,@IsCombo,@PackageLength,@PackageHeight,@PackageWidth,@Style1,@Style1AttrName,@Style2,@Style2AttrName,@Style3,@Style3AttrName,@ParentRecordID,@ImageUrl9,@ImageUrl10,@ImageUrl11,@ImageUrl12,@StoreID,@VariationSort,@EbayCategoryID,@AmazonCategoryID,@AmazonItemType,@AmazonKeyword1,@AmazonKeyword2,@AmazonKeyword3,@AmazonKeyword4,@AmazonKeyword5,@AmazonBulletPoint1,@AmazonBulletPoint2,@AmazonBulletPoint3,@AmazonBulletPoint4,@AmazonBulletPoint5,@PurchaseUserID,@VendorSKU,@Ingredients,@ImageUPdateTime,@ImageServerUPdateTime,@WarehouseSKU,@VendorPdtLink,@DeclaredWeight,@Material,@OpreationUsers,@PurchasePeriodDays,@packaging_cost,@OtherCost,@TaxRebateRate,@HSCODE,@PackingQty,@BoxWeight,@BoxGauge,@ProductUse,@CostRemark,@VolDivisionWeight,@MinOrderQty,@BoxVolume,@BatteryType,@BatteryCapacity,@BatteryVoltage,@BatteryWattHour,@BatteryChargingTime,@BatteryLifeTime,@BatteryChargingInstruct,@BatteryQualify,@BatteryNumber,@Message1688,@PackagingRequireMents,@ClearanceCode,@ClearanceValue)");
            // The first 118 entries, indices 0 to 117 (@RecordID to @VendorPdtLink), declare an
            // explicit SqlDbType and size and receive their values by index further down. The
            // entries from @DeclaredWeight onward use the name-and-value constructor, so ADO.NET
            // infers their type from the model property. A size of -1 on NVarChar means
            // nvarchar(max), so Description, Features, Specification, ConditionWarranty and
            // PackageContents carry no length limit here.
            SqlParameter[] parameters = {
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
					new SqlParameter("@VendorPdtLink", SqlDbType.VarChar,200),
					new SqlParameter("@DeclaredWeight",model.DeclaredWeight),
					new SqlParameter("@Material", model.Material),
					new SqlParameter("@OpreationUsers", model.OpreationUsers),
					new SqlParameter("@PurchasePeriodDays", model.PurchasePeriodDays),
					new SqlParameter("@packaging_cost", model.packaging_cost),
					new SqlParameter("@OtherCost", model.OtherCost),
					new SqlParameter("@TaxRebateRate", model.TaxRebateRate),
					new SqlParameter("@HSCODE", model.HSCODE),
					new SqlParameter("@PackingQty", model.PackingQty),
					new SqlParameter("@BoxWeight", model.BoxWeight),
					new SqlParameter("@BoxGauge", model.BoxGauge),
					new SqlParameter("@ProductUse",model.ProductUse),
					new SqlParameter("@CostRemark", model.CostRemark),
					new SqlParameter("@VolDivisionWeight", model.VolDivisionWeight),
					new SqlParameter("@MinOrderQty", model.minOrderQty),
					new SqlParameter("@BoxVolume", model.BoxVolume),
					new SqlParameter("@BatteryType",model.BatteryType),
					new SqlParameter("@BatteryCapacity", model.BatteryCapacity),
					new SqlParameter("@BatteryVoltage", model.BatteryVoltage),
					new SqlParameter("@BatteryWattHour", model.BatteryWattHour),
					new SqlParameter("@BatteryChargingTime", model.BatteryChargingTime),
					new SqlParameter("@BatteryLifeTime", model.BatteryLifeTime),
					new SqlParameter("@BatteryChargingInstruct", model.BatteryChargingInstruct),
					new SqlParameter("@BatteryQualify", model.BatteryQualify),
		    		new SqlParameter("@BatteryNumber", model.BatteryNumber),
                    new SqlParameter("@Message1688",model.Message1688),
                    new SqlParameter("@PackagingRequireMents",model.PackagingRequireMents),
                    new SqlParameter("@ClearanceCode", model.ClearanceCode),
                    new SqlParameter("@ClearanceValue", model.ClearanceValue),
                };
            // Each index must match the position of the same-named entry in the array above; for
            // example, index 10 is @NetWeight because it is the eleventh entry. Inserting a new
            // typed entry before @VendorPdtLink shifts every later index and binds model values to
            // the wrong parameters. For string types the declared size caps what is sent, such as
            // 32 characters for @RecordID and 1 for @ProductKindCode.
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
            // InputDate and the other DateTime parameters take the model's values as given. Unlike
            // the keyword and log rows, which use the server's getdate(), the product row gets no
            // server-side timestamp.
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
            // Status (index 60) and VariationSort (index 97) are the only Int parameters in the
            // typed block; the others are strings, decimals, DateTimes and the single Bit for
            // IsCombo.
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
            // ParentRecordID is checked again further down: a non-empty value marks this row as a
            // child product and adds a SystemLog insert to the same batch.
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
            // This is the last value assigned by index. Parameters after @VendorPdtLink already
            // got their values at construction, so they need no assignment here.
            parameters[117].Value = model.VendorPdtLink;

            // Statements are collected in order: the product insert goes first, ahead of the
            // keyword and log statements that are appended later and refer to its RecordID and
            // ProductCode.
            List<TrackInfo> trackInfoList = new List<TrackInfo>();
            TrackInfo trackInfo = new TrackInfo();
            trackInfo.ExcuteSql = strSql.ToString();
            trackInfo.Paramters = parameters;
            trackInfoList.Add(trackInfo);

            // Keywords arrives as a single pipe-separated string; when it is null or empty, no
            // keyword rows are added.
            string keywords = model.Keywords;
            if (!string.IsNullOrEmpty(keywords))
            {
                // Split keeps empty segments, so "red| blue|" yields three entries: "red", " blue"
                // and "". After Trim these become the keywords "red", "blue" and an empty keyword,
                // and each one gets its own row.
                string[] Keywordsting = keywords.Split('|');
                foreach (string keyword in Keywordsting)
                {
                    // Each keyword row is written with fixed values: InputDate from getdate(),
                    // Isvalid 1, Sort 0, IsRequired 0 and Language 'English'. Only the row id, the
                    // parent id, the keyword text and the user come from parameters.
                    string strSql2 = "insert into BizProductItem_Keywords(RecordID,PrecordID,Keyword,InputDate,InputUserID,Isvalid,Sort,IsRequired,Language) values(@RecordID,@PrecordID,@Keyword,getdate(),@InputUserID,1,0,0,'English')";
                    // PrecordID ties the keyword to the product being inserted through
                    // model.RecordID. Each row gets its own id from DefaultFunction.GetGuid(), so
                    // a keyword repeated in the input becomes separate rows.
                    SqlParameter[] parameters2 = {
                        new SqlParameter("@RecordID", DefaultFunction.GetGuid()),
                        new SqlParameter("@PrecordID", model.RecordID),
                        new SqlParameter("@Keyword", keyword.Trim()),
                        new SqlParameter("@InputUserID", model.InputUserID)
                    };
                    // A new TrackInfo is created for each keyword so that each statement keeps its
                    // own parameter array, although the SQL text is identical for all of them.
                    TrackInfo trackInfok = new TrackInfo();
                    trackInfok.ExcuteSql = strSql2;
                    trackInfok.Paramters = parameters2;
                    trackInfoList.Add(trackInfok);
                }
            }

            //增加日志。仅创建子产品时用用。
            if (!string.IsNullOrEmpty(model.ParentRecordID))
            {
                // The log row's RecordID is generated in SQL: newid() gives a 36-character GUID
                // string, removing its four dashes leaves 32 characters, and lower() turns them
                // lowercase. This matches the Char(32) width used for product ids. MAC is stored
                // as an empty string and MouduleID is the fixed value '1010'.
                string strSql3 = " insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description,MouduleID) " +
                              " select lower(replace(newid(),'-','')),getDate(),@UserID,@IP,'',@Description,'1010' ";
                // The description names the importing user from tokenResponse.UserName, the parent
                // code from model.ParentProductCode and the child code from model.ProductCode. The
                // fixed text around them is stored as written.
                string description = "用户“" + tokenResponse.UserName + "”在Excel导入操作中导入父产品：“" + model.ParentProductCode + "”的子产品：“" + model.ProductCode + "”！";
                // UserID and IP fall back to an empty string when null. HttpContext.Current is
                // dereferenced directly, so this branch needs an active HTTP request.
                SqlParameter[] parameters3 = {
                        new SqlParameter("@RecordID", DefaultFunction.GetGuid()),
                        new SqlParameter("@UserID", (object)tokenResponse.UserID ?? string.Empty),
                        new SqlParameter("@IP", (object)HttpContext.Current.Request.UserHostAddress ?? string.Empty),
                        new SqlParameter("@Description", description) };
                // The log statement is appended last, after the product and keyword statements, so
                // it is only part of the batch for child products.
                TrackInfo trackInfo3 = new TrackInfo();
                trackInfo3.ExcuteSql = strSql3;
                trackInfo3.Paramters = parameters3;
                trackInfoList.Add(trackInfo3);
            }
            //try-catch捕获异常
            try
            {
                //事务
                int result = UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), trackInfoList);
                // All collected statements go to ExecuteSqlTran in one call, and success is judged
                // only by a positive return value. A result of zero or less makes Add return false
                // without an exception.
                if (result > 0)
                {
                    // A positive result is the only path to true.
                    return true;
                }
                else
                {
                    // Reached when ExecuteSqlTran returns without throwing but reports zero or a
                    // negative count.
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from decrypting the connection string or running the statements is
                // rethrown to the caller, so Add never turns a thrown database error into false.
                throw ex;
            }
        }

        /// <summary>
        /// Fetches the vendor row for a VendorID. 'top 1' limits the result to at most one row;
        /// with no ORDER BY, which row comes back is not fixed if several rows share the same
        /// VendorID.
        /// </summary>
        public DataTable GetVendorInfoByVendorID(string VendorID)
        {
            // select * returns every BizVendor column, so callers read the columns they need by
            // name from the returned table.
            string strSql = "select top 1 * from BizVendor where VendorID=@VendorID ";
            // VendorID is bound as a parameter rather than concatenated into the SQL text, so its
            // value is sent as data.
            SqlParameter[] parameters = {
                new SqlParameter("@VendorID", VendorID)};
            // Uses the same decrypted tokenResponse connection as Add and returns only the first
            // table of the result.
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters).Tables[0];
        }
        #endregion
   }
}
