/*
 * Holds one seller account row for a marketplace: the seller and marketplace identity, a client id
 * and secret, the current access token with its expiry time, three separate last-update times for
 * seller-fulfilled, WFS-fulfilled and other orders, a validity flag and insert and update audit
 * fields. Every property is a plain get/set pair over its own private field, with no checks,
 * defaults or derived values, so whatever a caller or data mapper assigns is exactly what later
 * reads return. The nullable times stay null until set, so readers must test HasValue before using
 * them.
 */
using System;

namespace Jalvavia.Domain.Entity
{
    public class Jalvavia_Account
    {
        /// <summary>
        /// Stays 0 until assigned, since an int field defaults to zero; nothing in this class sets
        /// a key value.
        /// </summary>
        private int _ID;
        private string _SellerID;
        private string _MarketplaceName;
        private string _ClientId;
        private string _ClientSecret;
        private string _AccessToken;
        /// <summary>
        /// Nullable, so an account without a token can hold no expiry at all; a null here gives no
        /// time to compare against, so any code that checks token age must handle that case on its
        /// own.
        /// </summary>
        private DateTime? _AccessTokenExpiresTime;
        /// <summary>
        /// The three update times are separate fields, one per fulfillment kind; setting one leaves
        /// the other two unchanged.
        /// </summary>
        private DateTime? _SellerFulfilledOrderUpdateTime;
        private DateTime? _WFSFulfilledOrderUpdateTime;
        private DateTime? _OtherFulfilledUpdateTime;
        /// <summary>
        /// Held as a string rather than a bool, so any text is accepted and comparisons must match
        /// the exact stored letters.
        /// </summary>
        private string _IsValid;
        private string _InputUser;
        private string _Updater;
        /// <summary>
        /// UpdateTime and Inputdate are nullable too; a new object has both null until a caller
        /// fills them.
        /// </summary>
        private DateTime? _UpdateTime;
        private DateTime? _Inputdate;

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            set { _ID = value; }
            get { return _ID; }
        }
        /// <summary>
        /// Seller ID
        /// </summary>
        public string SellerID
        {
            set { _SellerID = value; }
            get { return _SellerID; }
        }
        /// <summary>
        /// Marketplace Name
        /// </summary>
        public string MarketplaceName
        {
            set { _MarketplaceName = value; }
            get { return _MarketplaceName; }
        }
        /// <summary>
        /// Client Id
        /// </summary>
        public string ClientId
        {
            set { _ClientId = value; }
            get { return _ClientId; }
        }
        /// <summary>
        /// Client Secret
        /// </summary>
        public string ClientSecret
        {
            set { _ClientSecret = value; }
            get { return _ClientSecret; }
        }
        /// <summary>
        /// Access Token
        /// </summary>
        public string AccessToken
        {
            set { _AccessToken = value; }
            get { return _AccessToken; }
        }
        /// <summary>
        /// Token Expiration Time
        /// </summary>
        public DateTime? AccessTokenExpiresTime
        {
            set { _AccessTokenExpiresTime = value; }
            get { return _AccessTokenExpiresTime; }
        }
        /// <summary>
        /// Seller fulfilled last updated time
        /// </summary>
        public DateTime? SellerFulfilledOrderUpdateTime
        {
            set { _SellerFulfilledOrderUpdateTime = value; }
            get { return _SellerFulfilledOrderUpdateTime; }
        }
        /// <summary>
        /// Last updated time
        /// </summary>
        public DateTime? WFSFulfilledOrderUpdateTime
        {
            set { _WFSFulfilledOrderUpdateTime = value; }
            get { return _WFSFulfilledOrderUpdateTime; }
        }
        /// <summary>
        /// Last updated time
        /// </summary>
        public DateTime? OtherFulfilledUpdateTime
        {
            set { _OtherFulfilledUpdateTime = value; }
            get { return _OtherFulfilledUpdateTime; }
        }
        /// <summary>
        /// N/Y
        /// </summary>
        public string IsValid
        {
            set { _IsValid = value; }
            get { return _IsValid; }
        }
        /// <summary>
        /// Inserted by
        /// </summary>
        public string InputUser
        {
            set { _InputUser = value; }
            get { return _InputUser; }
        }
        /// <summary>
        /// Updated by
        /// </summary>
        public string Updater
        {
            set { _Updater = value; }
            get { return _Updater; }
        }
        /// <summary>
        /// Updated datetime
        /// </summary>
        public DateTime? UpdateTime
        {
            set { _UpdateTime = value; }
            get { return _UpdateTime; }
        }
        /// <summary>
        /// Inserted datetime
        /// </summary>
        public DateTime? Inputdate
        {
            set { _Inputdate = value; }
            get { return _Inputdate; }
        }
    }
}
