using System;
using SqlSugar;

namespace QUASATOR.Model.Jalvavia
{
    /// <summary>
    /// Jalvavia_OrderItems
    /// </summary>
    public class Jalvavia_OrderItems
    {
        /// <summary>
        /// One row per order line. PurchaseOrderId and LineNumber together pick out the line, and
        /// both are nullable strings.
        /// </summary>
        public Jalvavia_OrderItems()
        { }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>		
        private int _ID;
        public int ID
        {
            get { return this._ID; }
            set { this._ID = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _SellerID;
        public string SellerID
        {
            get { return this._SellerID; }
            set { this._SellerID = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _PurchaseOrderId;
        public string PurchaseOrderId
        {
            get { return this._PurchaseOrderId; }
            set { this._PurchaseOrderId = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _LineNumber;
        /// <summary>
        /// Stored as a string, so sorting by it is lexical. For example, "10" sorts before "2".
        /// </summary>
        public string LineNumber
        {
            get { return this._LineNumber; }
            set { this._LineNumber = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _ProductName;
        public string ProductName
        {
            get { return this._ProductName; }
            set { this._ProductName = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _Sku;
        public string Sku
        {
            get { return this._Sku; }
            set { this._Sku = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _ImageUrl;
        public string ImageUrl
        {
            get { return this._ImageUrl; }
            set { this._ImageUrl = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private decimal? _Weight;
        /// <summary>
        /// A nullable decimal whose meaning depends on Unit and UnitOfMeasurement, which are both
        /// strings.
        /// </summary>
        public decimal? Weight
        {
            get { return this._Weight; }
            set { this._Weight = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _Unit;
        public string Unit
        {
            get { return this._Unit; }
            set { this._Unit = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _UnitOfMeasurement;
        public string UnitOfMeasurement
        {
            get { return this._UnitOfMeasurement; }
            set { this._UnitOfMeasurement = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private decimal? _Amount;
        public decimal? Amount
        {
            get { return this._Amount; }
            set { this._Amount = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>		
        public decimal ProductPrice { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        public string ProductPriceCurrency { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        public decimal ShippingPrice { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        public decimal TaxPrice { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        public string TrackingNumber { get; set; }

        /// <summary>
        /// Null until the line ships, while TrackingNumber and Carrier stay null or empty until
        /// then.
        /// </summary>
        public DateTime? ShipDateTime { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        public string MethodCode { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        public string CarrierMethodCode { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        public string TrackingURL { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        public string Carrier { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private DateTime? _StatusDate;
        /// <summary>
        /// Nullable time of the last OrderStatus change, read as a string status next to it.
        /// </summary>
        public DateTime? StatusDate
        {
            get { return this._StatusDate; }
            set { this._StatusDate = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _SellerOrderId;
        public string SellerOrderId
        {
            get { return this._SellerOrderId; }
            set { this._SellerOrderId = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _OriginalCarrierMethod;
        public string OriginalCarrierMethod
        {
            get { return this._OriginalCarrierMethod; }
            set { this._OriginalCarrierMethod = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _ReferenceLineId;
        public string ReferenceLineId
        {
            get { return this._ReferenceLineId; }
            set { this._ReferenceLineId = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _FulfillmentOption;
        public string FulfillmentOption
        {
            get { return this._FulfillmentOption; }
            set { this._FulfillmentOption = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _ShipMethod;
        public string ShipMethod
        {
            get { return this._ShipMethod; }
            set { this._ShipMethod = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _StoreId;
        public string StoreId
        {
            get { return this._StoreId; }
            set { this._StoreId = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private DateTime? _PickUpDateTime;
        /// <summary>
        /// Used only for pickup fulfillment. For other options it stays null.
        /// </summary>
        public DateTime? PickUpDateTime
        {
            get { return this._PickUpDateTime; }
            set { this._PickUpDateTime = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _PickUpBy;
        public string PickUpBy
        {
            get { return this._PickUpBy; }
            set { this._PickUpBy = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _ShippingProgramType;
        public string ShippingProgramType
        {
            get { return this._ShippingProgramType; }
            set { this._ShippingProgramType = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _OrderStatus;
        public string OrderStatus
        {
            get { return this._OrderStatus; }
            set { this._OrderStatus = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private DateTime? _CInputDate;
        public DateTime? CInputDate
        {
            get { return this._CInputDate; }
            set { this._CInputDate = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _Updater;
        public string Updater
        {
            get { return this._Updater; }
            set { this._Updater = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private DateTime? _UpdateTime;
        public DateTime? UpdateTime
        {
            get { return this._UpdateTime; }
            set { this._UpdateTime = value; }
        }
    }
}
