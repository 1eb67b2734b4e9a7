/*
 * Holds one row of the Jalvavia_Account table as a plain SqlSugar entity: seller identity, API
 * credential strings, a cached access token with its expiry, three fulfilment-kind timestamps and
 * audit columns. The SugarTable attribute fixes the table name, so renaming the class does not
 * change which table it maps to. The class has no behavior of its own. Each property only reads or
 * writes its value, and the empty constructor lets the ORM create instances. The listing,
 * attribute, variant and order classes in this namespace carry SellerID as text that points back
 * at an account.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model.Jalvavia
{
    /// <summary>
    /// Jalvavia_Account
    /// </summary>
    [SugarTable("Jalvavia_Account")]
    public class Jalvavia_Account
    {
        public Jalvavia_Account()
        { }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>		
        private int _ID;
        /// <summary>
        /// ID is an int, so a new instance reads 0 until the ORM or a caller sets it.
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
        /// Listing, attribute, variant and order rows in this namespace hold this same text, so
        /// changing it here leaves those rows pointing at the old value.
        /// </summary>
        public string SellerID
        {
            get { return this._SellerID; }
            set { this._SellerID = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>		
        private string _MarketplaceName;
        /// <summary>
        /// The notes mark this Nullable:False, but a new instance still holds null here, and
        /// nothing in the class enforces the note.
        /// </summary>
        public string MarketplaceName
        {
            get { return this._MarketplaceName; }
            set { this._MarketplaceName = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _ClientId;
        /// <summary>
        /// ClientId, ClientSecret, ConsumerID, ChannelType and PrivateKey are all raw strings, and
        /// the class neither validates nor combines them.
        /// </summary>
        public string ClientId
        {
            get { return this._ClientId; }
            set { this._ClientId = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _ClientSecret;
        public string ClientSecret
        {
            get { return this._ClientSecret; }
            set { this._ClientSecret = value; }
        }

        public string ConsumerID { get; set; }

        public string ChannelType { get; set; }

        public string PrivateKey { get; set; }

        /// <summary>
        /// OpreationUser is an auto-property, unlike the field-backed members around it, and both
        /// forms behave the same to callers and to SqlSugar.
        /// </summary>
        public string OpreationUser { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _AccessToken;
        /// <summary>
        /// AccessToken and AccessTokenExpiresTime work as a pair, but nothing here updates one when
        /// the other changes.
        /// </summary>
        public string AccessToken
        {
            get { return this._AccessToken; }
            set { this._AccessToken = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private DateTime? _AccessTokenExpiresTime;
        /// <summary>
        /// If this is null, a test such as AccessTokenExpiresTime &lt; DateTime.Now is false in C#,
        /// so a null expiry never reads as expired by that comparison.
        /// </summary>
        public DateTime? AccessTokenExpiresTime
        {
            get { return this._AccessTokenExpiresTime; }
            set { this._AccessTokenExpiresTime = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private DateTime? _SellerFulfilledOrderUpdateTime;
        /// <summary>
        /// This is the first of three nullable timestamps for the seller, WFS and other fulfilment
        /// kinds, and each may be null independently of the others.
        /// </summary>
        public DateTime? SellerFulfilledOrderUpdateTime
        {
            get { return this._SellerFulfilledOrderUpdateTime; }
            set { this._SellerFulfilledOrderUpdateTime = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private DateTime? _WFSFulfilledOrderUpdateTime;
        public DateTime? WFSFulfilledOrderUpdateTime
        {
            get { return this._WFSFulfilledOrderUpdateTime; }
            set { this._WFSFulfilledOrderUpdateTime = value; }
        }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private DateTime? _OtherFulfilledUpdateTime;
        public DateTime? OtherFulfilledUpdateTime
        {
            get { return this._OtherFulfilledUpdateTime; }
            set { this._OtherFulfilledUpdateTime = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>		
        private string _IsValid;
        /// <summary>
        /// IsValid is a string rather than a bool, so callers compare text values, as they also do
        /// for SystemUser and SysytemModulePrivilege.
        /// </summary>
        public string IsValid
        {
            get { return this._IsValid; }
            set { this._IsValid = value; }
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
        /// <summary>
        /// UpdateTime and Inputdate are nullable, so an instance that has not been saved has
        /// neither stamp.
        /// </summary>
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
        private DateTime? _Inputdate;
        public DateTime? Inputdate
        {
            get { return this._Inputdate; }
            set { this._Inputdate = value; }
        }
    }
}
