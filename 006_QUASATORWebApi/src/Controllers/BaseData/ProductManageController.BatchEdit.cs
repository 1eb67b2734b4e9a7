/*
 * Handles the batch edit of products and lists the data items offered for product import updates.
 * BatchEditProduct resolves the caller's token and requires at least one selected row key. It then
 * runs ValidateBatchEditProductRequest, and only if that returns no messages does it copy the
 * request's string fields into one ProductItem. That item and the selected keys go to
 * ProductManageBussiness.BatchEditProduct. Validation has to come first because most numeric
 * fields are later read with decimal.Parse or int.Parse, which throw on text the checks reject.
 * GetImportUpdateCheckItemList simply wraps the business layer's item list in a DataListResponse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using QUASATOR.Business.BaseData;
using QUASATOR.Model;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.BaseData.Request;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using System.Text.RegularExpressions;

namespace QUASATOR.WebApi.Controllers.BaseData
{
    public partial class ProductManageController : BaseController
    {
        /// <summary>
        /// 批量修改产品
        /// </summary>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "101002")]
        public IHttpActionResult BatchEditProduct(BatchEditRequest request)
        {
            // The generic argument is long, but this method never assigns Data, so a successful
            // call returns the response with no message code set here.
            var response = new ReturnResponse<long>();
            // An unresolvable token aborts the request with a TokenException before any input is
            // examined.
            TokenResponse token = this.authBussiness.GetTokenResponse(this.Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            // A null or empty key list is rejected with code 104 before validation, so no
            // ProductItem is built for an edit that would touch nothing.
            if (request.SelectedRowKeys == null || request.SelectedRowKeys.Count == 0)
            {
                response.MessageCode = 104;
                response.MessageContent = "请选择需要修改的记录";
                return response.GetResponse();
            }
            // The validator collects every failure instead of stopping at the first one, so a
            // single response can report all bad fields together.
            List<string> validateMsgs = ValidateBatchEditProductRequest(request);
            if (validateMsgs.Count > 0)
            {
                response.MessageCode = 104;
                // With two failures the content reads prefix, "<br>", first message, "<br>",
                // second message, which suits display as HTML.
                response.MessageContent = "修改失败：<br>" + string.Join("<br>", validateMsgs.ToArray());
                return response.GetResponse();
            }
            // One ProductItem carries the same values for every selected key. Each numeric field
            // is set only when its request value passes StringHelper.IsNotNull, and otherwise
            // keeps the value ProductItem starts with.
            ProductItem model = new ProductItem();
            model.ProductTypeCode = request.ProductTypeCode;
            model.DefaultShipping = request.DefaultShipping;
            model.VendorID = request.VendorID;
            model.StoreID = request.StoreID;
            // Status is not among the fields ValidateBatchEditProductRequest checks, so int.Parse
            // here receives the raw request text.
            if (StringHelper.IsNotNull(request.Status))
            {
                model.Status = int.Parse(request.Status);
            }
            model.DeptCode = request.DeptCode;
            // The untrimmed value is parsed here although the validator tested the trimmed one.
            // decimal.Parse(string) uses NumberStyles.Number, which allows leading and trailing
            // white space, so " 2.5 " still parses to 2.5.
            if (StringHelper.IsNotNull(request.NetWeight))
            {
                model.NetWeight = decimal.Parse(request.NetWeight);
            }
            model.WeightUnitCode = request.WeightUnitCode;
            model.ABCCode = request.ABCCode;
            model.PurchaseUserID = request.PurchaseUserID;
            if (StringHelper.IsNotNull(request.Length))
            {
                model.Length = decimal.Parse(request.Length);
            }
            if (StringHelper.IsNotNull(request.PackageLength))
            {
                model.PackageLength = decimal.Parse(request.PackageLength);
            }
            if (StringHelper.IsNotNull(request.Width))
            {
                model.Width = decimal.Parse(request.Width);
            }
            if (StringHelper.IsNotNull(request.PackageWidth))
            {
                model.PackageWidth = decimal.Parse(request.PackageWidth);
            }
            if (StringHelper.IsNotNull(request.Height))
            {
                model.Height = decimal.Parse(request.Height);
            }
            if (StringHelper.IsNotNull(request.PackageHeight))
            {
                model.PackageHeight = decimal.Parse(request.PackageHeight);
            }
            // Text fields are trimmed so that stored values match the trimmed lengths the
            // validator measured. A null request value stays null rather than becoming an empty
            // string.
            model.CName = request.CName == null ? null : request.CName.Trim();
            model.Specs = request.Specs == null ? null : request.Specs.Trim();
            model.VendorSKU = request.VendorSKU == null ? null : request.VendorSKU.Trim();
            model.UnitCode = request.UnitCode;
            if (StringHelper.IsNotNull(request.PurchasePriceRMB))
            {
                model.PurchasePriceRMB = decimal.Parse(request.PurchasePriceRMB);
            }
            if (StringHelper.IsNotNull(request.PurchasePriceUSD))
            {
                model.PurchasePriceUSD = decimal.Parse(request.PurchasePriceUSD);
            }
            if (StringHelper.IsNotNull(request.BuyPrice))
            {
                model.BuyPrice = decimal.Parse(request.BuyPrice);
            }
            if (StringHelper.IsNotNull(request.BuyPriceUSD))
            {
                model.BuyPriceUSD = decimal.Parse(request.BuyPriceUSD);
            }
            if (StringHelper.IsNotNull(request.PackagingCost))
            {
                // The request's PackagingCost maps onto the model member packaging_cost, whose
                // name differs in style from the other members.
                model.packaging_cost = decimal.Parse(request.PackagingCost);
            }
            if (StringHelper.IsNotNull(request.TaxRebateRate))
            {
                model.TaxRebateRate = decimal.Parse(request.TaxRebateRate);
            }
            model.Brand = request.Brand == null ? null : request.Brand.Trim();
            model.Model = request.Model == null ? null : request.Model.Trim();
            model.Material = request.Material == null ? null : request.Material.Trim();
            model.HSCODE = request.HSCODE == null ? null : request.HSCODE.Trim();
            model.CustomsTitleEN = request.CustomsTitleEN == null ? null : request.CustomsTitleEN.Trim();
            model.CustomsTitleCN = request.CustomsTitleCN == null ? null : request.CustomsTitleCN.Trim();
            model.ProductUse = request.ProductUse == null ? null : request.ProductUse.Trim();
            if (StringHelper.IsNotNull(request.DeclaredWeight))
            {
                model.DeclaredWeight = decimal.Parse(request.DeclaredWeight);
            }
            model.LengthUnitCode = request.LengthUnitCode;
            model.BoxGauge = request.BoxGauge == null ? null : request.BoxGauge.Trim();
            if (StringHelper.IsNotNull(request.BoxWeight))
            {
                model.BoxWeight = decimal.Parse(request.BoxWeight);
            }
            // PackingQty is the one integer field that is validated. The validator's regex
            // requires digits only, with at least one non-zero digit, so "0" never reaches
            // int.Parse and "007" parses to 7.
            if (StringHelper.IsNotNull(request.PackingQty))
            {
                model.PackingQty = int.Parse(request.PackingQty);
            }
            if (StringHelper.IsNotNull(request.GrossWeight))
            {
                model.GrossWeight = decimal.Parse(request.GrossWeight);
            }
            model.EnglishMaterial = request.EnglishMaterial == null ? null : request.EnglishMaterial.Trim();
            // The updating user comes from the resolved token and not from the request body, so
            // the caller cannot choose it.
            model.UpdateUserID = token.UserID;
            ProductManageBussiness bll = new ProductManageBussiness(token);
            // The business object gets both the token and the model. The whole key list is passed
            // in one call, so the edit of all selected rows happens inside BatchEditProduct.
            ReturnResponse skuResponse = bll.BatchEditProduct(model, request.SelectedRowKeys);
            if (!skuResponse.IsSuccess)
            {
                response.MessageCode = 104;
                // On failure the business layer's MessageData is converted to text and returned
                // under the same code 104 used for validation errors.
                response.MessageContent = skuResponse.MessageData.ToString();
                return response.GetResponse();
            }
            return response.GetResponse();
        }
        /// <summary>
        /// 验证批量修改产品参数
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private List<string> ValidateBatchEditProductRequest(BatchEditRequest request)
        {
            // Each rule adds at most one message, and fields that fail StringHelper.IsNotNull are
            // skipped entirely, so an empty request yields an empty list.
            List<string> strMsg = new List<string>();
            // Every numeric rule follows the same pattern. The trimmed value must match digits
            // with an optional fractional part and then must not parse to zero, and both failures
            // add the same message.
            if (StringHelper.IsNotNull(request.NetWeight))
            {
                // The pattern accepts "12" and "3.5" but rejects "-1", "1.", ".5" and "1e3", so
                // negative values and exponent notation never reach decimal.Parse.
                if (Regex.IsMatch(request.NetWeight.Trim(), @"^[0-9]+(\.[0-9]+)?$"))
                {
                    // Zero in any spelling is caught after the regex passes. For example, "0.00"
                    // matches the pattern and decimal.Parse turns it into 0, so it gets the same
                    // message as a malformed value.
                    if (decimal.Parse(request.NetWeight.Trim()) == 0)
                    {
                        strMsg.Add("净重 必须为大于0的正数");
                    }
                }
                else
                {
                    strMsg.Add("净重 必须为大于0的正数");
                }
            }
            if (StringHelper.IsNotNull(request.Length))
            {
                if (Regex.IsMatch(request.Length.Trim(), @"^[0-9]+(\.[0-9]+)?$"))
                {
                    if (decimal.Parse(request.Length.Trim()) == 0)
                    {
                        strMsg.Add("长度 必须为大于0的正数");
                    }
                }
                else
                {
                    strMsg.Add("长度 必须为大于0的正数");
                }
            }
            if (StringHelper.IsNotNull(request.PackageLength))
            {
                if (Regex.IsMatch(request.PackageLength.Trim(), @"^[0-9]+(\.[0-9]+)?$"))
                {
                    if (decimal.Parse(request.PackageLength.Trim()) == 0)
                    {
                        strMsg.Add("包装长度 必须为大于0的正数");
                    }
                }
                else
                {
                    strMsg.Add("包装长度 必须为大于0的正数");
                }
            }
            if (StringHelper.IsNotNull(request.Width))
            {
                if (Regex.IsMatch(request.Width.Trim(), @"^[0-9]+(\.[0-9]+)?$"))
                {
                    if (decimal.Parse(request.Width.Trim()) == 0)
                    {
                        strMsg.Add("宽度 必须为大于0的正数");
                    }
                }
                else
                {
                    strMsg.Add("宽度 必须为大于0的正数");
                }
            }
            if (StringHelper.IsNotNull(request.PackageWidth))
            {
                if (Regex.IsMatch(request.PackageWidth.Trim(), @"^[0-9]+(\.[0-9]+)?$"))
                {
                    if (decimal.Parse(request.PackageWidth.Trim()) == 0)
                    {
                        strMsg.Add("包装宽度 必须为大于0的正数");
                    }
                }
                else
                {
                    strMsg.Add("包装宽度 必须为大于0的正数");
                }
            }
            if (StringHelper.IsNotNull(request.Height))
            {
                if (Regex.IsMatch(request.Height.Trim(), @"^[0-9]+(\.[0-9]+)?$"))
                {
                    if (decimal.Parse(request.Height.Trim()) == 0)
                    {
                        strMsg.Add("高度 必须为大于0的正数");
                    }
                }
                else
                {
                    strMsg.Add("高度 必须为大于0的正数");
                }
            }
            if (StringHelper.IsNotNull(request.PackageHeight))
            {
                if (Regex.IsMatch(request.PackageHeight.Trim(), @"^[0-9]+(\.[0-9]+)?$"))
                {
                    if (decimal.Parse(request.PackageHeight.Trim()) == 0)
                    {
                        strMsg.Add("包装高度 必须为大于0的正数");
                    }
                }
                else
                {
                    strMsg.Add("包装高度 必须为大于0的正数");
                }
            }
            // Text limits are measured after trimming and use a strict greater-than comparison. A
            // 500-character name passes and 501 characters fails, while surrounding spaces never
            // count toward the limit.
            if (StringHelper.IsNotNull(request.CName) && request.CName.Trim().Length > 500)
            {
                strMsg.Add("产品名称 必须小于500长度");
            }
            if (StringHelper.IsNotNull(request.Specs) && request.Specs.Trim().Length > 500)
            {
                strMsg.Add("规格 必须小于500长度");
            }
            if (StringHelper.IsNotNull(request.VendorSKU) && request.VendorSKU.Trim().Length > 100)
            {
                strMsg.Add("供应商料号 必须小于100长度");
            }
            // Price and cost fields use the same positive-decimal rule as the dimensions, so a
            // batch edit cannot set any of them to zero through this endpoint.
            if (StringHelper.IsNotNull(request.PurchasePriceRMB))
            {
                if (Regex.IsMatch(request.PurchasePriceRMB.Trim(), @"^[0-9]+(\.[0-9]+)?$"))
                {
                    if (decimal.Parse(request.PurchasePriceRMB.Trim()) == 0)
                    {
                        strMsg.Add("采购价RMB 必须为大于0的正数");
                    }
                }
                else
                {
                    strMsg.Add("采购价RMB 必须为大于0的正数");
                }
            }
            if (StringHelper.IsNotNull(request.PurchasePriceUSD))
            {
                if (Regex.IsMatch(request.PurchasePriceUSD.Trim(), @"^[0-9]+(\.[0-9]+)?$"))
                {
                    if (decimal.Parse(request.PurchasePriceUSD.Trim()) == 0)
                    {
                        strMsg.Add("采购价USD 必须为大于0的正数");
                    }
                }
                else
                {
                    strMsg.Add("采购价USD 必须为大于0的正数");
                }
            }
            if (StringHelper.IsNotNull(request.BuyPrice))
            {
                if (Regex.IsMatch(request.BuyPrice.Trim(), @"^[0-9]+(\.[0-9]+)?$"))
                {
                    if (decimal.Parse(request.BuyPrice.Trim()) == 0)
                    {
                        strMsg.Add("产品成本RMB 必须为大于0的正数");
                    }
                }
                else
                {
                    strMsg.Add("产品成本RMB 必须为大于0的正数");
                }
            }
            if (StringHelper.IsNotNull(request.BuyPriceUSD))
            {
                if (Regex.IsMatch(request.BuyPriceUSD.Trim(), @"^[0-9]+(\.[0-9]+)?$"))
                {
                    if (decimal.Parse(request.BuyPriceUSD.Trim()) == 0)
                    {
                        strMsg.Add("产品成本USD 必须为大于0的正数");
                    }
                }
                else
                {
                    strMsg.Add("产品成本USD 必须为大于0的正数");
                }
            }
            if (StringHelper.IsNotNull(request.PackagingCost))
            {
                if (Regex.IsMatch(request.PackagingCost.Trim(), @"^[0-9]+(\.[0-9]+)?$"))
                {
                    if (decimal.Parse(request.PackagingCost.Trim()) == 0)
                    {
                        strMsg.Add("包装成本 必须为大于0的正数");
                    }
                }
                else
                {
                    strMsg.Add("包装成本 必须为大于0的正数");
                }
            }
            // TaxRebateRate has only the non-zero positive decimal check and no upper bound, so
            // for example "150" passes.
            if (StringHelper.IsNotNull(request.TaxRebateRate))
            {
                if (Regex.IsMatch(request.TaxRebateRate.Trim(), @"^[0-9]+(\.[0-9]+)?$"))
                {
                    if (decimal.Parse(request.TaxRebateRate.Trim()) == 0)
                    {
                        strMsg.Add("退税率 必须为大于0的正数");
                    }
                }
                else
                {
                    strMsg.Add("退税率 必须为大于0的正数");
                }
            }
            // Brand has the tightest text limit in this method, 25 characters after trimming.
            if (StringHelper.IsNotNull(request.Brand) && request.Brand.Trim().Length > 25)
            {
                strMsg.Add("品牌 必须小于25长度");
            }
            if (StringHelper.IsNotNull(request.Model) && request.Model.Trim().Length > 200)
            {
                strMsg.Add("型号 必须小于200长度");
            }
            if (StringHelper.IsNotNull(request.Material) && request.Material.Trim().Length > 100)
            {
                strMsg.Add("材质 必须小于100长度");
            }
            if (StringHelper.IsNotNull(request.HSCODE) && request.HSCODE.Trim().Length > 50)
            {
                strMsg.Add("海关编码 必须小于50长度");
            }
            if (StringHelper.IsNotNull(request.CustomsTitleEN) && request.CustomsTitleEN.Trim().Length > 200)
            {
                strMsg.Add("报关英文名称 必须小于200长度");
            }
            if (StringHelper.IsNotNull(request.CustomsTitleCN) && request.CustomsTitleCN.Trim().Length > 200)
            {
                strMsg.Add("报关中文名称 必须小于200长度");
            }
            if (StringHelper.IsNotNull(request.ProductUse) && request.ProductUse.Trim().Length > 500)
            {
                strMsg.Add("用途 必须小于500长度");
            }
            // DeclaredWeight, BoxWeight and GrossWeight use the positive-decimal rule. The message
            // texts name grams for the declared weight and kilograms for the box weight.
            if (StringHelper.IsNotNull(request.DeclaredWeight))
            {
                if (Regex.IsMatch(request.DeclaredWeight.Trim(), @"^[0-9]+(\.[0-9]+)?$"))
                {
                    if (decimal.Parse(request.DeclaredWeight.Trim()) == 0)
                    {
                        strMsg.Add("报关重量(g) 必须为大于0的正数");
                    }
                }
                else
                {
                    strMsg.Add("报关重量(g) 必须为大于0的正数");
                }
            }
            if (StringHelper.IsNotNull(request.BoxGauge) && request.BoxGauge.Trim().Length > 50)
            {
                strMsg.Add("产品箱规 必须小于50长度");
            }
            if (StringHelper.IsNotNull(request.BoxWeight))
            {
                if (Regex.IsMatch(request.BoxWeight.Trim(), @"^[0-9]+(\.[0-9]+)?$"))
                {
                    if (decimal.Parse(request.BoxWeight.Trim()) == 0)
                    {
                        strMsg.Add("包装箱重(kg) 必须为大于0的正数");
                    }
                }
                else
                {
                    strMsg.Add("包装箱重(kg) 必须为大于0的正数");
                }
            }
            if (StringHelper.IsNotNull(request.GrossWeight))
            {
                if (Regex.IsMatch(request.GrossWeight.Trim(), @"^[0-9]+(\.[0-9]+)?$"))
                {
                    if (decimal.Parse(request.GrossWeight.Trim()) == 0)
                    {
                        strMsg.Add("运输重量(毛重) 必须为大于0的正数");
                    }
                }
                else
                {
                    strMsg.Add("运输重量(毛重) 必须为大于0的正数");
                }
            }
            // Unlike the decimal fields, PackingQty has a single pattern that both forbids a
            // fractional part and rules out all-zero values such as "0" or "000".
            if (StringHelper.IsNotNull(request.PackingQty) && !Regex.IsMatch(request.PackingQty.Trim(), @"^[0-9]*[1-9][0-9]*$"))
            {
                strMsg.Add("装箱数量 必须为正整数");
            }
            // EnglishMaterial is capped at 64 trimmed characters, the last length rule checked.
            if (StringHelper.IsNotNull(request.EnglishMaterial) && request.EnglishMaterial.Trim().Length > 64)
            {
                strMsg.Add("英文材质 必须小于64长度");
            }
            // The messages come back in the fixed order of the checks above, which is also the
            // order in which BatchEditProduct joins them into the response.
            return strMsg;
        }
        /// <summary>
        /// 获取可用于产品资料导入更新的数据项
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [ModulePrivilegeAuthorize(ModulesID = "101007")]
        public IHttpActionResult GetImportUpdateCheckItemList()
        {
            // The endpoint takes no arguments and reads no token itself. The module privilege
            // attribute on the method is the only access gate visible in this file.
            var response = new ReturnResponse<DataListResponse<ImportUpdateCheckItem>>();
            // The business object is created without a token here, unlike the batch edit path,
            // which passes the caller's token in.
            var bll = new ProductManageBussiness();
            // The business layer's list is wrapped unchanged in a DataListResponse, and it is sent
            // back without any success check or message code.
            var retList = new DataListResponse<ImportUpdateCheckItem>()
            {
                List = bll.GetImportUpdateCheckItemList(),
            };
            response.Data = retList;
            return response.GetResponse();
        }
    }
}
