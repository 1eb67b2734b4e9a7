/*
 * Maps each request type to an HTTP verb and a URL template appended to the base URL it is given,
 * for RequestAmazonSPApi to fill in. Templates hold lowercase {name} placeholders that Path
 * parameters replace. None of them contains a '?', so query values always start a fresh query
 * string. The verb chosen here also decides, in RequestAmazonSPApi, whether a body object becomes
 * query pairs (GET) or JSON (POST, PUT).
 */
using AmazonSPAPISDK.BaseEntity;

namespace AmazonSPAPISDK
{
    /// <summary>
    /// AmazonSPAPISDK接口请求类
    /// </summary>
    public class AmazonSPApiBase
    {
        /// <summary>
        /// 获取API请求Url与方式
        /// </summary>
        /// <param name="requestType"></param>
        /// <param name="apiUrl"></param>
        /// <returns></returns>
        public static RequestUrlMethodBase GetRequestUrl(EnumRequestType requestType, string apiUrl)
        {
            // Stays null for any request type without a case, and RequestAmazonSPApi then fails on
            // the null result unless the caller supplied an override URL.
            RequestUrlMethodBase reqUrlbase = null;

            switch (requestType)
            {
                case EnumRequestType.Orders: //获取订单
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/orders/v0/orders");
                    break;
                case EnumRequestType.Order: //根据订单ID获取订单
                    // Placeholders are all lowercase because RequestAmazonSPApi lowercases path
                    // parameter names before matching, so a parameter named OrderId or orderId
                    // fills {orderid}.
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/orders/v0/orders/{orderid}");
                    break;
                case EnumRequestType.OrderItems: //根据订单ID获取订单条目
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/orders/v0/orders/{orderid}/orderItems");
                    break;
                case EnumRequestType.OrderBuyerInfo: //根据订单ID获取订单买家信息
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/orders/v0/orders/{orderid}/buyerInfo");
                    break;
                case EnumRequestType.OrderAddress: //根据订单ID获取订单买家地址
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/orders/v0/orders/{orderid}/address");
                    break;
                case EnumRequestType.OrderItemsBuyerInfo: //根据订单ID获取订单条目买家信息
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/orders/v0/orders/{orderid}/orderItems/buyerInfo");
                    break;
                case EnumRequestType.CreateReport: //创建报告
                    // CreateReport and GetReports share one path and differ only by verb: POST
                    // sends the request object as JSON, while GET flattens it into the query
                    // string.
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Post, apiUrl + "/reports/2020-09-04/reports");
                    break;
                case EnumRequestType.GetReport: //获取报告
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/reports/2020-09-04/reports/{reportid}");
                    break;
                case EnumRequestType.GetReportDocument: //获取报告文档
                    // A path parameter named reportdocumentid, in any case, fills this
                    // placeholder; the value is trimmed and escaped first.
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/reports/2020-09-04/documents/{reportdocumentid}");
                    break;
                case EnumRequestType.GetReports: //获取报告
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/reports/2020-09-04/reports");
                    break;
                case EnumRequestType.CreateFeedDocument: //FEED上传文档
                    // CreateFeedDocument posts to the documents collection, while GetFeedDocument
                    // reads one document by id under the same prefix.
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Post, apiUrl + "/feeds/2020-09-04/documents");
                    break;
                case EnumRequestType.CreateFeed: //创建FEED
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Post, apiUrl + "/feeds/2020-09-04/feeds");
                    break;
                case EnumRequestType.GetFeed: //获取FEED
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/feeds/2020-09-04/feeds/{feedid}");
                    break;
                case EnumRequestType.GetFeedDocument: //获取FEED文档处理后的结果
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/feeds/2020-09-04/documents/{feeddocumentid}");
                    break;
                case EnumRequestType.CreateRestrictedDataToken: //RDT
                    // GetRDTToken relies on this entry; being a POST, its body goes out as JSON.
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Post, apiUrl + "/tokens/2021-03-01/restrictedDataToken");
                    break;
                case EnumRequestType.createUnexpectedProblem:
                    // The placeholder here is {amazonorderid}, not {orderid}, so the path
                    // parameter for this call needs that name.
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Post, apiUrl + "/messaging/v1/orders/{amazonorderid}/messages/unexpectedProblem");
                    break;
                case EnumRequestType.createFulfillmentOrder:
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Post, apiUrl + "/fba/outbound/2020-07-01/fulfillmentOrders");
                    break;
                case EnumRequestType.getFulfillmentOrder:
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/fba/outbound/2020-07-01/fulfillmentOrders/{sellerfulfillmentorderid}");
                    break;
                case EnumRequestType.updateFulfillmentOrder:
                    // Update and cancel both use PUT, so their bodies are sent as JSON; cancel
                    // appends /cancel to the same resource path.
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Put, apiUrl + "/fba/outbound/2020-07-01/fulfillmentOrders/{sellerfulfillmentorderid}");
                    break;
                case EnumRequestType.cancelFulfillmentOrder:
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Put, apiUrl + "/fba/outbound/2020-07-01/fulfillmentOrders/{sellerfulfillmentorderid}/cancel");
                    break;
                case EnumRequestType.GetShipments:
                    // GetShipments and GetShipmentItems have no placeholders and take every filter
                    // as query parameters or flattened body properties.
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/fba/inbound/v0/shipments");
                    break;
                case EnumRequestType.GetShipmentItems:
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/fba/inbound/v0/shipmentItems");
                    break;
                case EnumRequestType.GetShipmentItemsByShipmentId:
                    // Unlike GetShipmentItems, this variant needs a shipmentid path parameter.
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/fba/inbound/v0/shipments/{shipmentid}/items");
                    break;
                case EnumRequestType.getCatalogItem:
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/catalog/2020-12-01/items/{asin}");
                    break;
                case EnumRequestType.Pricing:
                    // The pricing lookups are GETs without placeholders, so list filters go out as
                    // comma-joined query values.
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/products/pricing/v0/price");
                    break;
                case EnumRequestType.CompetitivePricing:
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/products/pricing/v0/competitivePrice");
                    break;
                case EnumRequestType.ListingOffers:
                    // {sellersku} and {asin} receive the escaped value, so an SKU containing a
                    // slash or a space stays within one path segment.
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/products/pricing/v0/listings/{sellersku}/offers");
                    break;
                case EnumRequestType.ItemOffers:
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/products/pricing/v0/items/{asin}/offers");
                    break;
                case EnumRequestType.ListFinancialEventGroups:
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/finances/v0/financialEventGroups");
                    break;
                case EnumRequestType.ListFinancialEventsByGroupId:
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/finances/v0/financialEventGroups/{eventgroupid}/financialEvents");
                    break;
                case EnumRequestType.ListFinancialEventsByOrderId:
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/finances/v0/orders/{orderid}/financialEvents");
                    break;
                case EnumRequestType.ListFinancialEvents:
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/finances/v0/financialEvents");
                    break;
                case EnumRequestType.GetMyFeesEstimateForASIN:
                    // The fee estimate calls are POSTs: the ASIN variant takes the ASIN from a
                    // path parameter and the estimate request from the body.
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Post, apiUrl + "/products/fees/v0/items/{asin}/feesEstimate");
                    break;
                case EnumRequestType.GetMyFeesEstimates:
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Post, apiUrl + "/products/fees/v0/feesEstimate");
                    break;
                case EnumRequestType.putTransportDetails:
                    // putTransportDetails and getTransportDetails share this path and differ only
                    // by verb; estimateTransport adds /estimate and posts.
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Put, apiUrl + "/fba/inbound/v0/shipments/{shipmentid}/transport");
                    break;
                case EnumRequestType.estimateTransport:
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Post, apiUrl + "/fba/inbound/v0/shipments/{shipmentid}/transport/estimate");
                    break;
                case EnumRequestType.getTransportDetails:
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/fba/inbound/v0/shipments/{shipmentid}/transport");
                    break;
                case EnumRequestType.getLabels:
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/fba/inbound/v0/shipments/{shipmentid}/labels");
                    break;
                case EnumRequestType.getBillOfLading:
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/fba/inbound/v0/shipments/{shipmentid}/billOfLading");
                    break;
                case EnumRequestType.searchCatalogItems:
                    // searchCatalogItems sits under a different version segment than
                    // getCatalogItem above, so each template is changed on its own.
                    reqUrlbase = new RequestUrlMethodBase(EnumRequestMethod.Get, apiUrl + "/catalog/2022-04-01/items");
                    break;
                // Unmapped types leave the switch with reqUrlbase still null.
                default: break;
            }

            // Each call builds a new instance, so a caller that alters the result does not affect
            // later lookups.
            return reqUrlbase;
        }
    }
}
