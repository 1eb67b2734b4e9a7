/*
 * Serves two product endpoints and a shared image helper. GetProductInfo loads one product by
 * record ID, fills in display names from the company user table, and blanks or filters vendor and
 * cost fields according to the caller's privilege codes. ProductCopyNew validates the posted
 * product and loads the source product's DataSet by record ID. It rewrites the main row under a
 * fresh GUID with the posted values, appends child rows linked to that GUID, and passes the whole
 * DataSet to ProductItemAdd. Image data URIs posted to ProductCopyNew go through
 * GetImageUploadUrl, which uploads each one and returns the public URL that is stored in the row.
 */
using QUASATOR.Business.BaseData;
using QUASATOR.Business.StoreManage;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.BaseData.Request;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers.BaseData
{
    public partial class ProductManageController : BaseController
    {
        /// <summary>
        /// Turns one data-URI image into an uploaded file and returns its public address. Example:
        /// companyId "7", productCode "A1", index 2 and a PNG URI give the file name "A1-2.png" and
        /// the storage path "7/A1/A1-2.png". The returned URL is a fixed base address followed by
        /// the company ID and the URL-encoded code and file name. The same code and index always
        /// map to the same path.
        /// </summary>
        private string GetImageUploadUrl(string base64Url,string companyId,string productCode,int index)
        {
            string result = string.Empty;

            string pictureFormatStr = string.Empty;

            // Contains matches the MIME tag anywhere in the string, and the first matching branch
            // wins; a string matching none of the three throws CustomException.
            if (base64Url.Contains("data:image/jpeg"))
            {
                pictureFormatStr = ".jpg";
            }
            else if (base64Url.Contains("data:image/gif"))
            {
                pictureFormatStr = ".gif";
            }
            else if (base64Url.Contains("data:image/png"))
            { 
                pictureFormatStr = ".png";
            }else
            {
                throw new CustomException("无法识别上传图片格式类型");
            }

            // The index is the slot number passed by the caller, so each image slot of a product
            // gets its own file name.
            string fileName =  productCode + "-" + index.ToString() + pictureFormatStr;

            string patch = companyId  + "/" + productCode + "/" + fileName;

            // Takes the text after the first comma, which is the base64 payload behind the
            // "data:image/...;base64," header. A string with no comma splits into one element, so
            // index 1 throws. Spaces are turned back into '+', the character base64 uses and URL
            // form decoding turns into a space.
            string tempStr = base64Url.Split(new char[] { ',' })[1].Replace(" ", "+");
            byte[] tmpArr = Convert.FromBase64String(tempStr);

            // An upload failure becomes a CustomException carrying the helper's message, so a copy
            // in progress stops before ProductItemAdd runs.
            ReturnResponse returnResponse = new AliOssHelper().UploadFile(patch, FileHelper.BytesToStream(tmpArr));

            if (!returnResponse.IsSuccess)
            {
                throw new CustomException(returnResponse.MessageData.ToString());
            }

            // The upload path above used the code and file name raw, but the address URL-encodes
            // both; the company ID is inserted unencoded in both places.
            result = "https://product-images.example/" + companyId + "/" + HttpUtility.UrlEncode(productCode,Encoding.UTF8) + "/" + HttpUtility.UrlEncode(fileName,Encoding.UTF8);

            return result;
        }

        /// <summary>
        /// 获取商品资料信息
        /// </summary>
        /// <param name="request">产品信息，按产品记录ID查询</param>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "1010")]
        public IHttpActionResult GetProductInfo([FromBody] ProductItem request)
        {
            // An unresolved token throws TokenException instead of replying with a message code.
            TokenResponse authResponse = authBussiness.GetTokenResponse(Token());
            if (authResponse == null) { throw new TokenException(""); }

            ReturnResponse<ProductItem> returnResponse = new ReturnResponse<ProductItem>();
            // Either identifier passes this check, but only RecordID is used for the lookup below.
            // A request carrying just ProductCode therefore falls through to the 'product no
            // longer exists' reply.
            if (request == null || (request.RecordID == null && request.ProductCode == null))
            {
                returnResponse.MessageCode = 104;
                returnResponse.MessageContent = "参数传递错误";
                return returnResponse.GetResponse();
            }


            ProductItem productInfo = null;
            // A blank or whitespace-only RecordID skips the lookup and leaves productInfo null.
            if (request.RecordID != null && request.RecordID.Trim()!=string.Empty)
            {
                productInfo = new ProductManageBussiness(authResponse).GetProductItemByRecordID(request.RecordID);
            }


            if (productInfo == null)
            {
                returnResponse.MessageCode = 104;
                returnResponse.MessageContent = "所选产品已不存在，请刷新后重试";
                return returnResponse.GetResponse();
            }

            // One company user table serves all three name lookups below. Each lookup matches
            // UserID exactly. When no user matches, a non-empty ID is shown as the name itself,
            // and an empty ID leaves the name unset.
            DataTable t = new InStoreListBussiness().GetCompanyUserList(authResponse.CompanyID);

            // DeptCode holds the developer's user ID, so it is resolved against the same user
            // table.
            DataRow[] rows = t.Select("UserID='" + productInfo.DeptCode + "'");
            if (rows.Length > 0)
            {
                productInfo.DeveloperName = rows[0]["UserName"].ToString().Trim();
            }
            else if (productInfo.DeptCode!="")
            {
                productInfo.DeveloperName = productInfo.DeptCode;
            }

            rows = t.Select("UserID='" + productInfo.InputUserID + "'");
            if (rows.Length > 0)
            {
                productInfo.InputUserName = rows[0]["UserName"].ToString().Trim();
            }
            else if (productInfo.InputUserID != "")
            {
                productInfo.InputUserName = productInfo.InputUserID;
            }

            rows = t.Select("UserID='" + productInfo.PurchaseUserID + "'");
            if (rows.Length > 0)
            {
                productInfo.PurchaseUserName = rows[0]["UserName"].ToString().Trim();
            }
            else if (productInfo.PurchaseUserID != "")
            {
                productInfo.PurchaseUserName = productInfo.PurchaseUserID;
            }

            // Privilege codes are matched as strings in authPrivilege. Without "101006" the vendor
            // fields are blanked and the vendor ID is replaced by NO_OPERATION_VENDORID, which
            // ProductCopyNew recognises and does not write back.
            if (!authResponse.authPrivilege.Contains("101006"))
            {
                /*无供应商商品信息权限*/
                productInfo.VendorID = NO_OPERATION_VENDORID;
                productInfo.VendorName = null;
                productInfo.VendorPdtLink = null;
                productInfo.VendorSKU = null;
                // An empty list replaces the candidates, so the reply keeps the field but lists
                // none.
                productInfo.CandidateVendorList = new List<BizProductCandidateVendor>();
            }
            else
            {

                #region 采购无非自己跟单的供应商信息，执行掩码处理
                // Callers holding "201102" who are not IsRegister see the main vendor only if they
                // are among its purchasers. VendorPurchasers is a comma-wrapped ID list, so the
                // search uses ",ID,": in ",12,34," user 12 matches but user 1 does not.
                if (authResponse.authPrivilege.Contains("201102") && !authResponse.IsRegister)
                {
                    if (productInfo.VendorPurchasers == null || !productInfo.VendorPurchasers.Contains("," + authResponse.UserID + ","))
                    {
                        productInfo.VendorID = NO_OPERATION_VENDORID;
                        productInfo.VendorName = null;
                    }
                }

                if (authResponse.authPrivilege.Contains("201102") && !authResponse.IsRegister)
                {

                    // The list is copied first and then rebuilt, keeping only candidates whose own
                    // VendorPurchasers include the caller; candidates with a null list are
                    // dropped. ProductCopyNew re-adds the dropped ones from the stored rows under
                    // the same condition, so a copy does not lose them.
                    List<BizProductCandidateVendor> tmp = new List<BizProductCandidateVendor>();
                    tmp.AddRange(productInfo.CandidateVendorList);

                    productInfo.CandidateVendorList = new List<BizProductCandidateVendor>();
                    foreach (BizProductCandidateVendor t1 in tmp)
                    {
                        if (t1.VendorPurchasers != null && t1.VendorPurchasers.Contains("," + authResponse.UserID + ","))
                        {
                            productInfo.CandidateVendorList.Add(t1);
                        }
                    }

                }
                #endregion
            }

            // Without "101005" all six cost fields go back as null. ProductCopyNew then keeps the
            // stored costs, because it writes costs only for callers holding both "101005" and
            // "101014".
            if (!authResponse.authPrivilege.Contains("101005"))
            {
                /*无采购成本信息权限*/
                productInfo.PurchasePriceRMB = null;
                productInfo.BuyPrice = null;
                productInfo.PurchasePriceUSD = null;
                productInfo.BuyPriceUSD = null;
                productInfo.packaging_cost = null;
                productInfo.OtherCost = null;
            }


            // Data is set only here; every earlier exit replies with code 104 and a message
            // instead.
            returnResponse.Data = productInfo;

            return returnResponse.GetResponse();
        }


        /// <summary>
        /// Creates a new product from an existing one. The stored DataSet of the product named by
        /// request.RecordID serves as the template, and its main row is reused under a new RecordID
        /// rather than built from scratch. Fields written only conditionally below keep the source
        /// product's values when the request leaves them out or the caller cannot see them.
        /// Validation errors, a missing source product and a failed ProductItemAdd all reply with
        /// code 104.
        /// </summary>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "101002")]
        public IHttpActionResult ProductCopyNew([FromBody] ProductItem request)
        {
            // Quantity given to combo parts whose ProductAmount is null.
            int defaultPackingQty = 1;

            ReturnResponse<long> returnResponse = new ReturnResponse<long>();

            TokenResponse authResponse = authBussiness.GetTokenResponse(Token());
            if (authResponse == null) { throw new TokenException(""); }

            if (request == null)
            {
                returnResponse.MessageCode = 104;
                returnResponse.MessageContent = "参数传递失败";
                return returnResponse.GetResponse();
            }

            List<string> allError = new List<string>();

            // All three checks run even after one fails, so the reply lists every problem at once,
            // each group under its own heading.
            List<string> sumErrorTip = CheckBasicInfo(request, authResponse, true);
            if (sumErrorTip.Count > 0)
            {
                allError.Add("基本信息：");
                allError.AddRange(sumErrorTip);
            }

            sumErrorTip = CheckCostInfo(request, authResponse, request.CurrencyCode,false);
            if (sumErrorTip.Count > 0)
            {
                allError.Add("成本信息：");
                allError.AddRange(sumErrorTip);
            }

            sumErrorTip = CheckComboInfo(request.ComboDetailList, authResponse);
            if (sumErrorTip.Count > 0)
            {
                allError.Add("组合品：");
                allError.AddRange(sumErrorTip);
            }

            // Example: two basic-info errors and one combo error produce the leading failure line,
            // "基本信息：", the two errors, "组合品：" and the combo error, joined by "<br>" into one
            // message.
            if(allError.Count > 0)
            {
                allError.Insert(0, "保存失败，原因如下：");
                returnResponse.MessageCode = 104;
                returnResponse.MessageContent = string.Join("<br>", allError.ToArray());
                return returnResponse.GetResponse();
            }

            // The source product is loaded by the request's RecordID. This same DataSet is then
            // edited and extended below and saved as the new product.
            DataSet ds = new ProductManageBussiness(authResponse).GetProductByRecordID(request.RecordID);

            if(ds.Tables["BizProductItem"].Rows.Count == 0)
            {
                returnResponse.MessageCode = 104;
                returnResponse.MessageContent = "保存失败：原产品信息已不存在，请刷新后重试！";
                return returnResponse.GetResponse();
            }

            // The source row is edited in place. A fresh GUID replaces RecordID, and every child
            // row added below points to this new value through PRecordID, so RecordID must be set
            // before any of them.
            DataRow productItemRow = ds.Tables["BizProductItem"].Rows[0];
            productItemRow["RecordID"] = DefaultFunction.GetGuid();
            productItemRow["IsValid"] = "1";

            // The code is trimmed, passed through ToBanJiao and then through
            // RemoveBlankBetweenInput. The result also keys the declared charges and names the
            // image paths below.
            productItemRow["ProductCode"] = InputCheck.RemoveBlankBetweenInput(ToBanJiao(request.ProductCode.Trim()));
            if (StringHelper.IsNotNull(request.ProductTypeCode))
            {
                productItemRow["ProductTypeCode"] = request.ProductTypeCode;
            }
            else
            {
                productItemRow["ProductTypeCode"] = string.Empty;
            }

            // A null IsCombo keeps the source product's value.
            if (request.IsCombo != null)
            {
                productItemRow["IsCombo"] = request.IsCombo;
            }

            productItemRow["CName"] = request.CName?.Trim();
            productItemRow["EName"] = request.EName?.Trim();
            
            if (StringHelper.IsNotNull(request.ABCCode))
            {
                productItemRow["ABCCode"] = request.ABCCode;
            }
            else
            {
                productItemRow["ABCCode"] = string.Empty;
            }

            productItemRow["Status"] = request.Status;

            if (StringHelper.IsNotNull(request.Label))
            {
                productItemRow["Label"] = request.Label;
            }
            else
            {
                productItemRow["Label"] = string.Empty;
            }

            productItemRow["Specs"] = request.Specs?.Trim();
            productItemRow["NetWeight"] = request.NetWeight;
            productItemRow["WeightUnitCode"] = request.WeightUnitCode;
            productItemRow["Brand"] = request.Brand?.Trim();
            productItemRow["Model"] = request.Model?.Trim();

            // NO_OPERATION_VENDORID is what GetProductInfo returns when vendor data was hidden; in
            // that case the source vendor stays on the copy.
            if (request.VendorID != NO_OPERATION_VENDORID)
            {
                productItemRow["VendorID"] = request.VendorID;
            }


            #region 研发员
            // A null developer ID is stored as an empty string rather than DBNull, and the request
            // is updated to match.
            request.DeptCode = request.DeptCode == null ? string.Empty : request.DeptCode;
            productItemRow["DeptCode"] = request.DeptCode;
            #endregion

            #region 录入日期
            // A missing input date becomes the current time.
            if (request.InputDate != null)
            {
                productItemRow["InputDate"] = request.InputDate;
            }
            else
            {
                productItemRow["InputDate"] = DateTime.Now;
            }
            #endregion

            // The copy is recorded as entered and updated by the caller, whoever created the
            // source product.
            productItemRow["InputUserID"] = authResponse.UserID;
            productItemRow["UpdateUserID"] = authResponse.UserID;
            productItemRow["UpdateDate"] = DateTime.Now;

            productItemRow["VendorSKU"] = request.VendorSKU?.Trim();

            productItemRow["VendorPdtLink"] = request.VendorPdtLink?.Trim();

            if (request.PurchasePeriodDays != null)
            {
                productItemRow["PurchasePeriodDays"] = request.PurchasePeriodDays;
            }
            else
            {
                productItemRow["PurchasePeriodDays"] = System.DBNull.Value;
            }

            if (StringHelper.IsNotNull(request.StoreID))
            {
                productItemRow["StoreID"] = request.StoreID;
            }
            else
            {
                productItemRow["StoreID"] = string.Empty;
            }

            productItemRow["WarehouseSKU"] = request.WarehouseSKU?.Trim();

            // As with DeptCode, a null purchaser ID becomes an empty string.
            request.PurchaseUserID = request.PurchaseUserID == null ? string.Empty : request.PurchaseUserID;
            productItemRow["PurchaseUserID"] = request.PurchaseUserID;

            productItemRow["Message1688"] = request.Message1688?.Trim();
            #region 图片处理
            // When the request carries images, slots are filled in order from ImageUrl1. A null or
            // empty list leaves the source's image columns as they were.
            if (request.ImageList != null && request.ImageList.Count != 0)
            {
                int imageIndex = 1;
                // The source's first image is read before any slot is overwritten; ImageUPdateTime
                // is stamped only when that slot was non-empty.
                string testDate = productItemRow["ImageUrl1"].ToString();

                foreach (ProductImage i in request.ImageList)
                {
                    if (i.ImageUrl.Contains("data:image"))
                    {
                        // Data URIs are uploaded under the product code, with quotes, backslashes
                        // and slashes swapped for marker words so the code cannot add or split
                        // levels of the storage path. Any other value is treated as an existing
                        // URL and stored as sent.
                        productItemRow["ImageUrl" + imageIndex] = GetImageUploadUrl(i.ImageUrl, authResponse.CompanyID.ToString(), productItemRow["ProductCode"].ToString().Replace("\"", "_shuangyinhao_").Replace("\\", "_fanxiegang_").Replace("/", "_xiegang_"), imageIndex);
                    }
                    else
                    {
                        productItemRow["ImageUrl" + imageIndex] = i.ImageUrl;
                    }
                    imageIndex++;
                }

                // Slots after the last posted image, up to ImageUrl12, are cleared so source
                // images beyond the new list do not remain. With 3 posted images, ImageUrl4 to
                // ImageUrl12 become empty.
                for (int j = imageIndex; j < 13; j++)
                {
                    productItemRow["ImageUrl" + j] = string.Empty;
                }

                if (testDate != string.Empty)
                {
                    productItemRow["ImageUPdateTime"] = DateTime.Now;
                }
            }
            #endregion

            // Costs are written only when the caller holds both "101005" and "101014"; otherwise
            // the source product's stored costs remain. Inside the block, a null field clears the
            // column to DBNull instead of keeping the source value.
            if (authResponse.authPrivilege.Contains("101005")
                && authResponse.authPrivilege.Contains("101014")
                )
            {


                if (request.PurchasePriceRMB != null)
                {
                    productItemRow["PurchasePriceRMB"] = request.PurchasePriceRMB;
                }
                else
                {
                    productItemRow["PurchasePriceRMB"] = System.DBNull.Value;
                }

                if (request.BuyPrice != null)
                {
                    productItemRow["BuyPrice"] = request.BuyPrice;
                }
                else
                {
                    productItemRow["BuyPrice"] = System.DBNull.Value;
                }


                if (request.PurchasePriceUSD != null)
                {
                    productItemRow["PurchasePriceUSD"] = request.PurchasePriceUSD;
                }
                else
                {
                    productItemRow["PurchasePriceUSD"] = System.DBNull.Value;
                }


                if (request.BuyPriceUSD != null)
                {
                    productItemRow["BuyPriceUSD"] = request.BuyPriceUSD;
                }
                else
                {
                    productItemRow["BuyPriceUSD"] = System.DBNull.Value;
                }

                if (request.packaging_cost != null)
                {
                    productItemRow["packaging_cost"] = request.packaging_cost;
                }
                else
                {
                    productItemRow["packaging_cost"] = System.DBNull.Value;
                }

                if (request.OtherCost != null)
                {
                    productItemRow["OtherCost"] = request.OtherCost;
                }
                else
                {
                    productItemRow["OtherCost"] = System.DBNull.Value;
                }

            }

            // From here on, a null numeric field clears its column to DBNull. The exceptions are
            // the dimensions and gross weight, which fall back to 0, and UnitCode, which has its
            // own default.
            if (request.TaxRebateRate != null)
            {
                productItemRow["TaxRebateRate"] = request.TaxRebateRate;
            }
            else
            {
                productItemRow["TaxRebateRate"] = System.DBNull.Value;
            }


            if (request.minOrderQty != null)
            {
                productItemRow["minOrderQty"] = request.minOrderQty;
            }
            else
            {
                productItemRow["minOrderQty"] = System.DBNull.Value;
            }

            if (request.SuggestedSellingPriceUSD != null)
            {
                productItemRow["SuggestedSellingPriceUSD"] = request.SuggestedSellingPriceUSD;
            }
            else
            {
                productItemRow["SuggestedSellingPriceUSD"] = System.DBNull.Value;
            }

            productItemRow["CostRemark"] = request.CostRemark?.Trim();

            productItemRow["LengthUnitCode"] = request.LengthUnitCode;

            productItemRow["SpecialDimension"] = request.SpecialDimension;

            if (request.VolDivisionWeight != null)
            {
                productItemRow["VolDivisionWeight"] = request.VolDivisionWeight;
            }
            else
            {
                productItemRow["VolDivisionWeight"] = System.DBNull.Value;
            }


            if (request.Length != null)
            {
                productItemRow["Length"] = request.Length;
            }
            else
            {
                productItemRow["Length"] = 0;
            }


            if (request.Width != null)
            {
                productItemRow["Width"] = request.Width;
            }
            else
            {
                productItemRow["Width"] = 0;
            }
            
            
            if (request.Height != null)
            {
                productItemRow["Height"] = request.Height;
            }
            else
            {
                productItemRow["Height"] = 0;
            }

            // Volume is the product of the three values just written, read back through ToString
            // and decimal.Parse. Example: 10, 5 and 2 give 100, and any missing dimension makes
            // the volume 0.
            productItemRow["Volume"] = decimal.Parse(productItemRow["Length"].ToString()) * decimal.Parse(productItemRow["Width"].ToString()) * decimal.Parse(productItemRow["Height"].ToString());

            productItemRow["PageMod"] = request.PageMod?.Trim();
            productItemRow["BoxGauge"] = request.BoxGauge?.Trim();

            if (request.PackageLength != null)
            {
                productItemRow["PackageLength"] = request.PackageLength;
            }
            else
            {
                productItemRow["PackageLength"] = 0;
            }

            if (request.PackageWidth != null)
            {
                productItemRow["PackageWidth"] = request.PackageWidth;
            }
            else
            {
                productItemRow["PackageWidth"] = 0;
            }

            if (request.PackageHeight != null)
            {
                productItemRow["PackageHeight"] = request.PackageHeight;
            }
            else
            {
                productItemRow["PackageHeight"] = 0;
            }

            // BoxVolume follows the same rule from the package dimensions: 40, 30 and 20 give
            // 24000.
            productItemRow["BoxVolume"] = decimal.Parse(productItemRow["PackageLength"].ToString()) * decimal.Parse(productItemRow["PackageWidth"].ToString()) * decimal.Parse(productItemRow["PackageHeight"].ToString());


            if (request.BoxWeight != null)
            {
                productItemRow["BoxWeight"] = request.BoxWeight;
            }
            else
            {
                productItemRow["BoxWeight"] = System.DBNull.Value;
            }


            if (request.GrossWeight != null)
            {
                productItemRow["GrossWeight"] = request.GrossWeight;
            }
            else
            {
                productItemRow["GrossWeight"] = 0;
            }

            if (request.PackingQty != null)
            {
                productItemRow["PackingQty"] = request.PackingQty;
            }
            else
            {
                productItemRow["PackingQty"] = System.DBNull.Value;
            }

            if (request.UnitCode != null)
            {
                productItemRow["UnitCode"] = request.UnitCode;
            }
            else
            {
                // A missing unit code falls back to the fixed code "02".
                productItemRow["UnitCode"] = "02";
            }


            productItemRow["Color"] = request.Color?.Trim();
            productItemRow["Material"] = request.Material?.Trim();
            productItemRow["PackagingRequireMents"] = request.PackagingRequireMents?.Trim();
            productItemRow["ExBatteryInfo"] = request.ExBatteryInfo?.Trim();

            productItemRow["UPC"] = request.UPC?.Trim();
            productItemRow["EAN"] = request.EAN?.Trim();

            productItemRow["eBayProhibited"] = request.eBayProhibited;
            productItemRow["AmazonProhibited"] = request.AmazonProhibited;
            productItemRow["CustomsTitleEN"] = request.CustomsTitleEN?.Trim();
            productItemRow["CustomsTitleCN"] = request.CustomsTitleCN?.Trim();

            if (request.DeclaredWeight != null)
            {
                productItemRow["DeclaredWeight"] = request.DeclaredWeight;
            }
            else
            {
                productItemRow["DeclaredWeight"] = System.DBNull.Value;
            }

            if (request.DeclaredValue != null)
            {
                productItemRow["DeclaredValue"] = request.DeclaredValue;
            }
            else
            {
                productItemRow["DeclaredValue"] = System.DBNull.Value;
            }

            productItemRow["HSCODE"] = request.HSCODE?.Trim();
            productItemRow["ProductUse"] = request.ProductUse?.Trim();
            productItemRow["EnglishMaterial"] = request.EnglishMaterial?.Trim();
            productItemRow["EnglishProductUse"] = request.EnglishProductUse?.Trim();

            productItemRow["Ingredients"] = request.Ingredients;

            #region 候选供应商

            #region 供应商候选设置
            // With "101006" the caller saw a vendor list, so the posted list is used. Without it
            // the caller saw an empty list, so the else branch copies every stored candidate
            // instead.
            if (authResponse.authPrivilege.Contains("101006"))
            {
                // SetDefaultValueInDataColumn runs on the columns before any NewRow call, so its
                // effect applies to the rows created below.
                DefaultFunction.SetDefaultValueInDataColumn(ds.Tables["BizProductCandidateVendor"].Columns);


                #region 无采购权限，再原有的候选供应商信息重，把非自己采购的都进行插入
                // Select() returns a snapshot array, so rows added inside the loop are not
                // revisited. For a "201102" caller who is not IsRegister, GetProductInfo filtered
                // out the candidates the caller does not purchase for, so the request cannot carry
                // them. They are duplicated here from the stored rows under the new product.
                foreach (DataRow r in ds.Tables["BizProductCandidateVendor"].Select())
                {
                    if (authResponse.authPrivilege.Contains("201102") && !authResponse.IsRegister)
                    {
                        if (!r["VendorPurchasers"].ToString().Contains("," + authResponse.UserID + ","))
                        {
                            DataRow dr = ds.Tables["BizProductCandidateVendor"].NewRow();
                            ds.Tables["BizProductCandidateVendor"].Rows.Add(dr);
                            dr["RecordID"] = DefaultFunction.GetGuid();
                            dr["PRecordID"] = productItemRow["RecordID"];
                            dr["VendorID"] = r["VendorID"];
                            dr["PurchaseRMB"] = r["PurchaseRMB"];
                            dr["PurchaseUSD"] = r["PurchaseUSD"];
                            dr["DeliveryPeriod"] = r["DeliveryPeriod"];
                            dr["InputUserID"] = authResponse.UserID;
                            dr["InputDate"] = DateTime.Now;
                            dr["UpdateUserID"] = authResponse.UserID;
                            dr["UpdateTime"] = DateTime.Now;
                        }
                    }
                }

                #endregion

                #region 
                foreach (BizProductCandidateVendor bpcv in request.CandidateVendorList)
                {
                    // A posted vendor is skipped when a row with that VendorID was already added
                    // in this call. Only Added rows are counted, so the source's own rows do not
                    // block it. Example: if hidden vendor V1 was copied above and V1 is also
                    // posted, one V1 row results.
                    if (ds.Tables["BizProductCandidateVendor"].Select("VendorID='" + bpcv.VendorID + "'", "", DataViewRowState.Added).Length == 0)
                    {
                        DataRow dr = ds.Tables["BizProductCandidateVendor"].NewRow();
                        ds.Tables["BizProductCandidateVendor"].Rows.Add(dr);
                        dr["RecordID"] = DefaultFunction.GetGuid();
                        dr["PRecordID"] = productItemRow["RecordID"];
                        dr["VendorID"] = bpcv.VendorID;

                        if (bpcv.PurchaseRMB != null)
                        {
                            dr["PurchaseRMB"] = bpcv.PurchaseRMB;
                        }
                        else
                        {
                            dr["PurchaseRMB"] = DBNull.Value;
                        }

                        if (bpcv.PurchaseUSD != null)
                        {
                            dr["PurchaseUSD"] = bpcv.PurchaseUSD;
                        }
                        else
                        {
                            dr["PurchaseUSD"] = DBNull.Value;
                        }

                        if (bpcv.DeliveryPeriod != null)
                        {
                            dr["DeliveryPeriod"] = bpcv.DeliveryPeriod;
                        }
                        else
                        {
                            dr["DeliveryPeriod"] = DBNull.Value;
                        }

                        dr["InputUserID"] = authResponse.UserID;
                        dr["InputDate"] = DateTime.Now;
                        dr["UpdateUserID"] = authResponse.UserID;
                        dr["UpdateTime"] = DateTime.Now;
                    }
                }
                #endregion
            }
            else
            {
                DefaultFunction.SetDefaultValueInDataColumn(ds.Tables["BizProductCandidateVendor"].Columns);
                // Every stored candidate is duplicated under the new PRecordID with the caller as
                // author; the posted list is not read in this branch.
                foreach (DataRow r in ds.Tables["BizProductCandidateVendor"].Select())
                {

                    DataRow dr = ds.Tables["BizProductCandidateVendor"].NewRow();
                    ds.Tables["BizProductCandidateVendor"].Rows.Add(dr);
                    dr["RecordID"] = DefaultFunction.GetGuid();
                    dr["PRecordID"] = productItemRow["RecordID"];
                    dr["VendorID"] = r["VendorID"];
                    dr["PurchaseRMB"] = r["PurchaseRMB"];
                    dr["PurchaseUSD"] = r["PurchaseUSD"];
                    dr["DeliveryPeriod"] = r["DeliveryPeriod"];
                    dr["InputUserID"] = authResponse.UserID;
                    dr["InputDate"] = DateTime.Now;
                    dr["UpdateUserID"] = authResponse.UserID;
                    dr["UpdateTime"] = DateTime.Now;
                }
            }
            #endregion
            #endregion

            #region 报关信息
            // Each posted declared charge becomes a new row keyed by the new product code rather
            // than by RecordID.
            foreach (DeclaredCharge dc in request.DeclaredChargeList)
            {
                DataRow dcRow = ds.Tables["DeclaredCharges"].NewRow();
                ds.Tables["DeclaredCharges"].Rows.Add(dcRow);

                dcRow["RecordID"] = DefaultFunction.GetGuid();
                dcRow["ProductCode"] = productItemRow["ProductCode"];
                dcRow["Country"] = dc.Country;
                dcRow["HSCODE"] = dc.HSCODE?.Trim();


                if (dc.DeclaredValue != null)
                {
                    dcRow["DeclaredValue"] = dc.DeclaredValue;
                }
                else
                {
                    dcRow["DeclaredValue"] = DBNull.Value;
                }


                dcRow["InputUserID"] = authResponse.UserID;
                dcRow["InputDate"] = DateTime.Now;
                dcRow["UpdateUserID"] = authResponse.UserID;
                dcRow["UpdateDate"] = DateTime.Now;
            }

            #endregion

            #region 组合产品
            // A non-empty combo list creates one header row tied to the new product. Each part row
            // points to that header through CRecordID and to its part product through PRecordID.
            if (request.ComboDetailList.Count > 0)
            {

                DefaultFunction.SetDefaultValueInDataColumn(ds.Tables["BizComboProduct"].Columns);

                DataRow comboConfigRow = ds.Tables["BizComboProduct"].NewRow();
                ds.Tables["BizComboProduct"].Rows.Add(comboConfigRow);

                comboConfigRow["RecordID"] = DefaultFunction.GetGuid();
                comboConfigRow["PRecordID"] = productItemRow["RecordID"];
                comboConfigRow["InputUserID"] = authResponse.UserID;
                comboConfigRow["InputDate"] = DateTime.Now;
                comboConfigRow["UpdateUserID"] = authResponse.UserID;
                comboConfigRow["UpdateDate"] = DateTime.Now;
                comboConfigRow["IsValid"] = "1";

                DefaultFunction.SetDefaultValueInDataColumn(ds.Tables["BizComboProductDetail"].Columns);


                // SortNo follows the posted order starting at 1, so three parts get 1, 2 and 3. A
                // part with no amount gets 1, and the request object itself is updated.
                int sortNo = 1;
                foreach (ComboProductDetail cpd in request.ComboDetailList)
                {
                    DataRow comboProductRow = ds.Tables["BizComboProductDetail"].NewRow();
                    ds.Tables["BizComboProductDetail"].Rows.Add(comboProductRow);
                    comboProductRow["RecordID"] = DefaultFunction.GetGuid();
                    comboProductRow["CRecordID"] = comboConfigRow["RecordID"];
                    comboProductRow["PRecordID"] = cpd.PRecordID;

                    if (cpd.ProductAmount == null)
                    {
                        cpd.ProductAmount = defaultPackingQty;
                    }

                    comboProductRow["ProductAmount"] = cpd.ProductAmount;
                    comboProductRow["SortNo"] = sortNo;
                    sortNo++;
                }
            }


            #endregion

            // Text battery, QC and certification fields are written only when present, so absent
            // ones keep the source product's values. The numeric battery fields are cleared to
            // DBNull when absent.
            if (StringHelper.IsNotNull(request.BatteryType))
            {
                productItemRow["BatteryType"] = request.BatteryType;
            }

            if (request.BatteryCapacity != null)
            {
                productItemRow["BatteryCapacity"] = request.BatteryCapacity;
            }
            else
            {
                productItemRow["BatteryCapacity"] = System.DBNull.Value;
            }
           

            if (request.BatteryVoltage != null)
            {
                productItemRow["BatteryVoltage"] = request.BatteryVoltage;
            }
            else
            {
                productItemRow["BatteryVoltage"] = System.DBNull.Value;
            }

            if (request.BatteryWattHour != null)
            {
                productItemRow["BatteryWattHour"] = request.BatteryWattHour;
            }
            else
            {
                productItemRow["BatteryWattHour"] = System.DBNull.Value;
            }


            if (StringHelper.IsNotNull(request.BatteryChargingTime))
            {
                productItemRow["BatteryChargingTime"] = request.BatteryChargingTime.Trim();
            }

            if (StringHelper.IsNotNull(request.BatteryLifeTime))
            {
                productItemRow["BatteryLifeTime"] = request.BatteryLifeTime.Trim();
            }

            if (StringHelper.IsNotNull(request.BatteryChargingInstruct))
            {
                productItemRow["BatteryChargingInstruct"] = request.BatteryChargingInstruct.Trim();
            }

            if (StringHelper.IsNotNull(request.BatteryQualify))
            {
                productItemRow["BatteryQualify"] = request.BatteryQualify.Trim();
            }

            if (request.BatteryNumber != null)
            {
                productItemRow["BatteryNumber"] = request.BatteryNumber;
            }
            else
            {
                productItemRow["BatteryNumber"] = System.DBNull.Value;
            }

            if (StringHelper.IsNotNull(request.QCMethod))
            {
                productItemRow["QCMethod"] = request.QCMethod;
            }

            if (StringHelper.IsNotNull(request.QCPrecautions))
            {
                productItemRow["QCPrecautions"] = request.QCPrecautions.Trim();
            }

            if (StringHelper.IsNotNull(request.CertifyCategory))
            {
                productItemRow["CertifyCategory"] = request.CertifyCategory.Trim();
            }

            if (StringHelper.IsNotNull(request.CategoryAuditInvolved))
            {
                productItemRow["CategoryAuditInvolved"] = request.CategoryAuditInvolved.Trim();
            }

            if (StringHelper.IsNotNull(request.CategoryAuditCertify))
            {
                productItemRow["CategoryAuditCertify"] = request.CategoryAuditCertify.Trim();
            }

            if (StringHelper.IsNotNull(request.QSCertify))
            {
                productItemRow["QSCertify"] = request.QSCertify.Trim();
            }

            if (StringHelper.IsNotNull(request.FactoryCertify))
            {
                productItemRow["FactoryCertify"] = request.FactoryCertify.Trim();
            }

            if (StringHelper.IsNotNull(request.OtherCertify))
            {
                productItemRow["OtherCertify"] = request.OtherCertify.Trim();
            }

            if (StringHelper.IsNotNull(request.Certifications))
            {
                productItemRow["Certifications"] = request.Certifications;
            }

            #region 包材知识产权
            // Each posted IP record becomes a row under the new product. Its appendixes become
            // rows whose PRecordID is that IP row's new RecordID, forming a two-level chain.
            if (request.IPRInfoList.Count > 0)
            {
                DefaultFunction.SetDefaultValueInDataColumn(ds.Tables["BizProductIPRInfo"].Columns);
                DefaultFunction.SetDefaultValueInDataColumn(ds.Tables["BizProductIPRAppendix"].Columns);
                foreach (BizProductIPRInfo iprInfo in request.IPRInfoList)
                {
                    DataRow iprInfoRow = ds.Tables["BizProductIPRInfo"].NewRow();
                    ds.Tables["BizProductIPRInfo"].Rows.Add(iprInfoRow);

                    iprInfoRow["RecordID"] = DefaultFunction.GetGuid();
                    iprInfoRow["PRecordID"] = productItemRow["RecordID"];
                    iprInfoRow["Country"] = iprInfo.Country?.Trim();
                    iprInfoRow["Type"] = iprInfo.Type;
                    iprInfoRow["TrademarkInfo"] = iprInfo.TrademarkInfo?.Trim();
                    iprInfoRow["PatentNumber"] = iprInfo.PatentNumber?.Trim();
                    iprInfoRow["InputUserID"] = authResponse.UserID;
                    iprInfoRow["InputDate"] = DateTime.Now;
                    iprInfoRow["UpdateUserID"] = authResponse.UserID;
                    iprInfoRow["UpdateDate"] = DateTime.Now;

                    if (iprInfo.Appendixes.Count > 0)
                    {
                        foreach (BizProductIPRAppendix appendix in iprInfo.Appendixes)
                        {
                            DataRow appendixRow = ds.Tables["BizProductIPRAppendix"].NewRow();
                            ds.Tables["BizProductIPRAppendix"].Rows.Add(appendixRow);

                            appendixRow["RecordID"] = DefaultFunction.GetGuid();
                            appendixRow["PRecordID"] = iprInfoRow["RecordID"];
                            appendixRow["AppendixName"] = appendix.AppendixName;
                            appendixRow["AppendixUrl"] = appendix.AppendixUrl;
                            appendixRow["InputUserID"] = authResponse.UserID;
                            appendixRow["InputDate"] = DateTime.Now;
                        }
                    }
                }
            }
            #endregion

            // The whole DataSet, with the rewritten main row and every added child row, is saved
            // in one call; a failure returns its message under code 104.
            ReturnResponse response = new ProductManageBussiness(authResponse).ProductItemAdd(ds);

            if (!response.IsSuccess)
            {
                returnResponse.MessageCode = 104;
                returnResponse.MessageContent = response.MessageData.ToString();
                return returnResponse.GetResponse();
            }

            // Data is not assigned on this path, so success carries the default long value.
            return returnResponse.GetResponse();
        }
    }
}
