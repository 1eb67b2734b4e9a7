/*
 * Holds one name/value attribute of a listing. It is tied to a Jalvavia_Listing only by the Wpid
 * and SellerID text, so one listing can own many rows of this type. Unlike Jalvavia_Account it
 * carries no SugarTable attribute, so SqlSugar maps it by its class name. Every property is a
 * plain field wrapper with no checks or conversion. All members except ID are nullable, which
 * matches the Nullable notes.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model.Jalvavia
{
    /// <summary>
    /// Jalvavia_Listing_Attr
    /// </summary>
    public class Jalvavia_Listing_Attr
    {
        /// <summary>
        /// SqlSugar and callers use this parameterless constructor to create instances, and it
        /// leaves every field at its default.
        /// </summary>
        public Jalvavia_Listing_Attr()
        { }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>		
        private int _ID;
        /// <summary>
        /// ID is an int, so it reads 0 until it is set.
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
        private string _Wpid;
        /// <summary>
        /// If a listing's Wpid changes, rows that still carry the old Wpid no longer match it.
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
        private string _Sku;
        /// <summary>
        /// Sku is a separate text copy of the listing's Sku, and nothing here keeps the two in
        /// step.
        /// </summary>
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
        private string _AttrName;
        /// <summary>
        /// AttrName and AttrValue are independent strings, and nothing stops two rows for the same
        /// Wpid from sharing a name.
        /// </summary>
        public string AttrName
        {
            get { return this._AttrName; }
            set { this._AttrName = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _AttrType;
        /// <summary>
        /// AttrType is only a string label, and AttrValue stays a string whatever this says, so any
        /// parsing of the value is left to callers.
        /// </summary>
        public string AttrType
        {
            get { return this._AttrType; }
            set { this._AttrType = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private bool? _IsVariant;
        /// <summary>
        /// IsVariant and AttrIsVariant are two separate bool? values, and nothing keeps them in
        /// agreement, so either one can be true, false or null alone.
        /// </summary>
        public bool? IsVariant
        {
            get { return this._IsVariant; }
            set { this._IsVariant = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _VariantResourceType;
        /// <summary>
        /// VariantResourceType is free text with no link to any other member here.
        /// </summary>
        public string VariantResourceType
        {
            get { return this._VariantResourceType; }
            set { this._VariantResourceType = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _AttrValue;
        public string AttrValue
        {
            get { return this._AttrValue; }
            set { this._AttrValue = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _AttrGroup;
        /// <summary>
        /// AttrGroup and AttrSource are plain strings and nothing validates them.
        /// </summary>
        public string AttrGroup
        {
            get { return this._AttrGroup; }
            set { this._AttrGroup = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _AttrSource;
        public string AttrSource
        {
            get { return this._AttrSource; }
            set { this._AttrSource = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private int? _AttrRank;
        /// <summary>
        /// AttrRank is nullable, so when rows are sorted ascending with LINQ a null sorts first;
        /// for example, ranks 2, null and 1 come out as null, 1, 2.
        /// </summary>
        public int? AttrRank
        {
            get { return this._AttrRank; }
            set { this._AttrRank = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private bool? _AttrIsVariant;
        public bool? AttrIsVariant
        {
            get { return this._AttrIsVariant; }
            set { this._AttrIsVariant = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private DateTime? _CInputDate;
        /// <summary>
        /// CInputDate and UpdateTime stay null until they are set, and Updater and InputUser hold
        /// the user strings for those stamps.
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
