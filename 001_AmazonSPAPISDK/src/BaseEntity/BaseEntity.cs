/*
 * Holds the shared data shapes for the SDK's HTTP calls. A call target pairs a URL with an
 * EnumRequestMethod value, and each RequestParameter carries an EnumParametersType placement.
 * HttpResult holds a raw reply, and ResponseBase holds a reply together with a success flag,
 * message, parsed data and error data. EnumRequestType lists the operations a call can be tagged
 * with, and EnumProcessingStatus lists processing states. Apart from constructors that copy their
 * arguments into properties, the types hold no logic, so any checking or conversion happens in the
 * code that fills them.
 */
using RestSharp;
using System;
using System.Collections.Generic;

namespace AmazonSPAPISDK.BaseEntity
{
    /// <summary>
    /// Pairs an endpoint URL with its HTTP method. The constructor takes the method first and the
    /// URL second, the reverse of the property order below. It stores both as given, with no check
    /// for a null or empty URL.
    /// </summary>
    public class RequestUrlMethodBase
    {
        public RequestUrlMethodBase(EnumRequestMethod  _HttpMethod,String _Url)
        {
            Url = _Url;
            HttpMethod = _HttpMethod;
        }
        public String Url { get; set; }
        public EnumRequestMethod  HttpMethod { get; set; }
    }


    public enum EnumProcessingStatus
    {
        CANCELLED,
        DONE,
        FATAL,
        IN_PROGRESS,
        IN_QUEUE
    }

    /// <summary>
    /// Values start at 1, so 0, the default of an uninitialised field of this type, matches no
    /// named placement. RequestParameter avoids that case by defaulting its argument to Query.
    /// </summary>
    public enum EnumParametersType
    {
        Path = 1,
        Query = 2,
        Body = 3
    }

    public enum EnumRequestType
    {
        Orders,
        Order,
        OrderItems,
        CreateReport,
        GetReport,
        GetReportDocument,
        GetReports,
        CreateFeedDocument,
        CreateFeed,
        GetFeed,
        GetFeedDocument,
        CreateRestrictedDataToken,
        OrderBuyerInfo,
        OrderAddress,
        OrderItemsBuyerInfo,
        getMessagingActionsForOrder,
        createConfirmDeliveryDetails,
        createNegativeFeedbackRemoval,
        createConfirmOrderDetails,
        createConfirmServiceDetails,
        createUnexpectedProblem,
        createFulfillmentOrder,
        getFulfillmentOrder,
        updateFulfillmentOrder,
        cancelFulfillmentOrder,
        GetShipments,
        GetShipmentItems,
        GetShipmentItemsByShipmentId,
        searchCatalogItems,
        getCatalogItem,
        Pricing,
        CompetitivePricing,
        ListingOffers,
        ItemOffers,
        ListFinancialEventGroups,
        ListFinancialEventsByGroupId,
        ListFinancialEventsByOrderId,
        ListFinancialEvents,
        GetMyFeesEstimateForASIN,
        createInboundShipmentPlan,
        createInboundShipment,
        updateInboundShipment,
        putTransportDetails,
        estimateTransport,
        getTransportDetails,
        getLabels,
        getBillOfLading,
        GetMyFeesEstimates
    }

    /// <summary>
    /// Holds properties only. HttpCode, HttpResult and HttpHeader carry the same kinds of data as
    /// the HttpResult class below. DataInfo and ErrorInfo are typed object, so callers must cast
    /// them to the concrete model they expect.
    /// </summary>
    public class ResponseBase
    {
        public bool IsSuccess { get; set; }
        public int HttpCode { get; set; }

        public string HttpResult { get; set; }
        public Dictionary<string, object> HttpHeader { get; set; }
        public object DataInfo { get; set; }
        public object ErrorInfo { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// Get is 0, so a default-initialised field of this type means Get.
    /// </summary>
    public enum EnumRequestMethod
    {
        Get = 0,
        Post = 1,
        Put = 2,
        Delete = 3
    }

    /// <summary>
    /// One request parameter; PType says whether it fills a {name} in the path, goes to the query
    /// string or is the body. Without a type it goes to the query string.
    /// </summary>
    public class RequestParameter
    {
        public RequestParameter(string _Name, object _Value, EnumParametersType _PType = EnumParametersType.Query)
        {
            Name = _Name;
            Value = _Value;
            PType = _PType;
        }
        public string Name { get; set; }
        public object Value { get; set; }
        public EnumParametersType PType { get; set; }
    }

    /// <summary>
    /// Raw reply of one call: status code, body and response headers.
    /// </summary>
    public class HttpResult
    {
        public int HttpCode { get; set; }
        public string Result { get; set; }
        public Dictionary<string, object> Header { get; set; }
    }

    /// <summary>
    /// Error body of a failed call: {"errors":[{"code":...,"message":...,"details":...}]}.
    /// </summary>
    public class ErrorResponseBase
    {
        public List<Response.Error> errors { get; set; }
    }

    /// <summary>
    /// A single error object.
    /// </summary>
    public class ErrorInfo : Response.Error
    {
    }

}
