/*
 * Handles the POST that creates a product. It authenticates the caller, validates the request,
 * builds the new product and its child records as rows in a DataSet, and hands the whole set to
 * ProductManageBussiness.ProductItemAdd for saving. ProductAdd runs the three private checks first
 * and builds rows only when none of them reports a message. The checks also change the request:
 * CheckCostInfo fills in derived prices, and CheckComboInfo writes each combo child's record ID
 * into its detail, and the row-building steps later read those values. Child rows point back to
 * the product through PRecordID, except declared charges, which carry the product code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Http;
using Newtonsoft.Json;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Business.BaseData;
using QUASATOR.Model;
using QUASATOR.Model.BaseData.Request;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;

namespace QUASATOR.WebApi.Controllers.BaseData
{
    /// <summary>
    /// 添加双引号_shuangyinhao_,添加斜杠_xiegang_,添加反斜杠_fanxiegang_
    /// </summary>
    public partial class ProductManageController : BaseController
    {
        #region 新增产品
        /// <summary>
        /// 新增产品
        /// </summary>
        /// <returns>
        /// [WebApi]/v1/ProductManage/ProductAdd
        /// </returns> 
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "101002")]
        public IHttpActionResult ProductAdd(ProductItem request)
        {
            // Default amount given to each combo child that arrives without a ProductAmount.
            int comboAmount = 1;

            // This method sets only MessageCode and MessageContent on the response, and only on
            // failure paths; no long value is assigned to it anywhere here.
            ReturnResponse<long> response = new ReturnResponse<long>();

            // The token lookup comes before the null-request check, so an unauthenticated call
            // throws TokenException even when the body is missing.
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            // A body that could not be bound gets code 104 and returns before any lookup,
            // conversion or write.
            if (request == null)
            {
                response.MessageCode = 104;
                response.MessageContent = "参数传递失败";
                return response.GetResponse();
            }

            #region 数据合法性检验

            // Messages from all three checks go into one list, each group under its own section
            // header, so the caller sees every problem at once rather than only the first.
            List<string> msg = new List<string>();
            // Passing true makes CheckBasicInfo require a product code of at least two characters
            // and reject one already in use.
            List<string> msgBasicInfo = CheckBasicInfo(request, token, true);
            if (msgBasicInfo.Count > 0)
            {
                msg.Add("基本信息：");
                msg.AddRange(msgBasicInfo);
            }
            

            // This check must run before the row is built. CheckCostInfo writes the converted and
            // defaulted prices back into request, and the cost columns below copy them from there.
            List<string> msgCostInfo = CheckCostInfo(request, token, request.CurrencyCode,true);
            if (msgCostInfo.Count > 0)
            {
                msg.Add("成本信息：");
                msg.AddRange(msgCostInfo);
            }

            // Besides validating, this fills PRecordID on each combo detail with the child
            // product's record ID, which the BizComboProductDetail rows later store.
            List<string> msgCombo = CheckComboInfo(request.ComboDetailList, token);
            if (msgCombo.Count > 0)
            {
                msg.Add("组合品：");
                msg.AddRange(msgCombo);
            }

            // Example: if only the name is missing and one combo child is unknown, the text is the
            // leading line, the basic-info header, its message, the combo header and its message,
            // all joined by <br>.
            if (msg.Count > 0)
            {
                msg.Insert(0, "保存失败，原因如下：");

                response.MessageCode = 104;
                response.MessageContent = string.Join("<br>", msg.ToArray());
                return response.GetResponse();
            }

            #endregion


            // The same business instance both loads the DataSet used as a template and later saves
            // it.
            ProductManageBussiness business = new ProductManageBussiness(token);
            // The returned DataSet serves as the container for the new rows. Every table filled
            // below is taken from it by name: BizProductItem, BizProductCandidateVendor,
            // DeclaredCharges, BizComboProduct, BizComboProductDetail, BizProductIPRInfo and
            // BizProductIPRAppendix.
            DataSet modelDataSet = business.GetProductByRecordID("");
            // Applied before NewRow so the new row starts with the column defaults; the same step
            // is repeated for most child tables before their rows are made.
            DefaultFunction.SetDefaultValueInDataColumn(modelDataSet.Tables["BizProductItem"].Columns);
            
            // The row is attached to the table first and filled afterwards; the later assignments
            // still land in the table because row is the same object.
            DataRow row = modelDataSet.Tables["BizProductItem"].NewRow();
            modelDataSet.Tables["BizProductItem"].Rows.Add(row);

            //基本信息

            row["RecordID"] = DefaultFunction.GetGuid();
            row["IsValid"] = "1";
            // The code goes through the same trim, ToBanJiao and RemoveBlankBetweenInput chain as
            // the existence check, so the stored code is the one that was checked. It cannot be
            // empty here because CheckBasicInfo rejected that case.
            row["ProductCode"] = InputCheck.RemoveBlankBetweenInput(ToBanJiao(request.ProductCode.Trim()));
            if (StringHelper.IsNotNull(request.ProductTypeCode))
            {
                row["ProductTypeCode"] = request.ProductTypeCode;
            }
            if (request.IsCombo.HasValue)
            {
                row["IsCombo"] = request.IsCombo;
            }
            // CName was already required by CheckBasicInfo, so Trim is only reached with a value.
            row["CName"] = request.CName.Trim();

            if (StringHelper.IsNotNull(request.EName))
            {
                row["EName"] = request.EName.Trim();
            }
            if (StringHelper.IsNotNull(request.ABCCode))
            {
                row["ABCCode"] = request.ABCCode;
            }

            // Status and NetWeight are both required by CheckBasicInfo, so these two copies never
            // receive an empty nullable.
            row["Status"] = request.Status;
            if (StringHelper.IsNotNull(request.Label))
            {
                row["Label"] = request.Label;
            }
            if (StringHelper.IsNotNull(request.Specs))
            {
                row["Specs"] = request.Specs.Trim();
            }
            row["NetWeight"] = request.NetWeight;
            row["WeightUnitCode"] = request.WeightUnitCode;
            if (StringHelper.IsNotNull(request.Brand))
            {
                row["Brand"] = request.Brand.Trim();
            }
            if (StringHelper.IsNotNull(request.Model))
            {
                row["Model"] = request.Model.Trim();
            }
            row["VendorID"] = request.VendorID;
            if (StringHelper.IsNotNull(request.DeptCode))
            {
                row["DeptCode"] = request.DeptCode;
            }
            // When no input date is supplied, the server's current time is used.
            if (request.InputDate.HasValue)
            {
                row["InputDate"] = request.InputDate;
            }
            else
            {
                row["InputDate"] = DateTime.Now;
            }

            // The creator is also recorded as the last updater, and the update time is now, so a
            // new product starts out as updated by the user who made it.
            row["InputUserID"] = token.UserID;
            row["UpdateUserID"] = token.UserID;
            row["UpdateDate"] = DateTime.Now;
            // The user ID is bracketed by commas; for example, user 42 is stored as ",42,".
            row["OpreationUsers"] = "," + token.UserID + ",";
            if (StringHelper.IsNotNull(request.VendorSKU))
            {
                row["VendorSKU"] = request.VendorSKU.Trim();
            }
            if (StringHelper.IsNotNull(request.VendorPdtLink))
            {
                row["VendorPdtLink"] = request.VendorPdtLink.Trim();
            }
            // Optional numbers follow one pattern throughout: the value when present, otherwise
            // DBNull, so the column is written as null instead of keeping a column default.
            if (request.PurchasePeriodDays.HasValue)
            {
                row["PurchasePeriodDays"] = request.PurchasePeriodDays;
            }
            else
            {
                row["PurchasePeriodDays"] = DBNull.Value;
            }

            if (StringHelper.IsNotNull(request.StoreID))
            {
                row["StoreID"] = request.StoreID;
            }
            if (StringHelper.IsNotNull(request.WarehouseSKU))
            {
                row["WarehouseSKU"] = request.WarehouseSKU.Trim();
            }

            if (StringHelper.IsNotNull(request.PurchaseUserID))
            {
                row["PurchaseUserID"] = request.PurchaseUserID;
            }

            if(StringHelper.IsNotNull(request.Message1688))
            {
                row["Message1688"] = request.Message1688.Trim();
            }

            // Image slots are numbered from 1 in list order, so three images fill ImageUrl1,
            // ImageUrl2 and ImageUrl3; the table needs a column for each position used.
            if (request.ImageList != null &&request.ImageList.Count > 0)
            {
                int i = 1;
                foreach (ProductImage image in request.ImageList)
                {
                    // An entry whose text contains "data:image" is passed to GetImageUploadUrl
                    // with the company ID, the adjusted product code and the slot number, and the
                    // returned value is stored. Any other entry is stored exactly as given.
                    if (image.ImageUrl.Contains("data:image"))
                    {
                        // Double quotes, backslashes and slashes in the code are replaced with
                        // text tokens before it is passed on; for example, A/B"1 becomes
                        // A_xiegang_B_shuangyinhao_1.
                        row["ImageUrl" + i] = GetImageUploadUrl(image.ImageUrl, token.CompanyID.ToString(), row["ProductCode"].ToString().Replace("\"", "_shuangyinhao_")
                                                                                                                                           .Replace("\\", "_fanxiegang_")
                                                                                                                                           .Replace("/", "_xiegang_"), i);
                    }
                    else
                    {
                        row["ImageUrl" + i] = image.ImageUrl;
                    }
                    i++;
                }
            }

            // DBNull and empty values both give an empty string here, so the image update time is
            // stamped only when the first slot holds text.
            if (row["ImageUrl1"].ToString() != String.Empty)
            {
                row["ImageUPdateTime"] = DateTime.Now;
            }

            //成本信息
            if (request.PurchasePriceRMB.HasValue)
            {
                // These prices are the ones CheckCostInfo may have filled or converted, not
                // necessarily the ones the caller sent.
                row["PurchasePriceRMB"] = request.PurchasePriceRMB;
            }
            else
            {
                row["PurchasePriceRMB"] = DBNull.Value;
            }
            if (request.BuyPrice.HasValue)
            {
                row["BuyPrice"] = request.BuyPrice;
            }
            else
            {
                row["BuyPrice"] = DBNull.Value;
            }
            if (request.PurchasePriceUSD.HasValue)
            {
                row["PurchasePriceUSD"] = request.PurchasePriceUSD;
            }
            else
            {
                row["PurchasePriceUSD"] = DBNull.Value;
            }
            if (request.BuyPriceUSD.HasValue)
            {
                row["BuyPriceUSD"] = request.BuyPriceUSD;
            }
            else
            {
                row["BuyPriceUSD"] = DBNull.Value;
            }
            if (request.packaging_cost.HasValue)
            {
                row["packaging_cost"] = request.packaging_cost;
            }
            else
            {
                row["packaging_cost"] = DBNull.Value;
            }
            if (request.OtherCost.HasValue)
            {
                row["OtherCost"] = request.OtherCost;
            }
            else
            {
                row["OtherCost"] = DBNull.Value;
            }
            if (request.TaxRebateRate.HasValue)
            {
                row["TaxRebateRate"] = request.TaxRebateRate;
            }
            else
            {
                row["TaxRebateRate"] = DBNull.Value;
            }
            if (request.minOrderQty.HasValue)
            {
                row["minOrderQty"] = request.minOrderQty;
            }
            else
            {
                row["minOrderQty"] = DBNull.Value;
            }
            if (request.SuggestedSellingPriceUSD.HasValue)
            {
                row["SuggestedSellingPriceUSD"] = request.SuggestedSellingPriceUSD;
            }
            else
            {
                row["SuggestedSellingPriceUSD"] = DBNull.Value;
            }

           // CostRemark and the other optional text fields are trimmed only when present.
           row["CostRemark"] = request.CostRemark?.Trim();


            //外箱设置
            row["LengthUnitCode"] = request.LengthUnitCode;
            row["SpecialDimension"] = request.SpecialDimension;
            if (request.VolDivisionWeight.HasValue)
            {
                row["VolDivisionWeight"] = request.VolDivisionWeight;
            }
            else
            {
                row["VolDivisionWeight"] = DBNull.Value;
            }
            // Missing dimensions become 0 rather than DBNull, which keeps the decimal.Parse calls
            // in the volume step below from receiving empty text.
            if (request.Length.HasValue)
            {
                row["Length"] = request.Length;
            }
            else
            {
                row["Length"] = 0;
            }
            if (request.Width.HasValue)
            {
                row["Width"] = request.Width;
            }
            else
            {
                row["Width"] = 0;
            }
            if (request.Height.HasValue)
            {
                row["Height"] = request.Height;
            }
            else
            {
                row["Height"] = 0;
            }

            // Volume is the product of the three stored dimensions; for example, 10 × 20 × 5 gives
            // 1000, and any missing dimension makes it 0.
            row["Volume"] = decimal.Parse(row["Length"].ToString()) * decimal.Parse(row["Width"].ToString()) * decimal.Parse(row["Height"].ToString());
            row["PageMod"] = request.PageMod?.Trim();
            row["BoxGauge"] = request.BoxGauge?.Trim();
            if (request.PackageLength.HasValue)
            {
                row["PackageLength"] = request.PackageLength;
            }
            else
            {
                row["PackageLength"] = 0;
            }
            if (request.PackageWidth.HasValue)
            {
                row["PackageWidth"] = request.PackageWidth;
            }
            else
            {
                row["PackageWidth"] = 0;
            }
            if (request.PackageHeight.HasValue)
            {
                row["PackageHeight"] = request.PackageHeight;
            }
            else
            {
                row["PackageHeight"] = 0;
            }

            // Box volume follows the same rule using the package dimensions; for example, 30 × 20
            // × 10 gives 6000.
            row["BoxVolume"] = decimal.Parse(row["PackageLength"].ToString()) * decimal.Parse(row["PackageWidth"].ToString()) * decimal.Parse(row["PackageHeight"].ToString());
            if (request.BoxWeight.HasValue)
            {
                row["BoxWeight"] = request.BoxWeight;
            }
            else
            {
                row["BoxWeight"] = DBNull.Value;
            }

            // A missing gross weight falls back to 0, unlike box weight and packing quantity,
            // which fall back to DBNull.
            if (request.GrossWeight.HasValue)
            {
                row["GrossWeight"] = request.GrossWeight;
            }
            else
            {
                row["GrossWeight"] = 0;
            }
            if (request.PackingQty.HasValue)
            {
                row["PackingQty"] = request.PackingQty;
            }
            else
            {
                row["PackingQty"] = DBNull.Value;
            }



            // Only a null unit code is replaced with "02"; an empty string is stored as given.
            if (request.UnitCode != null)
            {
                row["UnitCode"] = request.UnitCode;
            }
            else
            {
                row["UnitCode"] = "02";
            }


            row["Color"] = request.Color?.Trim();
            row["Material"] = request.Material?.Trim();
            row["PackagingRequireMents"] = request.PackagingRequireMents?.Trim();
            row["ExBatteryInfo"] = request.ExBatteryInfo?.Trim();
            row["UPC"] = request.UPC?.Trim();
            row["EAN"] = request.EAN?.Trim();
            row["eBayProhibited"] = request.eBayProhibited;
            row["AmazonProhibited"] = request.AmazonProhibited;
            row["CustomsTitleEN"] = request.CustomsTitleEN?.Trim();
            row["CustomsTitleCN"] = request.CustomsTitleCN?.Trim();

            if (request.DeclaredWeight.HasValue)
            {
                row["DeclaredWeight"] = request.DeclaredWeight;
            }
            else
            {
                row["DeclaredWeight"] = DBNull.Value;
            }
            if (request.DeclaredValue.HasValue)
            {
                row["DeclaredValue"] = request.DeclaredValue;
            }
            else
            {
                row["DeclaredValue"] = DBNull.Value;
            }

            row["HSCODE"] = request.HSCODE?.Trim();
            row["ProductUse"] = request.ProductUse?.Trim();
            row["EnglishMaterial"] = request.EnglishMaterial?.Trim();
            row["EnglishProductUse"] = request.EnglishProductUse?.Trim();
            row["Ingredients"] = request.Ingredients;



            // Each candidate vendor row is linked to the new product through PRecordID, which
            // holds the product row's RecordID.
            DefaultFunction.SetDefaultValueInDataColumn(modelDataSet.Tables["BizProductCandidateVendor"].Columns);
            // A null candidate vendor list or declared charge list is treated as empty.
            foreach (BizProductCandidateVendor model in request.CandidateVendorList ?? Enumerable.Empty<BizProductCandidateVendor>())
            {
                DataRow cvRow = modelDataSet.Tables["BizProductCandidateVendor"].NewRow();
                modelDataSet.Tables["BizProductCandidateVendor"].Rows.Add(cvRow);

                cvRow["RecordID"] = DefaultFunction.GetGuid();
                cvRow["PRecordID"] = row["RecordID"];
                cvRow["VendorID"] = model.VendorID;
                if (model.PurchaseRMB.HasValue)
                {
                    cvRow["PurchaseRMB"] = model.PurchaseRMB;
                }
                else
                {
                    cvRow["PurchaseRMB"] = DBNull.Value;
                }

                if (model.PurchaseUSD.HasValue)
                {
                    cvRow["PurchaseUSD"] = model.PurchaseUSD;
                }
                else
                {
                    cvRow["PurchaseUSD"] = DBNull.Value;
                }

                if (model.DeliveryPeriod.HasValue)
                {
                    cvRow["DeliveryPeriod"] = model.DeliveryPeriod;
                }
                else
                {
                    cvRow["DeliveryPeriod"] = DBNull.Value;
                }

                // Child rows record the caller and the current time in the same way as the product
                // row. This table names its update column UpdateTime, while the others use
                // UpdateDate.
                cvRow["InputUserID"] = token.UserID;
                cvRow["InputDate"] = DateTime.Now;
                cvRow["UpdateUserID"] = token.UserID;
                cvRow["UpdateTime"] = DateTime.Now;
            }

            // Declared charge rows are linked by the stored product code rather than by the
            // product's RecordID.
            foreach (DeclaredCharge model in request.DeclaredChargeList ?? Enumerable.Empty<DeclaredCharge>())
            {
                DataRow cvRow = modelDataSet.Tables["DeclaredCharges"].NewRow();
                modelDataSet.Tables["DeclaredCharges"].Rows.Add(cvRow);

                cvRow["RecordID"] = DefaultFunction.GetGuid();
                cvRow["ProductCode"] = row["ProductCode"];
                cvRow["Country"] = model.Country;
                cvRow["HSCODE"] = model.HSCODE.Trim();
                if (model.DeclaredValue.HasValue)
                {
                    cvRow["DeclaredValue"] = model.DeclaredValue;
                }
                else
                {
                    cvRow["DeclaredValue"] = DBNull.Value;
                }

                cvRow["InputUserID"] = token.UserID;
                cvRow["InputDate"] = DateTime.Now;
                cvRow["UpdateUserID"] = token.UserID;
                cvRow["UpdateDate"] = DateTime.Now;
            }

            // A combo header row is created only when there is at least one child; a null or empty
            // list leaves the product with no combo rows.
            if (request.ComboDetailList != null && request.ComboDetailList.Count > 0)
            {
                DefaultFunction.SetDefaultValueInDataColumn(modelDataSet.Tables["BizComboProduct"].Columns);

                DataRow cbRow = modelDataSet.Tables["BizComboProduct"].NewRow();
                modelDataSet.Tables["BizComboProduct"].Rows.Add(cbRow);
                // The header links to the product through PRecordID, and each detail row links to
                // this header through CRecordID.
                cbRow["RecordID"] = DefaultFunction.GetGuid();
                cbRow["PRecordID"] = row["RecordID"];
                cbRow["InputUserID"] = token.UserID;
                cbRow["InputDate"] = DateTime.Now;
                cbRow["UpdateUserID"] = token.UserID;
                cbRow["UpdateDate"] = DateTime.Now;
                cbRow["IsValid"] = "1";

                DefaultFunction.SetDefaultValueInDataColumn(modelDataSet.Tables["BizComboProductDetail"].Columns);
                // SortNo follows the list order starting at 1; for example, three children get 1,
                // 2 and 3.
                int sortNo = 1;
                foreach (ComboProductDetail d in request.ComboDetailList)
                {
                    DataRow cbdRow = modelDataSet.Tables["BizComboProductDetail"].NewRow();
                    modelDataSet.Tables["BizComboProductDetail"].Rows.Add(cbdRow);

                    cbdRow["RecordID"] = DefaultFunction.GetGuid();
                    cbdRow["CRecordID"] = cbRow["RecordID"];
                    // PRecordID here is the child product's record ID, resolved from its code by
                    // CheckComboInfo, not this product's ID.
                    cbdRow["PRecordID"] = d.PRecordID;

                    // A child without an amount counts as 1, and that default is also written back
                    // into the request object.
                    if (!d.ProductAmount.HasValue)
                    {
                        d.ProductAmount = comboAmount;
                    }

                    cbdRow["ProductAmount"] = d.ProductAmount;
                    cbdRow["SortNo"] = sortNo;
                    sortNo++;
                }
            }


            //电池，质检参考，产品认证

            if (StringHelper.IsNotNull(request.BatteryType))
            {
                row["BatteryType"] = request.BatteryType;
            }
            // Battery, quality-check and certification fields follow the same patterns as above:
            // optional text is set only when present, and optional numbers become DBNull when
            // absent.
            if (request.BatteryCapacity.HasValue)
            {
                row["BatteryCapacity"] = request.BatteryCapacity;
            }
            else
            {
                row["BatteryCapacity"] = DBNull.Value;
            }
            if (request.BatteryVoltage.HasValue)
            {
                row["BatteryVoltage"] = request.BatteryVoltage;
            }
            else
            {
                row["BatteryVoltage"] = DBNull.Value;
            }
            if (request.BatteryWattHour.HasValue)
            {
                row["BatteryWattHour"] = request.BatteryWattHour;
            }
            else
            {
                row["BatteryWattHour"] = DBNull.Value;
            }
            if (StringHelper.IsNotNull(request.BatteryChargingTime))
            {
                row["BatteryChargingTime"] = request.BatteryChargingTime.Trim();
            }
            if (StringHelper.IsNotNull(request.BatteryLifeTime))
            {
                row["BatteryLifeTime"] = request.BatteryLifeTime.Trim();
            }
            if (StringHelper.IsNotNull(request.BatteryChargingInstruct))
            {
                row["BatteryChargingInstruct"] = request.BatteryChargingInstruct.Trim();
            }
            if (StringHelper.IsNotNull(request.BatteryQualify))
            {
                row["BatteryQualify"] = request.BatteryQualify.Trim();
            }
            if (request.BatteryNumber.HasValue)
            {
                row["BatteryNumber"] = request.BatteryNumber;
            }
            else
            {
                row["BatteryNumber"] = DBNull.Value;
            }

            if (StringHelper.IsNotNull(request.QCMethod))
            {
                row["QCMethod"] = request.QCMethod;
            }
            if (StringHelper.IsNotNull(request.QCPrecautions))
            {
                row["QCPrecautions"] = request.QCPrecautions.Trim();
            }
            if (StringHelper.IsNotNull(request.CertifyCategory))
            {
                row["CertifyCategory"] = request.CertifyCategory.Trim();
            }
            if (StringHelper.IsNotNull(request.CategoryAuditInvolved))
            {
                row["CategoryAuditInvolved"] = request.CategoryAuditInvolved.Trim();
            }
            if (StringHelper.IsNotNull(request.CategoryAuditCertify))
            {
                row["CategoryAuditCertify"] = request.CategoryAuditCertify.Trim();
            }
            if (StringHelper.IsNotNull(request.QSCertify))
            {
                row["QSCertify"] = request.QSCertify.Trim();
            }
            if (StringHelper.IsNotNull(request.FactoryCertify))
            {
                row["FactoryCertify"] = request.FactoryCertify.Trim();
            }
            if (StringHelper.IsNotNull(request.OtherCertify))
            {
                row["OtherCertify"] = request.OtherCertify.Trim();
            }

            if (StringHelper.IsNotNull(request.Certifications))
            {
                row["Certifications"] = request.Certifications;
            }

            // A null IPR list, or a null appendix list on any entry, is treated as empty.
            if (request.IPRInfoList != null && request.IPRInfoList.Count > 0)
            {
                // Both IPR tables get their defaults up front, because appendix rows may be
                // created under any IPR entry.
                DefaultFunction.SetDefaultValueInDataColumn(modelDataSet.Tables["BizProductIPRInfo"].Columns);
                DefaultFunction.SetDefaultValueInDataColumn(modelDataSet.Tables["BizProductIPRAppendix"].Columns);

                foreach (BizProductIPRInfo model in request.IPRInfoList)
                {
                    DataRow iprRow = modelDataSet.Tables["BizProductIPRInfo"].NewRow();
                    modelDataSet.Tables["BizProductIPRInfo"].Rows.Add(iprRow);

                    // Each IPR row is keyed to the product by PRecordID; Type is copied without
                    // trimming.
                    iprRow["RecordID"] = DefaultFunction.GetGuid();
                    iprRow["PRecordID"] = row["RecordID"];
                    iprRow["Country"] = model.Country?.Trim();
                    iprRow["Type"] = model.Type;
                    iprRow["TrademarkInfo"] = model.TrademarkInfo?.Trim();
                    iprRow["PatentNumber"] = model.PatentNumber?.Trim();
                    iprRow["InputUserID"] = token.UserID;
                    iprRow["InputDate"] = DateTime.Now;
                    iprRow["UpdateUserID"] = token.UserID;
                    iprRow["UpdateDate"] = DateTime.Now;

                    // Each appendix row hangs off its IPR row through PRecordID, which gives a
                    // product → IPR → appendix chain of links.
                    if (model.Appendixes != null && model.Appendixes.Count > 0)
                    {
                        foreach (BizProductIPRAppendix append in model.Appendixes)
                        {
                            DataRow appRow = modelDataSet.Tables["BizProductIPRAppendix"].NewRow();
                            modelDataSet.Tables["BizProductIPRAppendix"].Rows.Add(appRow);

                            appRow["RecordID"] = DefaultFunction.GetGuid();
                            appRow["PRecordID"] = iprRow["RecordID"];
                            appRow["AppendixName"] = append.AppendixName;
                            appRow["AppendixUrl"] = append.AppendixUrl;
                            appRow["InputUserID"] = token.UserID;
                            appRow["InputDate"] = DateTime.Now;
                        }
                    }
                }
            }


            // 数据保存
            Model.BaseData.ReturnResponse resource = business.ProductItemAdd(modelDataSet);

            // Every table in the DataSet goes to ProductItemAdd in one call. On failure, the text
            // of MessageData is returned with code 104.
            if (!resource.IsSuccess)
            {
                response.MessageCode = 104;
                response.MessageContent = resource.MessageData.ToString();
                return response.GetResponse();
            }

            // On success the response goes back as constructed, with no message code or content
            // set here.
            return response.GetResponse();
        }


        /// <summary>
        /// 验证基本信息
        /// </summary>
        /// <returns></returns>
        private List<string> CheckBasicInfo(ProductItem model, TokenResponse token,bool isAdd)
        {
            // Returns the collected messages; an empty list means the basic fields passed. With
            // isAdd false the product code checks are skipped and only the remaining checks apply.
            List<string> msg = new List<string>();
            ProductManageBussiness business = new ProductManageBussiness(token);

            if (isAdd)
            {

                if (StringHelper.IsNotNull(model.ProductCode))
                {
                    // Length is measured after trimming, so " A " is rejected as one character.
                    if (model.ProductCode.Trim().Length < 2)
                    {
                        msg.Add("产品编号长度不能小于2个字符");
                    }

                    // The existence check uses the code as it is saved: trimmed, converted to
                    // half-width and with its spaces merged.
                    if (business.ProductExists(InputCheck.RemoveBlankBetweenInput(ToBanJiao(model.ProductCode.Trim()))))
                    {
                        msg.Add("产品编号在系统中已存在");
                    }
                }
                else
                {
                    msg.Add("产品编号不能为空");
                }
            }
            if (StringHelper.IsNull(model.CName))
            {
                msg.Add("产品名称不能为空");
            }
            // A warehouse SKU, when given, must match an existing product code through
            // ProductExists. It is checked as sent, without the normalization applied to
            // ProductCode.
            if (StringHelper.IsNotNull(model.WarehouseSKU))
            {
                if (!business.ProductExists(model.WarehouseSKU))
                {
                    msg.Add("仓库SKU在系统中不存在，仓库SKU必须来源于产品编号");
                }
            }

            // NetWeight and Status are each required, and each missing one adds its own message.
            if (!model.NetWeight.HasValue)
            {
                msg.Add("净重不能为空");
            }


            if (!model.Status.HasValue)
            {
                msg.Add("重量单位不能为空");
            }


            return msg;
        }

        /// <summary>
        ///  验证成本信息
        /// </summary>
        /// <returns></returns>
        private List<string> CheckCostInfo(ProductItem model, TokenResponse token, string currencyCode,bool isAdd)
        {
            // Reports only a missing purchase price. Its main work is filling the request's four
            // price fields in place, which ProductAdd later copies into the row.
            List<string> msg = new List<string>();
            // The checks always run on an add. Otherwise they run only when the caller's
            // privileges contain both "101005" and "101014", and without both the prices pass
            // through unchanged.
            if (isAdd || (token.authPrivilege.Contains("101005") && token.authPrivilege.Contains("101014")))
            {
                ProductManageBussiness business = new ProductManageBussiness(token);

                // When this setting is on, a missing source purchase price is treated as 0 instead
                // of being reported.
                bool isSetZero = business.GetIsSetPPriceZero();
                decimal usdRate = business.GetUSDRate();

                // Under "003" the RMB prices are the source, and the USD prices are derived by
                // dividing by the rate. Example: purchase 70, no buy price and a rate of 7 give
                // buy price 70, USD purchase 10 and USD buy 10. A zero rate makes the decimal
                // division throw DivideByZeroException.
                if (currencyCode == "003")
                {
                    if (isSetZero)
                    {
                        model.PurchasePriceRMB = model.PurchasePriceRMB ?? 0;

                        if (!model.BuyPrice.HasValue)
                        {
                            model.BuyPrice = model.PurchasePriceRMB;
                        }
                        // The USD values are recomputed here on every pass, so any USD prices the
                        // caller sent are replaced.
                        model.PurchasePriceUSD = model.PurchasePriceRMB / usdRate;

                        model.BuyPriceUSD = model.BuyPrice / usdRate;


                    }
                    else
                    {
                        if (!model.PurchasePriceRMB.HasValue)
                        {
                            msg.Add("采购价(RMB)不能为空");
                        }
                        else
                        {
                            if (!model.BuyPrice.HasValue)
                            {
                                model.BuyPrice = model.PurchasePriceRMB;
                            }
                            model.PurchasePriceUSD = model.PurchasePriceRMB / usdRate;

                            model.BuyPriceUSD = model.BuyPrice / usdRate;
                        }
                    }
                }
                else if (currencyCode == "004")
                {
                    // Under "004" the roles swap: the USD prices are the source, and the RMB
                    // prices are the USD values times the rate; for example, 10 at a rate of 7
                    // gives 70.
                    if (isSetZero)
                    {
                        model.PurchasePriceUSD = model.PurchasePriceUSD ?? 0;

                        if (!model.BuyPriceUSD.HasValue)
                        {
                            model.BuyPriceUSD = model.PurchasePriceUSD;
                        }
                        model.PurchasePriceRMB = model.PurchasePriceUSD * usdRate;

                        model.BuyPrice = model.BuyPriceUSD * usdRate;

                    }
                    else
                    {
                        if (!model.PurchasePriceUSD.HasValue)
                        {
                            msg.Add("采购价(USD)不能为空");
                        }
                        else
                        {
                            if (!model.BuyPriceUSD.HasValue)
                            {
                                model.BuyPriceUSD = model.PurchasePriceUSD;
                            }
                            model.PurchasePriceRMB = model.PurchasePriceUSD * usdRate;
                            model.BuyPrice = model.BuyPriceUSD * usdRate;
                        }
                    }

                }
                else
                {
                    // For any other code nothing is converted. Missing buy prices are copied from
                    // the purchase prices in the same currency, and with the zero setting a
                    // missing purchase price in either currency first becomes 0.
                    if (isSetZero)
                    {
                        if (!model.PurchasePriceUSD.HasValue)
                            model.PurchasePriceUSD = 0;
                        if (!model.BuyPriceUSD.HasValue)
                            model.BuyPriceUSD = model.PurchasePriceUSD;

                        if (!model.PurchasePriceRMB.HasValue)
                            model.PurchasePriceRMB = 0;
                        if (!model.BuyPrice.HasValue)
                            model.BuyPrice = model.PurchasePriceRMB;
                    }
                    else
                    {
                        // Without the zero setting only the RMB purchase price is required here.
                        // The USD buy price is copied from the USD purchase price as it stands.
                        if (!model.PurchasePriceRMB.HasValue)
                        {
                            msg.Add("采购价(RMB)不能为空");
                        }
                        else
                        {
                            if (!model.BuyPriceUSD.HasValue)
                            {
                                model.BuyPriceUSD = model.PurchasePriceUSD;
                            }
                            if (!model.BuyPrice.HasValue)
                            {
                                model.BuyPrice = model.PurchasePriceRMB;
                            }
                        }
                    }
                }
            }

            return msg;
        }

        /// <summary>
        /// 验证组合品
        /// </summary>
        /// <param name="comboDetailList"></param>
        /// <returns></returns>
        private List<string> CheckComboInfo(List<ComboProductDetail> comboDetailList, TokenResponse token)
        {
            // Every child is looked up in turn; each unknown code and each child that is itself a
            // combo adds one message.
            List<string> msg = new List<string>();
            // The whole list is walked with no early exit, so every bad child code is reported at
            // once. A null list is treated as empty.
            foreach (ComboProductDetail model in comboDetailList ?? Enumerable.Empty<ComboProductDetail>())
            {
                // A new business object is created for every child in the list.
                ProductManageBussiness business = new ProductManageBussiness(token);

                // An empty record ID is treated as the code not being found.
                string recordId = business.GetRecordIDByProductCode(model.ProductCode);
                if (recordId != string.Empty)
                {
                    // The resolved ID is stored on the detail even when the child then fails the
                    // combo check; ProductAdd uses it only after all checks pass.
                    model.PRecordID = recordId;
                    // A child that is itself a combo is rejected, so a combo added here cannot
                    // contain another combo.
                    if (business.GetProductIsCombo(model.ProductCode))
                    {
                        msg.Add("子产品编号：" + model.ProductCode + " 是组合品，不能作为组合品的子产品");
                    }
                }
                else
                {
                    msg.Add("子产品编号：" + model.ProductCode + " 在系统中不存在");
                }

            }

            return msg;
        }
        #endregion
    }
}
