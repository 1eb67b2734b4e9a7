/*
 * Queries the Amazon MWS Products API for matching product data. The marketplace name picks the
 * service endpoint, and the account supplies the keys, seller, marketplace and auth token. The
 * item IDs go out as the ASIN list of one GetMatchingProduct request, and that request's result
 * list is returned.
 */
using System;
using System.Collections.Generic;
using QUASATOR.Common;
using vm = QUASATOR.Model;
using Newtonsoft.Json.Linq;
using QUASATOR.Model.SystemManage;
using QUASATOR.Business.AmazonAPI;
using MarketplaceWebServiceProducts;
using MarketplaceWebServiceProducts.Model;

namespace QUASATOR.Business.AmazonAPI
{
    public class MWSProducts:BaseBussiness
    {
        /// <summary>
        /// 根据ItemID获取商品Product属性
        /// </summary>
        public static List<MarketplaceWebServiceProducts.Model.GetMatchingProductResult> FetchProductAttrForItem(List<string> itemID, QUASATOR.Model.SystemManage.Amazon_Account account, string MarketPlaceName)
        {
		
            string appName = "";
            string appVersion = "2011-1-1";
            // The endpoint comes from the marketplace name alone, while the marketplace ID in the
            // request comes from the account.
            string configServiceULR = BaseBussiness.GetProductWebserviceURLByMarketPlaceName(MarketPlaceName);
            MarketplaceWebServiceProductsConfig pConfig = new MarketplaceWebServiceProductsConfig();
            pConfig.ServiceURL = configServiceULR;
            pConfig.SetUserAgent(appName, appVersion);
            // The client signs its calls with the account's access key and secret key.
            MarketplaceWebServiceProductsClient client = new MarketplaceWebServiceProductsClient(appName, appVersion, account.AccessKeyId, account.SecretAccessKey, pConfig);
            try
            {
				MarketplaceWebServiceProducts.Model.GetMatchingProductRequest request = new MarketplaceWebServiceProducts.Model.GetMatchingProductRequest();
                MarketplaceWebServiceProducts.Model.ASINListType asinList = new MarketplaceWebServiceProducts.Model.ASINListType();
                // The caller's list becomes the ASIN list itself, so each item ID is sent as an
                // ASIN.
                asinList.ASIN = itemID;
                request.ASINList = asinList;
                request.SellerId= account.MerchantId;
                request.MarketplaceId = account.MarketplaceId;
                request.MWSAuthToken = account.MWSAuthToken;
                GetMatchingProductResponse response = client.GetMatchingProduct(request);
                return response.GetMatchingProductResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }
    }
}
