/*
 * Reads one ASIN's catalog data from the Amazon Selling Partner API and flattens it into listing
 * models wrapped in AjaxResult. Public methods either look up a seller account by SellerID and
 * authorize it, or take an account directly. They then send a catalog-item request with
 * includedData set to attributes or images. The raw JSON is deserialized into
 * GetCatalogItemResponse, and a private mapper copies the first value of each attribute, or the
 * widest image per variant, into AmazonListingAttributes or AmazonListingImg. Unit names are
 * normalized through the shared static dictionaries filled by the constructor, and failures are
 * reported through Msg instead of thrown.
 */
using AmazonSPAPISDK.Request;
using Newtonsoft.Json;
using QUASATOR.Model;
using QUASATOR.Model.Listing;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUASATOR.Business.Helper
{
    /// <summary>
    /// Each instance carries the caller's token, which every account lookup passes on to
    /// Amazon_AccountBusiness.
    /// </summary>
    public class AmazonListingSPAPIHelper : BaseBussiness
    {
        /// <summary>
        /// These maps are static and shared by every instance. The constructor fills them, and the
        /// ContainsKey guards stop a second instance from adding a duplicate key. Concurrent first
        /// construction is serialized by a lock, because Dictionary is not thread-safe.
        /// </summary>
        static Dictionary<string, string> lengthDict = new Dictionary<string, string>();
        static Dictionary<string, string> weightDict = new Dictionary<string, string>();
        static readonly object unitDictLock = new object();
        /// <summary>
        /// Adds each unit mapping only when it is missing, so building many helpers leaves one
        /// entry per key. It then stores the token used for later account lookups.
        /// </summary>
        public AmazonListingSPAPIHelper(TokenResponse token)
        {
            lock (unitDictLock)
            {
            // Keys are lower-case because the mappers lower-case the unit from the API before
            // matching it.
            if (weightDict == null || !weightDict.ContainsKey("kilogram")) weightDict.Add("kilogram", "KG");
            if (weightDict == null || !weightDict.ContainsKey("kilograms")) weightDict.Add("kilograms", "KG");
            if (weightDict == null || !weightDict.ContainsKey("pound")) weightDict.Add("pound", "LB");
            if (weightDict == null || !weightDict.ContainsKey("pounds")) weightDict.Add("pounds", "LB");
            if (weightDict == null || !weightDict.ContainsKey("milligram")) weightDict.Add("milligram", "MG");
            if (weightDict == null || !weightDict.ContainsKey("milligrams")) weightDict.Add("milligrams", "MG");
            if (weightDict == null || !weightDict.ContainsKey("grams")) weightDict.Add("grams", "GR");

            if (lengthDict == null || !lengthDict.ContainsKey("millimetre")) lengthDict.Add("millimetre", "MM");
            if (lengthDict == null || !lengthDict.ContainsKey("millimetres")) lengthDict.Add("millimetres", "MM");
            if (lengthDict == null || !lengthDict.ContainsKey("centimetre")) lengthDict.Add("centimetre", "CM");
            if (lengthDict == null || !lengthDict.ContainsKey("centimeters")) lengthDict.Add("centimeters", "CM");
            if (lengthDict == null || !lengthDict.ContainsKey("decimetre")) lengthDict.Add("decimetre", "DM");
            if (lengthDict == null || !lengthDict.ContainsKey("decimetres")) lengthDict.Add("decimetres", "DM");
            if (lengthDict == null || !lengthDict.ContainsKey("metre")) lengthDict.Add("metre", "M");
            if (lengthDict == null || !lengthDict.ContainsKey("metres")) lengthDict.Add("metres", "M");
            if (lengthDict == null || !lengthDict.ContainsKey("inches")) lengthDict.Add("inches", "IN");
            if (lengthDict == null || !lengthDict.ContainsKey("feet")) lengthDict.Add("feet", "FT");
            }
            tokenResponse = token;
        }

        /// <summary>
        /// Fetches only the attributes section for the ASIN through the seller's account and maps
        /// it. A null mapping gives the fixed failure message. Any exception, such as an unknown
        /// seller or a failed API call, is caught and its message goes into Msg, so callers check
        /// Status instead of catching.
        /// </summary>
        public AjaxResult<AmazonListingAttributes> GetAmazonListingAttributes(string SellerID, string ASIN)
        {
            AjaxResult<AmazonListingAttributes> ajaxResult = new AjaxResult<AmazonListingAttributes>();

            try
            {
                GetCatalogItemResponse response = getCatalogItemResponseBase(SellerID, ASIN, "attributes");
                AmazonListingAttributes rsp = new AmazonListingAttributes();
                rsp = getAmazonListingAttributes(response);
                if (rsp != null)
                {
                    // ASIN and SellerID are not part of the mapped attributes, so they are copied
                    // from the inputs.
                    rsp.ASIN = ASIN;
                    rsp.SellerID = SellerID;
                    ajaxResult.Status = true;
                    ajaxResult.Data = rsp;
                }
                else
                {
                    ajaxResult.Msg = "获取ASIN信息失败";
                }
            }
            catch (Exception ex)
            {
                ajaxResult.Msg = ex.Message;
            }
            return ajaxResult;
        }

        /// <summary>
        /// Returns null only when the response or its attributes is null. Otherwise it returns an
        /// object in which each field keeps its default when the matching attribute is absent.
        /// Multi-valued attributes use only their first entry; for example, two item_name values
        /// keep the first.
        /// </summary>
        private AmazonListingAttributes getAmazonListingAttributes(GetCatalogItemResponse response)
        {
            AmazonListingAttributes rsp = new AmazonListingAttributes();
            if (response != null && response.attributes != null && response.attributes != null)
            {
                if (response.attributes.item_name != null)
                {
                    rsp.item_name = response.attributes.item_name[0].value;

                }

                if (response.attributes.brand != null)
                {
                    rsp.Brand = response.attributes.brand[0].value;
                }

                // Bullet points fill BulletPoint1 to BulletPoint5 in list order; a sixth or later
                // entry is counted but not stored.
                if (response.attributes.bullet_point != null && response.attributes.bullet_point.Count > 0)
                {
                    int bp = 0;
                    foreach (var item in response.attributes.bullet_point)
                    {
                        if (bp == 0) rsp.BulletPoint1 = item.value;
                        if (bp == 1) rsp.BulletPoint2 = item.value;
                        if (bp == 2) rsp.BulletPoint3 = item.value;
                        if (bp == 3) rsp.BulletPoint4 = item.value;
                        if (bp == 4) rsp.BulletPoint5 = item.value;
                        bp++;
                    }
                }

                if (response.attributes.product_description != null)
                {
                    rsp.ProductDescription = response.attributes.product_description[0].value;
                }

                if (response.attributes.generic_keyword != null)
                {
                    rsp.SearchTerms = response.attributes.generic_keyword[0].value;
                }

                // Height, width and length come from the first dimensions entry, and the length's
                // unit alone is used as the unit for all three.
                if (response.attributes.item_dimensions != null && response.attributes.item_dimensions.Count > 0)
                {
                    rsp.Height = (decimal)response.attributes.item_dimensions[0].height.value;
                    rsp.Width = (decimal)response.attributes.item_dimensions[0].width.value;
                    rsp.Length = (decimal)response.attributes.item_dimensions[0].length.value;
                    rsp.LengthUnit = response.attributes.item_dimensions[0].length.unit;
                    // The unit is lower-cased before lookup; for example, "Centimeters" becomes
                    // "centimeters" and maps to CM. A unit not in lengthDict becomes an empty
                    // string.
                    rsp.LengthUnit = lengthDict.ContainsKey(rsp.LengthUnit.ToLower()) ? lengthDict[rsp.LengthUnit.ToLower()] : "";
                }
                if (response.attributes.item_package_weight != null && response.attributes.item_package_weight.Count > 0)
                {
                    rsp.PackageWeight = decimal.Parse(response.attributes.item_package_weight[0].value.ToString());
                    // Unlike lengths, an unmapped weight unit is kept as the API returned it. For
                    // example, "Pounds" maps to LB, while "ounces" stays "ounces".
                    rsp.PackageWeigthUnit = weightDict.ContainsKey(response.attributes.item_package_weight[0].unit.ToLower()) ? weightDict[response.attributes.item_package_weight[0].unit.ToLower()] : response.attributes.item_package_weight[0].unit;
                }
                if (response.attributes.item_weight != null && response.attributes.item_weight.Count > 0)
                {
                    rsp.Weight = decimal.Parse(response.attributes.item_weight[0].value.ToString());
                    rsp.WeigthUnit = weightDict.ContainsKey(response.attributes.item_weight[0].unit.ToLower()) ? weightDict[response.attributes.item_weight[0].unit.ToLower()] : response.attributes.item_weight[0].unit;
                }
                // Package dimensions follow the same rule as item dimensions: the first entry
                // only, with the length's unit standing for all three sides.
                if (response.attributes.item_package_dimensions != null && response.attributes.item_package_dimensions.Count > 0)
                {
                    rsp.PackageLength = (decimal)response.attributes.item_package_dimensions[0].length.value;
                    rsp.PackageWidth = (decimal)response.attributes.item_package_dimensions[0].width.value;
                    rsp.PackageHeight = (decimal)response.attributes.item_package_dimensions[0].height.value;
                    rsp.PackageLengthUnit = response.attributes.item_package_dimensions[0].length.unit;
                    rsp.PackageLengthUnit = lengthDict.ContainsKey(rsp.PackageLengthUnit.ToLower()) ? lengthDict[rsp.PackageLengthUnit.ToLower()] : "";
                }
            }
            else
            {
                rsp = null;
            }

            return rsp;
        }

        /// <summary>
        /// Looks up the seller's account and prepares its authorization before the request. An
        /// unknown SellerID throws, which the public callers catch into Msg.
        /// </summary>
        private GetCatalogItemResponse getCatalogItemResponseBase(string SellerID, string ASIN, string includedData)
        {
            Amazon_AccountNew bsmAccount = new Amazon_AccountBusiness(tokenResponse).GetAccount(SellerID);
            if (bsmAccount == null) throw new ArgumentNullException("无效的账号");
            // Authorization is set up here, before the account overload reads
            // SPAuthAccount.Service; that overload does not do this step itself.
            new Amazon_AccountBusiness(tokenResponse).InitAccountAuthorization(bsmAccount, false);

            return getCatalogItemResponseBase(bsmAccount, ASIN, includedData);
        }

        /// <summary>
        /// Builds a GetCatalogItem call with the ASIN in the path and marketplaceIds and
        /// includedData in the query. The response therefore holds only the requested section for
        /// the account's marketplace.
        /// </summary>
        private GetCatalogItemResponse getCatalogItemResponseBase(Amazon_AccountNew bsmAccount, string ASIN, string includedData)
        {
            List<AmazonSPAPISDK.BaseEntity.RequestParameter> p = new List<AmazonSPAPISDK.BaseEntity.RequestParameter>()
                {
                    new AmazonSPAPISDK.BaseEntity.RequestParameter("asin", ASIN, AmazonSPAPISDK.BaseEntity.EnumParametersType.Path),
                    new AmazonSPAPISDK.BaseEntity.RequestParameter("marketplaceIds", bsmAccount.MarketplaceId, AmazonSPAPISDK.BaseEntity.EnumParametersType.QueryStringParameter),
                    new AmazonSPAPISDK.BaseEntity.RequestParameter("includedData", includedData, AmazonSPAPISDK.BaseEntity.EnumParametersType.QueryStringParameter),
                };
            var response = bsmAccount.SPAuthAccount.Service
                .MakeRequest(AmazonSPAPISDK.BaseEntity.EnumRequestType.Catalog_Items_GetCatalogItem, typeof(AmazonSPAPISDK.Response.searchCatalogItemsResponse), p, null, null);
            // A response that is null or has no HTTP headers counts as no answer and yields null,
            // which the mappers turn into the failure message. When headers are present, an
            // unsuccessful call throws with the API's error info.
            if (response != null && response.HttpHeader != null && response.HttpHeader.Count > 0)
            {
                if (response.IsSuccess)
                {
                    JsonSerializerSettings setting = new JsonSerializerSettings()
                    {
                        NullValueHandling = NullValueHandling.Ignore
                    };
                    // The raw HttpResult text is deserialized into GetCatalogItemResponse rather
                    // than the SDK type passed to MakeRequest. NullValueHandling.Ignore leaves
                    // properties at their defaults where the JSON has null.
                    GetCatalogItemResponse item = JsonConvert.DeserializeObject<GetCatalogItemResponse>(response.HttpResult, setting);
                    return item;
                }
                else
                {
                    throw new Exception("获取ASIN最新信息失败:" + response.ErrorInfo?.ToString());
                }
            }

            return null;
        }

        /// <summary>
        /// Same flow as the SellerID overload, but it takes an account that was already looked up
        /// and skips lookup and authorization. SellerID is read from that account, and on exception
        /// Msg is a fixed text with the exception detail dropped.
        /// </summary>
        public AjaxResult<AmazonListingImg> GetAmazonListingImg(Amazon_AccountNew bsmAccount, string ASIN)
        {
            AjaxResult<AmazonListingImg> ajaxResult = new AjaxResult<AmazonListingImg>();

            try
            {
                AmazonListingImg rsp = new AmazonListingImg();

                GetCatalogItemResponse response = getCatalogItemResponseBase(bsmAccount, ASIN, "images");
                rsp = getAmazonListingImg(response);
                if (rsp != null)
                {
                    rsp.ASIN = ASIN;
                    rsp.SellerID = bsmAccount.SellerID;
                    ajaxResult.Status = true;
                    ajaxResult.Data = rsp;
                }
                else
                {
                    ajaxResult.Msg = "获取ASIN图片信息失败";
                }
            }
            catch (Exception)
            {
                ajaxResult.Msg = "获取ASIN信息发生异常";
            }
            return ajaxResult;
        }

        /// <summary>
        /// Reads only the first element of images. For each variant (MAIN, PT01 to PT08, SWCH) it
        /// keeps the link of the widest image; for example, MAIN images of width 500 and 1000 give
        /// the 1000 link. On equal widths the earlier image wins, because OrderByDescending is
        /// stable. A variant with no image leaves its field unset, and null is returned only when
        /// the response, its images, or the first entry's images is null.
        /// </summary>
        private AmazonListingImg getAmazonListingImg(GetCatalogItemResponse response)
        {
            AmazonListingImg rsp = new AmazonListingImg();
            if (response != null && response.images != null && response.images.First().images != null)
            {
                var main = response.images.First().images.Where(s => s.variant == "MAIN");
                if (main != null && main.Count() > 0)
                {
                    rsp.MAIN = main.OrderByDescending(s => s.width).First().link;
                }
                var pt01 = response.images.First().images.Where(s => s.variant == "PT01");
                if (pt01 != null && pt01.Count() > 0)
                {
                    rsp.PT01 = pt01.OrderByDescending(s => s.width).First().link;
                }
                var pt02 = response.images.First().images.Where(s => s.variant == "PT02");
                if (pt02 != null && pt02.Count() > 0)
                {
                    rsp.PT02 = pt02.OrderByDescending(s => s.width).First().link;
                }
                var pt03 = response.images.First().images.Where(s => s.variant == "PT03");
                if (pt03 != null && pt03.Count() > 0)
                {
                    rsp.PT03 = pt03.OrderByDescending(s => s.width).First().link;
                }
                var pt04 = response.images.First().images.Where(s => s.variant == "PT04");
                if (pt04 != null && pt04.Count() > 0)
                {
                    rsp.PT04 = pt04.OrderByDescending(s => s.width).First().link;
                }
                var pt05 = response.images.First().images.Where(s => s.variant == "PT05");
                if (pt05 != null && pt05.Count() > 0)
                {
                    rsp.PT05 = pt05.OrderByDescending(s => s.width).First().link;
                }
                var pt06 = response.images.First().images.Where(s => s.variant == "PT06");
                if (pt06 != null && pt06.Count() > 0)
                {
                    rsp.PT06 = pt06.OrderByDescending(s => s.width).First().link;
                }
                var pt07 = response.images.First().images.Where(s => s.variant == "PT07");
                if (pt07 != null && pt07.Count() > 0)
                {
                    rsp.PT07 = pt07.OrderByDescending(s => s.width).First().link;
                }
                var pt08 = response.images.First().images.Where(s => s.variant == "PT08");
                if (pt08 != null && pt08.Count() > 0)
                {
                    rsp.PT08 = pt08.OrderByDescending(s => s.width).First().link;
                }
                var swch = response.images.First().images.Where(s => s.variant == "SWCH");
                if (swch != null && swch.Count() > 0)
                {
                    // The SWCH variant is stored as SwatchImageURL rather than in a field named
                    // after the variant.
                    rsp.SwatchImageURL = swch.OrderByDescending(s => s.width).First().link;
                }
            }
            else
            {
                rsp = null;
            }

            return rsp;
        }

        /// <summary>
        /// Looks up and authorizes the account by SellerID, then maps images the same way as the
        /// account overload. On exception, Msg is the fixed text followed directly by the exception
        /// message.
        /// </summary>
        public AjaxResult<AmazonListingImg> GetAmazonListingImg(string SellerID, string ASIN)
        {
            AjaxResult<AmazonListingImg> ajaxResult = new AjaxResult<AmazonListingImg>();

            try
            {
                AmazonListingImg rsp = new AmazonListingImg();
                GetCatalogItemResponse response = getCatalogItemResponseBase(SellerID, ASIN, "images");
                rsp = getAmazonListingImg(response);
                if (rsp != null)
                {
                    rsp.ASIN = ASIN;
                    rsp.SellerID = SellerID;
                    ajaxResult.Status = true;
                    ajaxResult.Data = rsp;
                }
                else
                {
                    ajaxResult.Msg = "获取ASIN图片信息失败";
                }
            }
            catch (Exception ex)
            {
                ajaxResult.Msg = "获取ASIN信息发生异常"+ex.Message;
            }
            return ajaxResult;
        }
    }
}
