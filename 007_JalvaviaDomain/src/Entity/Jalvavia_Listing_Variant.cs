/*
 * Maps one row of the variant table: a single variant name and value for an item, grouped by
 * VariantGroupId under a seller.
 */
using System;

namespace Jalvavia.Domain.Entity
{
    /// <summary>
    /// 表Jalvavia_Listing_Variant
    /// </summary>
    public class Jalvavia_Listing_Variant
    {
        public int ID { get; set; }
        public string SellerID { get; set; }
        public string Wpid { get; set; }
        public string Upc { get; set; }
        public string VariantGroupId { get; set; }
        /// <summary>
        /// Both flags are nullable bools and are stored apart from each other.
        /// </summary>
        public bool? IsPrimary { get; set; }
        public bool? VariantPrimary { get; set; }
        public string VariantName { get; set; }
        public string VariantValue { get; set; }
        public DateTime? CInputDate { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string Updater { get; set; }
        public string InputUser { get; set; }
    }
}
