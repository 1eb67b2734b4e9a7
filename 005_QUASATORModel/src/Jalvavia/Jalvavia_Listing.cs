using System;
using SqlSugar;

namespace QUASATOR.Model.Jalvavia
{
    /// <summary>
    /// Jalvavia_Listing
    /// </summary>
    public class Jalvavia_Listing
    {
        /// <summary>
        /// This class has no SugarTable attribute, so SqlSugar maps it to a table named after the
        /// class.
        /// </summary>
        public Jalvavia_Listing()
        { }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>		
        private int _ID;
        /// <summary>
        /// An int primary key that is not nullable and defaults to 0 before insert.
        /// </summary>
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
        /// <summary>
        /// SellerID ties a listing to Jalvavia_Account.SellerID as text. No foreign key is expressed
        /// here.
        /// </summary>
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
        private string _ItemId;
        public string ItemId
        {
            get { return this._ItemId; }
            set { this._ItemId = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _Mart;
        public string Mart
        {
            get { return this._Mart; }
            set { this._Mart = value; }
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
        private string _Wpid;
        /// <summary>
        /// Wpid is the key that Jalvavia_Listing_Attr and Jalvavia_Listing_Variant rows also carry,
        /// so changing it here strands those rows.
        /// </summary>
        public string Wpid
        {
            get { return this._Wpid; }
            set { this._Wpid = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _Upc;
        public string Upc
        {
            get { return this._Upc; }
            set { this._Upc = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _Gtin;
        public string Gtin
        {
            get { return this._Gtin; }
            set { this._Gtin = value; }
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
        private string _Description;
        public string Description
        {
            get { return this._Description; }
            set { this._Description = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _Brand;
        public string Brand
        {
            get { return this._Brand; }
            set { this._Brand = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private bool? _FreeShipping;
        /// <summary>
        /// These nullable bools have three states. Null means the value is unknown, not false.
        /// </summary>
        public bool? FreeShipping
        {
            get { return this._FreeShipping; }
            set { this._FreeShipping = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private bool? _IsMarketPlaceItem;
        public bool? IsMarketPlaceItem
        {
            get { return this._IsMarketPlaceItem; }
            set { this._IsMarketPlaceItem = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _ImageURL;
        /// <summary>
        /// ImageURL and ImageURL1 through ImageURL8 give at most nine image slots. More images need
        /// a schema change.
        /// </summary>
        public string ImageURL
        {
            get { return this._ImageURL; }
            set { this._ImageURL = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _ImageURL1;
        public string ImageURL1
        {
            get { return this._ImageURL1; }
            set { this._ImageURL1 = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _ImageURL2;
        public string ImageURL2
        {
            get { return this._ImageURL2; }
            set { this._ImageURL2 = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _ImageURL3;
        public string ImageURL3
        {
            get { return this._ImageURL3; }
            set { this._ImageURL3 = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _ImageURL4;
        public string ImageURL4
        {
            get { return this._ImageURL4; }
            set { this._ImageURL4 = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _ImageURL5;
        public string ImageURL5
        {
            get { return this._ImageURL5; }
            set { this._ImageURL5 = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _ImageURL6;
        public string ImageURL6
        {
            get { return this._ImageURL6; }
            set { this._ImageURL6 = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _ImageURL7;
        public string ImageURL7
        {
            get { return this._ImageURL7; }
            set { this._ImageURL7 = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _ImageURL8;
        public string ImageURL8
        {
            get { return this._ImageURL8; }
            set { this._ImageURL8 = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private int? _InventoryCount;
        /// <summary>
        /// Nullable, so null is different from a stock of 0.
        /// </summary>
        public int? InventoryCount
        {
            get { return this._InventoryCount; }
            set { this._InventoryCount = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _InventoryUnit;
        public string InventoryUnit
        {
            get { return this._InventoryUnit; }
            set { this._InventoryUnit = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private int? _WFSAvailToSellQty;
        /// <summary>
        /// WFS quantities are nullable apart from InventoryCount, so a listing may have one without
        /// the other.
        /// </summary>
        public int? WFSAvailToSellQty
        {
            get { return this._WFSAvailToSellQty; }
            set { this._WFSAvailToSellQty = value; }
        }
        /// <summary>
        /// Unlike its neighbors, this auto-property has no header comment. It still maps by its
        /// underscored name.
        /// </summary>
        public string ShipNode_Type { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private int? _WFSOnHandQty;
        public int? WFSOnHandQty
        {
            get { return this._WFSOnHandQty; }
            set { this._WFSOnHandQty = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private DateTime? _WFSModifiedDate;
        public DateTime? WFSModifiedDate
        {
            get { return this._WFSModifiedDate; }
            set { this._WFSModifiedDate = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _Shelf;
        public string Shelf
        {
            get { return this._Shelf; }
            set { this._Shelf = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _ProductType;
        public string ProductType
        {
            get { return this._ProductType; }
            set { this._ProductType = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private decimal? _Amount;
        /// <summary>
        /// A nullable decimal paired with Currency. A null Amount means no price is known.
        /// </summary>
        public decimal? Amount
        {
            get { return this._Amount; }
            set { this._Amount = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _Currency;
        public string Currency
        {
            get { return this._Currency; }
            set { this._Currency = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _PublishedStatus;
        public string PublishedStatus
        {
            get { return this._PublishedStatus; }
            set { this._PublishedStatus = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _LifecycleStatus;
        public string LifecycleStatus
        {
            get { return this._LifecycleStatus; }
            set { this._LifecycleStatus = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _VariantGroupId;
        public string VariantGroupId
        {
            get { return this._VariantGroupId; }
            set { this._VariantGroupId = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private bool? _VariantGroupInfo_IsPrimary;
        /// <summary>
        /// The two nullable bools here mirror IsPrimary and VariantPrimary on
        /// Jalvavia_Listing_Variant.
        /// </summary>
        public bool? VariantGroupInfo_IsPrimary
        {
            get { return this._VariantGroupInfo_IsPrimary; }
            set { this._VariantGroupInfo_IsPrimary = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private bool? _VariantGroupInfo_Primary;
        public bool? VariantGroupInfo_Primary
        {
            get { return this._VariantGroupInfo_Primary; }
            set { this._VariantGroupInfo_Primary = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _GroupingAttributes_Name;
        /// <summary>
        /// A flattened single name and value pair, so only one grouping attribute fits per listing
        /// row.
        /// </summary>
        public string GroupingAttributes_Name
        {
            get { return this._GroupingAttributes_Name; }
            set { this._GroupingAttributes_Name = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _GroupingAttributes_Value;
        public string GroupingAttributes_Value
        {
            get { return this._GroupingAttributes_Value; }
            set { this._GroupingAttributes_Value = value; }
        }
        /// <summary>
        /// Desc:
        /// sales
        /// Nullable:True
        /// </summary>		
        public string Salesman { get; set; }
        /// <summary>
        /// Desc:
        /// sales
        /// Nullable:True
        /// </summary>		
        public DateTime? SalesmanUpdateDate { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private DateTime? _CInputDate;
        /// <summary>
        /// Every table here uses CInputDate for its creation time, so queries across them share
        /// that column name.
        /// </summary>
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
        private DateTime? _UpdateTime;
        public DateTime? UpdateTime
        {
            get { return this._UpdateTime; }
            set { this._UpdateTime = value; }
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
        private string _InputUser;
        public string InputUser
        {
            get { return this._InputUser; }
            set { this._InputUser = value; }
        }
    }
}
