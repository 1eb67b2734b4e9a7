/*
 * Holds one order header as plain settable properties. It covers seller and order identifiers,
 * status strings, item counts, the order total and currency, buyer and shipping-address details,
 * carrier tracking, download and mail status, a set of shipping and delivery dates, and review and
 * invoice flags. Every setter stores its value unchanged, with no validation, formatting or
 * cross-field checks, and the class holds no references to the item or adjustment entities. Unlike
 * those entities, it carries no [Key] or [AutoGrow] attributes, so nothing here marks which
 * property identifies a row. Relating an order to its lines or adjustments works only through
 * matching string values such as OrderId.
 */
using System;
namespace QUASATOR.Model.SaleManage
{
    /// <summary>
    /// Amazon_Orders:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class Amazon_Orders
    {
        /// <summary>
        /// The constructor sets nothing. Id, the two item counts, RequestReviewStatus and
        /// IsPrintInvoice start at 0; OrderAmount starts at 0m; IsBusinessOrder starts at false.
        /// Every string and nullable date starts at null.
        /// </summary>
        public Amazon_Orders()
        { }
        #region Model
        /// <summary>
        /// Id is a plain int with no attribute, and nothing in this class treats it or OrderId as a
        /// key.
        /// </summary>
        private int _id;
        private string _sellerID;
        private string _orderId;
        private string _fulfillmentChannel;
        /// <summary>
        /// LastUpdateDate is nullable, so an order never given one reads null rather than
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _lastUpdateDate;
        /// <summary>
        /// OrderStatus, OrderChannel and SalesChannel are free strings; any text, including null or
        /// empty, is accepted.
        /// </summary>
        private string _orderStatus;
        private string _orderChannel;
        /// <summary>
        /// ShippedItemNumber and UnshippedItemNumber are stored separately and never derived from
        /// item rows. For example, 2 shipped and 1 unshipped are kept exactly as set, even if the
        /// matching item rows show other quantities.
        /// </summary>
        private int _shippedItemNumber;
        private int _unshippedItemNumber;
        /// <summary>
        /// OrderAmount is non-nullable, so a missing total reads 0m. OrderCurrency is the only
        /// currency value attached to it.
        /// </summary>
        private decimal _orderAmount;
        private string _orderCurrency;
        private DateTime? _purchaseDate;
        private string _salesChannel;
        /// <summary>
        /// Buyer email, name and ID are held as given, with no format checks; setting BuyerID does
        /// not touch UpdateBuyerIDTime.
        /// </summary>
        private string _buyerEmail;
        private string _buyerName;
        private string _buyerID;
        /// <summary>
        /// The shipping address is split into three street lines plus city, state, postal code and
        /// phone. Each is independent, and null lines stay null rather than being collapsed.
        /// </summary>
        private string _shippingName;
        private string _shippingStreet1;
        private string _shippingStreet2;
        private string _shippingStreet3;
        private string _shippingCity;
        /// <summary>
        /// ShippingCountryCode and ShippingCountryName are separate fields; nothing here keeps one
        /// consistent with the other.
        /// </summary>
        private string _shippingCountryCode;
        private string _shippingCountryName;
        private string _shippingState;
        private string _shippingPostalCode;
        private string _shippingPhone;
        /// <summary>
        /// ShipServiceLevel and ShippingMethod are two distinct strings, and neither is derived
        /// from the other.
        /// </summary>
        private string _shipServiceLevel;
        /// <summary>
        /// ConfirmStatus, Carrier and TrackingNumber are independent. A tracking number can be set
        /// with no carrier or status, and the reverse is also possible.
        /// </summary>
        private string _confirmStatus;
        private string _carrier;
        private string _trackingNumber;
        /// <summary>
        /// DownOrderItem is a string rather than a bool, so the values it holds are not limited by
        /// this class; compare its content directly.
        /// </summary>
        private string _downOrderItem;
        private string _updater;
        private DateTime? _updateTime;
        /// <summary>
        /// DownloadStatus and DownloadTime are set independently; assigning one never updates the
        /// other.
        /// </summary>
        private string _downloadStatus;
        private DateTime? _downloadTime;
        private string _shippingMethod;
        /// <summary>
        /// MailStatus and MailStatus2 are two separate string fields with no relation enforced
        /// between them.
        /// </summary>
        private string _mailStatus;
        private string _mailStatus2;
        /// <summary>
        /// UpdateBuyerIDTime and UpdateShipmentDateTime are only stored; they do not change
        /// automatically when BuyerID or ShipmentDate is assigned.
        /// </summary>
        private DateTime? _updateBuyerIDTime;
        /// <summary>
        /// ShipmentDate and EstimatedArrivalDate are nullable, and no ordering between them is
        /// checked.
        /// </summary>
        private DateTime? _shipmentDate;
        private DateTime? _estimatedArrivalDate;
        private DateTime? _updateShipmentDateTime;
        /// <summary>
        /// The earliest and latest ship and delivery dates form windows that are not validated. An
        /// EarliestShipDate later than LatestShipDate is stored as given.
        /// </summary>
        private DateTime? _earliestShipDate;
        private DateTime? _latestShipDate;
        private DateTime? _earliestDeliveryDate;
        private DateTime? _latestDeliveryDate;
        /// <summary>
        /// IsBusinessOrder defaults to false, so an order whose flag was never set reads as false.
        /// </summary>
        private bool _isBusinessOrder;
        /// <summary>
        /// OrgOrderid is a free string kept beside OrderId, with no link between the two maintained
        /// here.
        /// </summary>
        private string _orgOrderid;
        /// <summary>
        /// RequestReviewStatus is an int starting at 0 with no range check. RequestReviewTime is
        /// nullable and is not set when the status changes.
        /// </summary>
        private int _requestReviewStatus;
        private DateTime? _requestReviewTime;
        /// <summary>
        /// CInputDate is nullable and is not filled in by the constructor.
        /// </summary>
        private DateTime? _cInputDate;
        /// <summary>
        /// IsPrintInvoice is an int, not a bool, so any integer is accepted; it starts at 0.
        /// </summary>
        private int _isPrintInvoice;
        /// <summary>
        /// Id
        /// </summary>
        public int Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// SellerID
        /// </summary>
        public string SellerID
        {
            set { _sellerID = value; }
            get { return _sellerID; }
        }
        /// <summary>
        /// OrderId
        /// </summary>
        public string OrderId
        {
            set { _orderId = value; }
            get { return _orderId; }
        }
        /// <summary>
        /// FulfillmentChannel
        /// </summary>
        public string FulfillmentChannel
        {
            set { _fulfillmentChannel = value; }
            get { return _fulfillmentChannel; }
        }
        /// <summary>
        /// LastUpdateDate
        /// </summary>
        public DateTime? LastUpdateDate
        {
            set { _lastUpdateDate = value; }
            get { return _lastUpdateDate; }
        }
        /// <summary>
        /// OrderStatus
        /// </summary>
        public string OrderStatus
        {
            set { _orderStatus = value; }
            get { return _orderStatus; }
        }
        /// <summary>
        /// OrderChannel
        /// </summary>
        public string OrderChannel
        {
            set { _orderChannel = value; }
            get { return _orderChannel; }
        }
        /// <summary>
        /// ShippedItemNumber
        /// </summary>
        public int ShippedItemNumber
        {
            set { _shippedItemNumber = value; }
            get { return _shippedItemNumber; }
        }
        /// <summary>
        /// UnshippedItemNumber
        /// </summary>
        public int UnshippedItemNumber
        {
            set { _unshippedItemNumber = value; }
            get { return _unshippedItemNumber; }
        }
        /// <summary>
        /// OrderAmount
        /// </summary>
        public decimal OrderAmount
        {
            set { _orderAmount = value; }
            get { return _orderAmount; }
        }
        /// <summary>
        /// OrderCurrency
        /// </summary>
        public string OrderCurrency
        {
            set { _orderCurrency = value; }
            get { return _orderCurrency; }
        }
        /// <summary>
        /// PurchaseDate
        /// </summary>
        public DateTime? PurchaseDate
        {
            set { _purchaseDate = value; }
            get { return _purchaseDate; }
        }
        /// <summary>
        /// SalesChannel
        /// </summary>
        public string SalesChannel
        {
            set { _salesChannel = value; }
            get { return _salesChannel; }
        }
        /// <summary>
        /// BuyerEmail
        /// </summary>
        public string BuyerEmail
        {
            set { _buyerEmail = value; }
            get { return _buyerEmail; }
        }
        /// <summary>
        /// BuyerName
        /// </summary>
        public string BuyerName
        {
            set { _buyerName = value; }
            get { return _buyerName; }
        }
        /// <summary>
        /// BuyerID
        /// </summary>
        public string BuyerID
        {
            set { _buyerID = value; }
            get { return _buyerID; }
        }
        /// <summary>
        /// ShippingName
        /// </summary>
        public string ShippingName
        {
            set { _shippingName = value; }
            get { return _shippingName; }
        }
        /// <summary>
        /// ShippingStreet1
        /// </summary>
        public string ShippingStreet1
        {
            set { _shippingStreet1 = value; }
            get { return _shippingStreet1; }
        }
        /// <summary>
        /// ShippingStreet2
        /// </summary>
        public string ShippingStreet2
        {
            set { _shippingStreet2 = value; }
            get { return _shippingStreet2; }
        }
        /// <summary>
        /// ShippingStreet3
        /// </summary>
        public string ShippingStreet3
        {
            set { _shippingStreet3 = value; }
            get { return _shippingStreet3; }
        }
        /// <summary>
        /// ShippingCity
        /// </summary>
        public string ShippingCity
        {
            set { _shippingCity = value; }
            get { return _shippingCity; }
        }
        /// <summary>
        /// ShippingCountryCode
        /// </summary>
        public string ShippingCountryCode
        {
            set { _shippingCountryCode = value; }
            get { return _shippingCountryCode; }
        }
        /// <summary>
        /// ShippingCountryName
        /// </summary>
        public string ShippingCountryName
        {
            set { _shippingCountryName = value; }
            get { return _shippingCountryName; }
        }
        /// <summary>
        /// ShippingState
        /// </summary>
        public string ShippingState
        {
            set { _shippingState = value; }
            get { return _shippingState; }
        }
        /// <summary>
        /// ShippingPostalCode
        /// </summary>
        public string ShippingPostalCode
        {
            set { _shippingPostalCode = value; }
            get { return _shippingPostalCode; }
        }
        /// <summary>
        /// ShippingPhone
        /// </summary>
        public string ShippingPhone
        {
            set { _shippingPhone = value; }
            get { return _shippingPhone; }
        }
        /// <summary>
        /// ShipServiceLevel
        /// </summary>
        public string ShipServiceLevel
        {
            set { _shipServiceLevel = value; }
            get { return _shipServiceLevel; }
        }
        /// <summary>
        /// ConfirmStatus
        /// </summary>
        public string ConfirmStatus
        {
            set { _confirmStatus = value; }
            get { return _confirmStatus; }
        }
        /// <summary>
        /// Carrier
        /// </summary>
        public string Carrier
        {
            set { _carrier = value; }
            get { return _carrier; }
        }
        /// <summary>
        /// TrackingNumber
        /// </summary>
        public string TrackingNumber
        {
            set { _trackingNumber = value; }
            get { return _trackingNumber; }
        }
        /// <summary>
        /// DownOrderItem
        /// </summary>
        public string DownOrderItem
        {
            set { _downOrderItem = value; }
            get { return _downOrderItem; }
        }
        /// <summary>
        /// Updater
        /// </summary>
        public string Updater
        {
            set { _updater = value; }
            get { return _updater; }
        }
        /// <summary>
        /// UpdateTime
        /// </summary>
        public DateTime? UpdateTime
        {
            set { _updateTime = value; }
            get { return _updateTime; }
        }
        /// <summary>
        /// DownloadStatus
        /// </summary>
        public string DownloadStatus
        {
            set { _downloadStatus = value; }
            get { return _downloadStatus; }
        }
        /// <summary>
        /// DownloadTime
        /// </summary>
        public DateTime? DownloadTime
        {
            set { _downloadTime = value; }
            get { return _downloadTime; }
        }
        /// <summary>
        /// ShippingMethod
        /// </summary>
        public string ShippingMethod
        {
            set { _shippingMethod = value; }
            get { return _shippingMethod; }
        }
        /// <summary>
        /// MailStatus
        /// </summary>
        public string MailStatus
        {
            set { _mailStatus = value; }
            get { return _mailStatus; }
        }
        /// <summary>
        /// MailStatus2
        /// </summary>
        public string MailStatus2
        {
            set { _mailStatus2 = value; }
            get { return _mailStatus2; }
        }
        /// <summary>
        /// UpdateBuyerIDTime
        /// </summary>
        public DateTime? UpdateBuyerIDTime
        {
            set { _updateBuyerIDTime = value; }
            get { return _updateBuyerIDTime; }
        }
        /// <summary>
        /// ShipmentDate
        /// </summary>
        public DateTime? ShipmentDate
        {
            set { _shipmentDate = value; }
            get { return _shipmentDate; }
        }
        /// <summary>
        /// EstimatedArrivalDate
        /// </summary>
        public DateTime? EstimatedArrivalDate
        {
            set { _estimatedArrivalDate = value; }
            get { return _estimatedArrivalDate; }
        }
        /// <summary>
        /// UpdateShipmentDateTime
        /// </summary>
        public DateTime? UpdateShipmentDateTime
        {
            set { _updateShipmentDateTime = value; }
            get { return _updateShipmentDateTime; }
        }
        /// <summary>
        /// EarliestShipDate
        /// </summary>
        public DateTime? EarliestShipDate
        {
            set { _earliestShipDate = value; }
            get { return _earliestShipDate; }
        }
        /// <summary>
        /// LatestShipDate
        /// </summary>
        public DateTime? LatestShipDate
        {
            set { _latestShipDate = value; }
            get { return _latestShipDate; }
        }
        /// <summary>
        /// EarliestDeliveryDate
        /// </summary>
        public DateTime? EarliestDeliveryDate
        {
            set { _earliestDeliveryDate = value; }
            get { return _earliestDeliveryDate; }
        }
        /// <summary>
        /// LatestDeliveryDate
        /// </summary>
        public DateTime? LatestDeliveryDate
        {
            set { _latestDeliveryDate = value; }
            get { return _latestDeliveryDate; }
        }
        /// <summary>
        /// IsBusinessOrder
        /// </summary>
        public bool IsBusinessOrder
        {
            set { _isBusinessOrder = value; }
            get { return _isBusinessOrder; }
        }
        /// <summary>
        /// OrgOrderid
        /// </summary>
        public string OrgOrderid
        {
            set { _orgOrderid = value; }
            get { return _orgOrderid; }
        }
        /// <summary>
        /// RequestReviewStatus
        /// </summary>
        public int RequestReviewStatus
        {
            set { _requestReviewStatus = value; }
            get { return _requestReviewStatus; }
        }
        /// <summary>
        /// RequestReviewTime
        /// </summary>
        public DateTime? RequestReviewTime
        {
            set { _requestReviewTime = value; }
            get { return _requestReviewTime; }
        }
        /// <summary>
        /// CInputDate
        /// </summary>
        public DateTime? CInputDate
        {
            set { _cInputDate = value; }
            get { return _cInputDate; }
        }
        /// <summary>
        /// IsPrintInvoice
        /// </summary>
        public int IsPrintInvoice
        {
            set { _isPrintInvoice = value; }
            get { return _isPrintInvoice; }
        }
        #endregion Model

    }
}
