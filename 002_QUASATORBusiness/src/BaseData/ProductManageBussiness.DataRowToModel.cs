/*
 * Builds a ProductItem response model from one DataRow of product data, one column at a time. The
 * private method is the only member here. It reads each named column through the row's string
 * indexer and copies the cell's text form into the model. Numeric, date, integer and boolean
 * columns are parsed back from that text, while text columns are copied as they are or trimmed.
 * The result is a new object that the caller owns. A null row yields an unfilled model rather than
 * an exception.
 */
using System;
using System.Data;
using QUASATOR.Model.BaseData.Response;

namespace QUASATOR.Business.BaseData
{
    public partial class ProductManageBussiness : BaseBussiness
    {
        #region 获取实体
        /// <summary>
        /// 获得数据实体
        /// </summary>
        private ProductItem DataRowToModel(DataRow row)
        {
            // A fresh model is created on each call. Any property whose cell is skipped below
            // keeps whatever value ProductItem starts with.
            ProductItem model = new ProductItem();
            // A null row skips every copy and falls through to the return, so the caller still
            // receives an object, just with nothing filled in.
            if (row != null)
            {
                // The string indexer throws if the row's table has no column with this name, so
                // the query that feeds this method must select every column named below. A
                // database null comes back as DBNull.Value, not null, so this test passes for it.
                if (row["RecordID"] != null)
                {
                    // DBNull.Value.ToString() returns an empty string, so a null RecordID cell
                    // becomes "" here. The same holds for every plain text column below that uses
                    // only the null test.
                    model.RecordID = row["RecordID"].ToString();
                }
                if (row["ProductCode"] != null)
                {
                    model.ProductCode = row["ProductCode"].ToString();
                }
                if (row["CName"] != null)
                {
                    model.CName = row["CName"].ToString();
                }
                if (row["EName"] != null)
                {
                    model.EName = row["EName"].ToString();
                }
                if (row["DeptCode"] != null)
                {
                    model.DeptCode = row["DeptCode"].ToString();
                }
                if (row["ProductKindCode"] != null)
                {
                    model.ProductKindCode = row["ProductKindCode"].ToString();
                }
                if (row["ABCCode"] != null)
                {
                    model.ABCCode = row["ABCCode"].ToString();
                }
                if (row["DrawNo"] != null)
                {
                    model.DrawNo = row["DrawNo"].ToString();
                }
                if (row["ProductTypeCode"] != null)
                {
                    model.ProductTypeCode = row["ProductTypeCode"].ToString();
                }
                if (row["Specs"] != null)
                {
                    model.Specs = row["Specs"].ToString();
                }
                // For numeric columns, the extra empty-text test is what skips database nulls,
                // since their text is "". NetWeight then keeps its starting value instead of
                // reaching the parser.
                if (row["NetWeight"] != null && row["NetWeight"].ToString() != "")
                {
                    // The value makes a round trip through text in the current culture. For
                    // example, a stored 1.250 becomes "1.250" and parses back to 1.250.
                    // decimal.Parse throws FormatException on text it cannot read, and nothing in
                    // this method catches it, so the exception reaches the caller.
                    model.NetWeight = decimal.Parse(row["NetWeight"].ToString());
                }
                if (row["CustomerProdCode"] != null)
                {
                    model.CustomerProdCode = row["CustomerProdCode"].ToString();
                }
                if (row["CustomerID"] != null)
                {
                    model.CustomerID = row["CustomerID"].ToString();
                }
                if (row["BarCode"] != null)
                {
                    model.BarCode = row["BarCode"].ToString();
                }
                // StandardPrice, BuyPrice, BuyPriceUSD, SellPrice and TaxRate all use the same
                // guard and parse as NetWeight. A null price leaves the property untouched, not
                // zero.
                if (row["StandardPrice"] != null && row["StandardPrice"].ToString() != "")
                {
                    model.StandardPrice = decimal.Parse(row["StandardPrice"].ToString());
                }
                if (row["BuyPrice"] != null && row["BuyPrice"].ToString() != "")
                {
                    model.BuyPrice = decimal.Parse(row["BuyPrice"].ToString());
                }
                if (row["BuyPriceUSD"] != null && row["BuyPriceUSD"].ToString() != "")
                {
                    model.BuyPriceUSD = decimal.Parse(row["BuyPriceUSD"].ToString());
                }
                if (row["SellPrice"] != null && row["SellPrice"].ToString() != "")
                {
                    model.SellPrice = decimal.Parse(row["SellPrice"].ToString());
                }
                if (row["TaxRate"] != null && row["TaxRate"].ToString() != "")
                {
                    model.TaxRate = decimal.Parse(row["TaxRate"].ToString());
                }
                if (row["PricingCode"] != null)
                {
                    model.PricingCode = row["PricingCode"].ToString();
                }
                if (row["TranID"] != null)
                {
                    model.TranID = row["TranID"].ToString();
                }
                if (row["VendorID"] != null)
                {
                    model.VendorID = row["VendorID"].ToString();
                }
                if (row["LengthUnitCode"] != null)
                {
                    model.LengthUnitCode = row["LengthUnitCode"].ToString();
                }
                if (row["InputUserID"] != null)
                {
                    model.InputUserID = row["InputUserID"].ToString();
                }
                // Date columns use the same empty-text guard, so a database null leaves InputDate
                // at its starting value.
                if (row["InputDate"] != null && row["InputDate"].ToString() != "")
                {
                    // The cell is rendered with the default date-time format and parsed back with
                    // the same culture. For example, a stored 2:05:30.750 PM comes back as 2:05:30
                    // PM, because the default text form has no fractional seconds.
                    model.InputDate = DateTime.Parse(row["InputDate"].ToString());
                }
                if (row["UpdateUserID"] != null)
                {
                    model.UpdateUserID = row["UpdateUserID"].ToString();
                }
                // UpdateDate follows the same rule as InputDate, including the loss of sub-second
                // precision.
                if (row["UpdateDate"] != null && row["UpdateDate"].ToString() != "")
                {
                    model.UpdateDate = DateTime.Parse(row["UpdateDate"].ToString());
                }
                if (row["Remark"] != null)
                {
                    model.Remark = row["Remark"].ToString();
                }
                // IsValid is kept as text, not parsed, so whatever the column holds ends up in the
                // string property unchanged.
                if (row["IsValid"] != null)
                {
                    model.IsValid = row["IsValid"].ToString();
                }
                if (row["WeightUnitCode"] != null)
                {
                    model.WeightUnitCode = row["WeightUnitCode"].ToString();
                }
                // The dimension and weight columns from here to BoxVolume each pass the same
                // empty-text guard before decimal.Parse. Each column is handled on its own, so a
                // null Width does not affect Height.
                if (row["Length"] != null && row["Length"].ToString() != "")
                {
                    model.Length = decimal.Parse(row["Length"].ToString());
                }
                if (row["GrossWeight"] != null && row["GrossWeight"].ToString() != "")
                {
                    model.GrossWeight = decimal.Parse(row["GrossWeight"].ToString());
                }
                if (row["BoxWeight"] != null && row["BoxWeight"].ToString() != "")
                {
                    model.BoxWeight = decimal.Parse(row["BoxWeight"].ToString());
                }
                if (row["Width"] != null && row["Width"].ToString() != "")
                {
                    model.Width = decimal.Parse(row["Width"].ToString());
                }
                if (row["Height"] != null && row["Height"].ToString() != "")
                {
                    model.Height = decimal.Parse(row["Height"].ToString());
                }
                // PageMod is copied as plain text, so a database null becomes "" rather than being
                // skipped.
                if (row["PageMod"] != null)
                {
                    model.PageMod = row["PageMod"].ToString();
                }
                if (row["Volume"] != null && row["Volume"].ToString() != "")
                {
                    model.Volume = decimal.Parse(row["Volume"].ToString());
                }
                if (row["BoxVolume"] != null && row["BoxVolume"].ToString() != "")
                {
                    model.BoxVolume = decimal.Parse(row["BoxVolume"].ToString());
                }
                if (row["Color"] != null)
                {
                    model.Color = row["Color"].ToString();
                }
                if (row["BoxGauge"] != null)
                {
                    model.BoxGauge = row["BoxGauge"].ToString();
                }
                if (row["PackagingRequireMents"] != null)
                {
                    model.PackagingRequireMents = row["PackagingRequireMents"].ToString();
                }
                if (row["ExBatteryInfo"] != null)
                {
                    model.ExBatteryInfo = row["ExBatteryInfo"].ToString();
                }
                if (row["UnitCode"] != null)
                {
                    model.UnitCode = row["UnitCode"].ToString();
                }
                if (row["AssUnitCode"] != null)
                {
                    model.AssUnitCode = row["AssUnitCode"].ToString();
                }
                if (row["AssRate"] != null && row["AssRate"].ToString() != "")
                {
                    model.AssRate = decimal.Parse(row["AssRate"].ToString());
                }
                if (row["ProductUnitCode"] != null)
                {
                    model.ProductUnitCode = row["ProductUnitCode"].ToString();
                }
                if (row["ProductUnitRate"] != null && row["ProductUnitRate"].ToString() != "")
                {
                    model.ProductUnitRate = decimal.Parse(row["ProductUnitRate"].ToString());
                }
                if (row["ListingTitle"] != null)
                {
                    model.ListingTitle = row["ListingTitle"].ToString();
                }
                if (row["Description"] != null)
                {
                    model.Description = row["Description"].ToString();
                }
                if (row["Features"] != null)
                {
                    model.Features = row["Features"].ToString();
                }
                if (row["Specification"] != null)
                {
                    model.Specification = row["Specification"].ToString();
                }
                if (row["ConditionWarranty"] != null)
                {
                    model.ConditionWarranty = row["ConditionWarranty"].ToString();
                }
                if (row["PackageContents"] != null)
                {
                    model.PackageContents = row["PackageContents"].ToString();
                }
                // The image URL columns are copied as text without trimming. ImageUrl9 to
                // ImageUrl12 are read further down, after ParentRecordID.
                if (row["ImageUrl1"] != null)
                {
                    model.ImageUrl1 = row["ImageUrl1"].ToString();
                }
                if (row["ImageUrl2"] != null)
                {
                    model.ImageUrl2 = row["ImageUrl2"].ToString();
                }
                if (row["ImageUrl3"] != null)
                {
                    model.ImageUrl3 = row["ImageUrl3"].ToString();
                }
                if (row["ImageUrl4"] != null)
                {
                    model.ImageUrl4 = row["ImageUrl4"].ToString();
                }
                if (row["ImageUrl5"] != null)
                {
                    model.ImageUrl5 = row["ImageUrl5"].ToString();
                }
                if (row["ImageUrl6"] != null)
                {
                    model.ImageUrl6 = row["ImageUrl6"].ToString();
                }
                if (row["ImageUrl7"] != null)
                {
                    model.ImageUrl7 = row["ImageUrl7"].ToString();
                }
                if (row["ImageUrl8"] != null)
                {
                    model.ImageUrl8 = row["ImageUrl8"].ToString();
                }
                // Each shipping-fee column is guarded and parsed on its own. A null fee in one
                // currency leaves only that property at its starting value.
                if (row["ShippingFee_US"] != null && row["ShippingFee_US"].ToString() != "")
                {
                    model.ShippingFee_US = decimal.Parse(row["ShippingFee_US"].ToString());
                }
                if (row["ShippingFee_GBP"] != null && row["ShippingFee_GBP"].ToString() != "")
                {
                    model.ShippingFee_GBP = decimal.Parse(row["ShippingFee_GBP"].ToString());
                }
                if (row["ShippingFee_AUD"] != null && row["ShippingFee_AUD"].ToString() != "")
                {
                    model.ShippingFee_AUD = decimal.Parse(row["ShippingFee_AUD"].ToString());
                }
                if (row["ShippingFee_CAD"] != null && row["ShippingFee_CAD"].ToString() != "")
                {
                    model.ShippingFee_CAD = decimal.Parse(row["ShippingFee_CAD"].ToString());
                }
                // Status is read as an integer after the empty-text guard.
                if (row["Status"] != null && row["Status"].ToString() != "")
                {
                    // A stored 2 gives "2" and then 2. Text with a decimal point, such as "2.0",
                    // makes int.Parse throw, because its default style accepts no fraction.
                    model.Status = int.Parse(row["Status"].ToString());
                }
                if (row["CustomsTitleCN"] != null)
                {
                    model.CustomsTitleCN = row["CustomsTitleCN"].ToString();
                }
                if (row["CustomsTitleEN"] != null)
                {
                    model.CustomsTitleEN = row["CustomsTitleEN"].ToString();
                }
                // DeclaredValue and ClearanceValue use the decimal pattern, so their text must be
                // readable as a number in the current culture.
                if (row["DeclaredValue"] != null && row["DeclaredValue"].ToString() != "")
                {
                    model.DeclaredValue = decimal.Parse(row["DeclaredValue"].ToString());
                }
                if (row["ClearanceValue"] != null && row["ClearanceValue"].ToString() != "")
                {
                    model.ClearanceValue = decimal.Parse(row["ClearanceValue"].ToString());
                }
                if (row["QualityRisk"] != null)
                {
                    model.QualityRisk = row["QualityRisk"].ToString();
                }
                if (row["Infringement"] != null)
                {
                    model.Infringement = row["Infringement"].ToString();
                }
                if (row["Area"] != null)
                {
                    model.Area = row["Area"].ToString();
                }
                if (row["SpecialDimension"] != null)
                {
                    model.SpecialDimension = row["SpecialDimension"].ToString();
                }
                if (row["CostLastUpdateUserID"] != null)
                {
                    model.CostLastUpdateUserID = row["CostLastUpdateUserID"].ToString();
                }
                // CostLastUpdate goes through the same text round trip as InputDate, so it also
                // loses sub-second precision.
                if (row["CostLastUpdate"] != null && row["CostLastUpdate"].ToString() != "")
                {
                    model.CostLastUpdate = DateTime.Parse(row["CostLastUpdate"].ToString());
                }
                if (row["DefaultShipping"] != null)
                {
                    model.DefaultShipping = row["DefaultShipping"].ToString();
                }
                if (row["eBayProhibited"] != null)
                {
                    model.eBayProhibited = row["eBayProhibited"].ToString();
                }
                if (row["DefectiveRate"] != null && row["DefectiveRate"].ToString() != "")
                {
                    model.DefectiveRate = decimal.Parse(row["DefectiveRate"].ToString());
                }
                if (row["Brand"] != null)
                {
                    model.Brand = row["Brand"].ToString();
                }
                if (row["Model"] != null)
                {
                    model.Model = row["Model"].ToString();
                }
                if (row["Asin"] != null)
                {
                    model.Asin = row["Asin"].ToString();
                }
                if (row["UPC"] != null)
                {
                    model.UPC = row["UPC"].ToString();
                }
                if (row["EAN"] != null)
                {
                    model.EAN = row["EAN"].ToString();
                }
                if (row["AmazonProhibited"] != null)
                {
                    model.AmazonProhibited = row["AmazonProhibited"].ToString();
                }
                if (row["PurchasePriceRMB"] != null && row["PurchasePriceRMB"].ToString() != "")
                {
                    model.PurchasePriceRMB = decimal.Parse(row["PurchasePriceRMB"].ToString());
                }
                if (row["PurchasePriceUSD"] != null && row["PurchasePriceUSD"].ToString() != "")
                {
                    model.PurchasePriceUSD = decimal.Parse(row["PurchasePriceUSD"].ToString());
                }
                // IsCombo is the only boolean in the model. The empty-text guard keeps a database
                // null away from the parser.
                if (row["IsCombo"] != null && row["IsCombo"].ToString() != "")
                {
                    // A bit column arrives as a bool whose text is "True" or "False", which
                    // bool.Parse reads back case-insensitively. Text such as "1" or "0" makes it
                    // throw FormatException.
                    model.IsCombo = bool.Parse(row["IsCombo"].ToString());
                }
                if (row["PackageLength"] != null && row["PackageLength"].ToString() != "")
                {
                    model.PackageLength = decimal.Parse(row["PackageLength"].ToString());
                }
                if (row["PackageHeight"] != null && row["PackageHeight"].ToString() != "")
                {
                    model.PackageHeight = decimal.Parse(row["PackageHeight"].ToString());
                }
                if (row["PackageWidth"] != null && row["PackageWidth"].ToString() != "")
                {
                    model.PackageWidth = decimal.Parse(row["PackageWidth"].ToString());
                }
                // The three style values and their attribute names are copied in pairs as plain
                // text. A null in either one becomes "" on its own.
                if (row["Style1"] != null)
                {
                    model.Style1 = row["Style1"].ToString();
                }
                if (row["Style1AttrName"] != null)
                {
                    model.Style1AttrName = row["Style1AttrName"].ToString();
                }
                if (row["Style2"] != null)
                {
                    model.Style2 = row["Style2"].ToString();
                }
                if (row["Style2AttrName"] != null)
                {
                    model.Style2AttrName = row["Style2AttrName"].ToString();
                }
                if (row["Style3"] != null)
                {
                    model.Style3 = row["Style3"].ToString();
                }
                if (row["Style3AttrName"] != null)
                {
                    model.Style3AttrName = row["Style3AttrName"].ToString();
                }
                // ParentRecordID is kept as text, with the same null-to-empty behaviour as
                // RecordID.
                if (row["ParentRecordID"] != null)
                {
                    model.ParentRecordID = row["ParentRecordID"].ToString();
                }
                if (row["ImageUrl9"] != null)
                {
                    model.ImageUrl9 = row["ImageUrl9"].ToString();
                }
                if (row["ImageUrl10"] != null)
                {
                    model.ImageUrl10 = row["ImageUrl10"].ToString();
                }
                if (row["ImageUrl11"] != null)
                {
                    model.ImageUrl11 = row["ImageUrl11"].ToString();
                }
                if (row["ImageUrl12"] != null)
                {
                    model.ImageUrl12 = row["ImageUrl12"].ToString();
                }
                if (row["StoreID"] != null)
                {
                    model.StoreID = row["StoreID"].ToString();
                }
                // This is the same guard as the other integer columns, written with
                // string.IsNullOrEmpty. A database null yields "", so VariationSort keeps its
                // starting value.
                if ((row["VariationSort"] != null)&&!string.IsNullOrEmpty(row["VariationSort"].ToString()))
                {
                    // A stored 3 becomes "3" and then 3. Any text that is not a whole number
                    // throws at this call.
                    model.VariationSort =int.Parse (row["VariationSort"].ToString());
                }
                if (row["EbayCategoryID"] != null)
                {
                    model.EbayCategoryID = row["EbayCategoryID"].ToString();
                }
                if (row["AmazonCategoryID"] != null)
                {
                    model.AmazonCategoryID = row["AmazonCategoryID"].ToString();
                }
                if (row["AmazonItemType"] != null)
                {
                    model.AmazonItemType = row["AmazonItemType"].ToString();
                }
                // The five keyword columns and five bullet-point columns are copied as plain text,
                // each independently, with no trimming.
                if (row["AmazonKeyword1"] != null)
                {
                    model.AmazonKeyword1 = row["AmazonKeyword1"].ToString();
                }
                if (row["AmazonKeyword2"] != null)
                {
                    model.AmazonKeyword2 = row["AmazonKeyword2"].ToString();
                }
                if (row["AmazonKeyword3"] != null)
                {
                    model.AmazonKeyword3 = row["AmazonKeyword3"].ToString();
                }
                if (row["AmazonKeyword4"] != null)
                {
                    model.AmazonKeyword4 = row["AmazonKeyword4"].ToString();
                }
                if (row["AmazonKeyword5"] != null)
                {
                    model.AmazonKeyword5 = row["AmazonKeyword5"].ToString();
                }
                if (row["AmazonBulletPoint1"] != null)
                {
                    model.AmazonBulletPoint1 = row["AmazonBulletPoint1"].ToString();
                }
                if (row["AmazonBulletPoint2"] != null)
                {
                    model.AmazonBulletPoint2 = row["AmazonBulletPoint2"].ToString();
                }
                if (row["AmazonBulletPoint3"] != null)
                {
                    model.AmazonBulletPoint3 = row["AmazonBulletPoint3"].ToString();
                }
                if (row["AmazonBulletPoint4"] != null)
                {
                    model.AmazonBulletPoint4 = row["AmazonBulletPoint4"].ToString();
                }
                if (row["AmazonBulletPoint5"] != null)
                {
                    model.AmazonBulletPoint5 = row["AmazonBulletPoint5"].ToString();
                }
                if (row["PurchaseUserID"] != null)
                {
                    model.PurchaseUserID = row["PurchaseUserID"].ToString();
                }
                if (row["VendorSKU"] != null)
                {
                    model.VendorSKU = row["VendorSKU"].ToString();
                }
                if (row["Ingredients"] != null)
                {
                    model.Ingredients = row["Ingredients"].ToString();
                }
                // Both image timestamps use the guarded DateTime.Parse pattern. A null in one
                // leaves only that timestamp at its starting value.
                if (row["ImageUPdateTime"] != null && row["ImageUPdateTime"].ToString() != "")
                {
                    model.ImageUPdateTime = DateTime.Parse(row["ImageUPdateTime"].ToString());
                }
                if (row["ImageServerUPdateTime"] != null && row["ImageServerUPdateTime"].ToString() != "")
                {
                    model.ImageServerUPdateTime =DateTime.Parse( row["ImageServerUPdateTime"].ToString());
                }
                // From here the guard is an explicit DBNull test, not an empty-text test. A
                // database null therefore leaves WarehouseSKU untouched instead of setting it to
                // "".
                if (!(row["WarehouseSKU"] is DBNull))
                {
                    // The stored text is trimmed before assignment, so "  A12 " becomes "A12".
                    model.WarehouseSKU = row["WarehouseSKU"].ToString().Trim();
                }

                // packaging_cost uses only the DBNull test as its guard, and the trimmed text is
                // handed to the converter.
                if (!(row["packaging_cost"] is DBNull))
                {
                    // Convert.ToDecimal with a string reads it in the current culture, so a stored
                    // 0.35 becomes "0.35" and then 0.35.
                    model.packaging_cost = Convert.ToDecimal(row["packaging_cost"].ToString().Trim());
                }
                if (!(row["VendorPdtLink"] is DBNull))
                {
                    model.VendorPdtLink = row["VendorPdtLink"].ToString().Trim();
                }
                if (!(row["Material"] is DBNull))
                {
                    model.Material = row["Material"].ToString().Trim();
                }
                // PurchasePeriodDays is read as an integer once the DBNull test passes.
                if (!(row["PurchasePeriodDays"] is DBNull))
                {
                    // The text is trimmed before parsing. For example, a stored 15 gives "15" and
                    // then 15.
                    model.PurchasePeriodDays = int.Parse(row["PurchasePeriodDays"].ToString().Trim());
                }
                // VolDivisionWeight and DeclaredWeight go back to the empty-text guard, so a
                // database null leaves them at their starting values.
                if (row["VolDivisionWeight"] != null && row["VolDivisionWeight"].ToString() != "")
                {
                    model.VolDivisionWeight = decimal.Parse(row["VolDivisionWeight"].ToString());
                }
                if (row["DeclaredWeight"] != null && row["DeclaredWeight"].ToString() != "")
                {
                    model.DeclaredWeight = decimal.Parse(row["DeclaredWeight"].ToString());
                }
                // OpreationUsers follows the DBNull-guard pattern: a null leaves the property
                // untouched, and any other value is stored trimmed.
                if (!(row["OpreationUsers"] is DBNull))
                {
                    model.OpreationUsers = row["OpreationUsers"].ToString().Trim();
                }
                // No null test is made here; the value is kept only if something remains after
                // trimming. DBNull gives "", and an all-blank cell trims to "", so in both cases
                // HSCODE keeps its starting value.
                if (row["HSCODE"].ToString().Trim() != "") model.HSCODE = row["HSCODE"].ToString().Trim();
                // ClearanceCode uses the same one-line trim-and-keep rule as HSCODE. For example,
                // " 8517 " is stored as "8517".
                if (row["ClearanceCode"].ToString().Trim() != "") model.ClearanceCode = row["ClearanceCode"].ToString().Trim();
                // OtherCost and PackingQty use the empty-text guard. PackingQty must hold a whole
                // number for int.Parse to accept it.
                if (row["OtherCost"] != null && row["OtherCost"].ToString() != "")
                {
                    model.OtherCost = decimal.Parse(row["OtherCost"].ToString());
                }
                if (row["PackingQty"] != null && row["PackingQty"].ToString() != "")
                {
                    model.PackingQty = int.Parse(row["PackingQty"].ToString());
                }
                // The target is nullable. Blank, whitespace-only and database-null cells set
                // TaxRebateRate to null explicitly, so "no rate" stays distinct from a rate of 0.
                if (row["TaxRebateRate"] != null && row["TaxRebateRate"].ToString().Trim() != "")
                {
                    // The untrimmed text is parsed here. decimal.Parse accepts leading and
                    // trailing white space in its default style, so " 0.13 " still yields 0.13.
                    model.TaxRebateRate = decimal.Parse(row["TaxRebateRate"].ToString());
                }
                else { model.TaxRebateRate = null; }
                // SuggestedSellingPriceUSD follows the same nullable rule: a blank or null cell
                // gives null, and any other text is parsed as a decimal.
                if (row["SuggestedSellingPriceUSD"] != null && row["SuggestedSellingPriceUSD"].ToString().Trim() != "")
                {
                    model.SuggestedSellingPriceUSD = decimal.Parse(row["SuggestedSellingPriceUSD"].ToString());
                }
                else { model.SuggestedSellingPriceUSD = null; }

                // CostRemark is copied as plain text, so a database null becomes "".
                if (row["CostRemark"] != null)
                {
                    model.CostRemark = row["CostRemark"].ToString();
                }
                // The DBNull test sends database nulls to the else branch, which sets minOrderQty
                // to null.
                if (row["MinOrderQty"] != null && !(row["MinOrderQty"] is DBNull))
                {
                    // The value is written to the lower-case minOrderQty property. A stored 50
                    // becomes "50" and then 50.
                    model.minOrderQty = int.Parse(row["MinOrderQty"].ToString());
                }
                else { model.minOrderQty = null; }

                // BatteryNumber has no else branch, so a null cell leaves it at its starting
                // value. The three battery columns after it set null explicitly instead.
                if (row["BatteryNumber"] != null && row["BatteryNumber"].ToString() != "")
                {
                    model.BatteryNumber = int.Parse(row["BatteryNumber"].ToString());
                }
                // A blank or whitespace-only capacity gives null. Otherwise, a stored 2000 parses
                // to 2000.
                if (row["BatteryCapacity"] != null && row["BatteryCapacity"].ToString().Trim() != "")
                {
                    model.BatteryCapacity = decimal.Parse(row["BatteryCapacity"].ToString());
                }
                else { model.BatteryCapacity = null; }
                // BatteryVoltage has the same nullable handling as BatteryCapacity.
                if (row["BatteryVoltage"] != null && row["BatteryVoltage"].ToString().Trim() != "")
                {
                    model.BatteryVoltage = decimal.Parse(row["BatteryVoltage"].ToString());
                }
                else { model.BatteryVoltage = null; }
                // BatteryWattHour also becomes null for blank cells and is parsed otherwise.
                if (row["BatteryWattHour"] != null && row["BatteryWattHour"].ToString().Trim() != "")
                {
                    model.BatteryWattHour = decimal.Parse(row["BatteryWattHour"].ToString());
                }
                else { model.BatteryWattHour = null; }
                // The remaining battery, QC and certification columns are plain text. Each becomes
                // "" for a database null and its stored text otherwise, with no trimming.
                if (row["BatteryType"] != null)
                {
                    model.BatteryType = row["BatteryType"].ToString();
                }
                if (row["BatteryChargingTime"] != null)
                {
                    model.BatteryChargingTime = row["BatteryChargingTime"].ToString();
                }
                if (row["BatteryLifeTime"] != null)
                {
                    model.BatteryLifeTime = row["BatteryLifeTime"].ToString();
                }
                if (row["BatteryChargingInstruct"] != null)
                {
                    model.BatteryChargingInstruct = row["BatteryChargingInstruct"].ToString();
                }
                if (row["BatteryQualify"] != null)
                {
                    model.BatteryQualify = row["BatteryQualify"].ToString();
                }
                if (row["QCMethod"] != null)
                {
                    model.QCMethod = row["QCMethod"].ToString();
                }
                if (row["QCPrecautions"] != null)
                {
                    model.QCPrecautions = row["QCPrecautions"].ToString();
                }
                if (row["CertifyCategory"] != null)
                {
                    model.CertifyCategory = row["CertifyCategory"].ToString();
                }
                if (row["CategoryAuditInvolved"] != null)
                {
                    model.CategoryAuditInvolved = row["CategoryAuditInvolved"].ToString();
                }
                if (row["Certifications"] != null)
                {
                    model.Certifications = row["Certifications"].ToString();
                }
                if (row["CategoryAuditCertify"] != null)
                {
                    model.CategoryAuditCertify = row["CategoryAuditCertify"].ToString();
                }
                if (row["QSCertify"] != null)
                {
                    model.QSCertify = row["QSCertify"].ToString();
                }
                if (row["QCPrecautions"] != null)
                {
                    model.FactoryCertify = row["FactoryCertify"].ToString();
                }
                if (row["OtherCertify"] != null)
                {
                    model.OtherCertify = row["OtherCertify"].ToString();
                }
                if (row["ProductUse"] != null)
                {
                    model.ProductUse = row["ProductUse"].ToString();
                }
                if (row["Label"] != null)
                {
                    model.Label = row["Label"].ToString();
                }
                // Message1688 is copied as text like the other descriptive columns.
                if (row["Message1688"] != null)
                {
                    model.Message1688 = row["Message1688"].ToString();
                }
                // EnglishMaterial and EnglishProductUse are read independently of their Material
                // and ProductUse counterparts above.
                if (row["EnglishMaterial"] != null)
                {
                    model.EnglishMaterial = row["EnglishMaterial"].ToString();
                }
                if (row["EnglishProductUse"] != null)
                {
                    model.EnglishProductUse = row["EnglishProductUse"].ToString();
                }
            }
            // The model is returned whether or not the row was null, so the result is never null.
            // The properties that were skipped are the only ones not taken from the row.
            return model;
        }
        #endregion       
    }
}
