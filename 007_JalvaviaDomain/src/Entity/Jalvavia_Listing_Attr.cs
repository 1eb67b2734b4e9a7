/*
 * Maps one row of the listing attribute table: a single named, typed value for a listing found by
 * SellerID, Sku and Wpid, with its group, source, rank and variant flags.
 */
using System;

namespace Jalvavia.Domain.Entity
{
    /// <summary>
    /// 表Jalvavia_Listing_Attr
    /// </summary>
    public class Jalvavia_Listing_Attr
    {
        public int ID { get; set; }
        public string Wpid { get; set; }
        public string SellerID { get; set; }
        public string Sku { get; set; }
        public string AttrName { get; set; }
        public string AttrType { get; set; }
        /// <summary>
        /// IsVariant and AttrIsVariant are separate nullable flags, so each can be null on its own.
        /// </summary>
        public bool? IsVariant { get; set; }
        public string VariantResourceType { get; set; }
        public string AttrValue { get; set; }
        public string AttrGroup { get; set; }
        public string AttrSource { get; set; }
        /// <summary>
        /// Nullable, so an attribute with no rank holds null rather than 0.
        /// </summary>
        public int? AttrRank { get; set; }
        public bool? AttrIsVariant { get; set; }
        public DateTime? CInputDate { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string Updater { get; set; }
        public string InputUser { get; set; }
    }
}
