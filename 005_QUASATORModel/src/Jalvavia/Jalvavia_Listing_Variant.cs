using System;
using SqlSugar;


namespace QUASATOR.Model.Jalvavia
{
    /// <summary>
    /// Jalvavia_Listing_Variant
    /// </summary>
    public class Jalvavia_Listing_Variant
    {
        /// <summary>
        /// One variant row for each Wpid in a VariantGroupId. IsPrimary and VariantPrimary are both
        /// nullable and kept apart.
        /// </summary>
        public Jalvavia_Listing_Variant()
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
        private string _Wpid;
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
        private string _VariantGroupId;
        /// <summary>
        /// Rows sharing this value form one variant group, matching Jalvavia_Listing.VariantGroupId.
        /// </summary>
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
        private bool? _IsPrimary;
        public bool? IsPrimary
        {
            get { return this._IsPrimary; }
            set { this._IsPrimary = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private bool? _VariantPrimary;
        public bool? VariantPrimary
        {
            get { return this._VariantPrimary; }
            set { this._VariantPrimary = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _VariantName;
        /// <summary>
        /// A single name and value pair per row, so a variant with several axes needs several rows.
        /// </summary>
        public string VariantName
        {
            get { return this._VariantName; }
            set { this._VariantName = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _VariantValue;
        public string VariantValue
        {
            get { return this._VariantValue; }
            set { this._VariantValue = value; }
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
