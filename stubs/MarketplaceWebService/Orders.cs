// Replacement for the Amazon MWS Orders client (MarketplaceWebServiceOrders, which no package
// registry serves): the operations and model members that the callers use. Each operation makes
// the signed query to the Orders section (2013-09-01) of the service address and reads the answer.
using System.Collections.Generic;
using MarketplaceWebService;
using MarketplaceWebServiceOrders.Model;

namespace MarketplaceWebServiceOrders
{
    public interface MarketplaceWebServiceOrders
    {
        ListOrderItemsResponse ListOrderItems(ListOrderItemsRequest request);

        ListOrderItemsByNextTokenResponse ListOrderItemsByNextToken(ListOrderItemsByNextTokenRequest request);

        GetOrderResponse GetOrder(GetOrderRequest request);
    }

    public class MarketplaceWebServiceOrdersConfig
    {
        /// <summary>The service address; without a path the calls go to /Orders/2013-09-01.</summary>
        public string ServiceURL { get; set; }
    }

    public class MarketplaceWebServiceOrdersClient : MarketplaceWebServiceOrders
    {
        private readonly MwsConnection connection;

        public MarketplaceWebServiceOrdersClient(string accessKey, string secretKey, string applicationName, string applicationVersion, MarketplaceWebServiceOrdersConfig config)
        {
            connection = new MwsConnection(config.ServiceURL, "/Orders/2013-09-01", "2013-09-01",
                (string.IsNullOrEmpty(applicationName) ? "MarketplaceWebServiceOrders" : applicationName) + "/" + applicationVersion + " (Language=C#)",
                accessKey, secretKey);
        }

        public ListOrderItemsResponse ListOrderItems(ListOrderItemsRequest request)
        {
            return connection.Call<ListOrderItemsResponse>("ListOrderItems", new Dictionary<string, string>
            {
                { "SellerId", request.SellerId },
                { "MWSAuthToken", request.MWSAuthToken },
                { "AmazonOrderId", request.AmazonOrderId }
            });
        }

        public ListOrderItemsByNextTokenResponse ListOrderItemsByNextToken(ListOrderItemsByNextTokenRequest request)
        {
            return connection.Call<ListOrderItemsByNextTokenResponse>("ListOrderItemsByNextToken", new Dictionary<string, string>
            {
                { "SellerId", request.SellerId },
                { "MWSAuthToken", request.MWSAuthToken },
                { "NextToken", request.NextToken }
            });
        }

        public GetOrderResponse GetOrder(GetOrderRequest request)
        {
            var parameters = new Dictionary<string, string>
            {
                { "SellerId", request.SellerId },
                { "MWSAuthToken", request.MWSAuthToken }
            };
            for (int i = 0; request.AmazonOrderId != null && i < request.AmazonOrderId.Count; i++)
            {
                parameters["AmazonOrderId.Id." + (i + 1)] = request.AmazonOrderId[i];
            }
            return connection.Call<GetOrderResponse>("GetOrder", parameters);
        }
    }
}

namespace MarketplaceWebServiceOrders.Model
{
    public class ListOrderItemsRequest
    {
        public string SellerId { get; set; }
        public string MWSAuthToken { get; set; }
        public string AmazonOrderId { get; set; }
    }

    public class ListOrderItemsResponse
    {
        public ListOrderItemsResult ListOrderItemsResult { get; set; }

        public bool IsSetListOrderItemsResult()
        {
            return ListOrderItemsResult != null;
        }
    }

    public class ListOrderItemsResult
    {
        public string NextToken { get; set; }
        public List<OrderItem> OrderItems { get; set; }

        public bool IsSetOrderItems()
        {
            return OrderItems != null;
        }
    }

    public class ListOrderItemsByNextTokenRequest
    {
        public string SellerId { get; set; }
        public string MWSAuthToken { get; set; }
        public string NextToken { get; set; }
    }

    public class ListOrderItemsByNextTokenResponse
    {
        public ListOrderItemsByNextTokenResult ListOrderItemsByNextTokenResult { get; set; }
    }

    public class ListOrderItemsByNextTokenResult
    {
        public string NextToken { get; set; }
        public List<OrderItem> OrderItems { get; set; }
    }

    public class GetOrderRequest
    {
        public string SellerId { get; set; }
        public string MWSAuthToken { get; set; }
        public List<string> AmazonOrderId { get; set; }
    }

    public class GetOrderResponse
    {
        public GetOrderResult GetOrderResult { get; set; }

        public bool IsSetGetOrderResult()
        {
            return GetOrderResult != null;
        }
    }

    public class GetOrderResult
    {
        public List<Order> Orders { get; set; }
    }

    public class Order
    {
        public string AmazonOrderId { get; set; }
        public string OrderStatus { get; set; }
        public string OrderChannel { get; set; }
        public string FulfillmentChannel { get; set; }
        public string ShipServiceLevel { get; set; }
        public Money OrderTotal { get; set; }
        public System.DateTime PurchaseDate { get; set; }
        public System.DateTime LastUpdateDate { get; set; }
        public System.DateTime EarliestShipDate { get; set; }
        public System.DateTime LatestShipDate { get; set; }
        public System.DateTime EarliestDeliveryDate { get; set; }
        public System.DateTime LatestDeliveryDate { get; set; }
        public decimal NumberOfItemsShipped { get; set; }
        public decimal NumberOfItemsUnshipped { get; set; }
        public Address ShippingAddress { get; set; }
        public string BuyerEmail { get; set; }
        public string BuyerName { get; set; }

        public bool IsSetShippingAddress()
        {
            return ShippingAddress != null;
        }

        public bool IsSetBuyerEmail()
        {
            return BuyerEmail != null;
        }

        public bool IsSetBuyerName()
        {
            return BuyerName != null;
        }
    }

    public class OrderItem
    {
        public string ASIN { get; set; }
        public string OrderItemId { get; set; }
        public string SellerSKU { get; set; }
        public string Title { get; set; }
        public decimal QuantityOrdered { get; set; }
        public decimal QuantityShipped { get; set; }
        public Money ItemPrice { get; set; }
        public Money ItemTax { get; set; }
        public Money ShippingPrice { get; set; }
        public Money ShippingTax { get; set; }
        public Money ShippingDiscount { get; set; }
        public Money ShippingDiscountTax { get; set; }
        public Money GiftWrapPrice { get; set; }
        public Money GiftWrapTax { get; set; }
        public Money PromotionDiscount { get; set; }
        public Money PromotionDiscountTax { get; set; }
        public Money CODFee { get; set; }
        public Money CODFeeDiscount { get; set; }
    }

    public class Money
    {
        public string CurrencyCode { get; set; }
        public string Amount { get; set; }
    }

    public class Address
    {
        public string Name { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string City { get; set; }
        public string County { get; set; }
        public string StateOrRegion { get; set; }
        public string PostalCode { get; set; }
        public string CountryCode { get; set; }
        public string Phone { get; set; }
    }
}
