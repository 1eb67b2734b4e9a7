/*
 * Holds one seller account per company: its identifiers, credentials with a token and expiry,
 * three sync timestamps, and audit fields for who entered or changed the row and when.
 */
using System;

namespace Jalvavia.Domain.Dto
{
    public class JalvaviaAccountDto
    {
        public int CompanyId { get; set; }
        public int ID { get; set; }
        public string SellerID { get; set; }
        public string MarketplaceName { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string AccessToken { get; set; }
        /// <summary>
        /// Nullable, so an account with no token yet holds null here rather than DateTime.MinValue.
        /// </summary>
        public DateTime? AccessTokenExpiresTime { get; set; }
        public DateTime? SellerFulfilledOrderUpdateTime { get; set; }
        public DateTime? WFSFulfilledOrderUpdateTime { get; set; }
        public DateTime? OtherFulfilledUpdateTime { get; set; }
        /// <summary>
        /// IsValid is a string rather than a bool, so checks on it compare text.
        /// </summary>
        public string IsValid { get; set; }
        public string InputUser { get; set; }
        public string Updater { get; set; }
        public DateTime? UpdateTime { get; set; }
        public DateTime? Inputdate { get; set; }
    }
}
