/*
 * Maps one row of the listing table: a seller's item keyed by SellerID with Sku, Wpid, Upc and
 * Gtin identifiers, plus product text, images, stock counts, price, status and variant-group data.
 * Its stock fields mirror Jalvavia_WFSInventory, and its VariantGroupId and grouping fields match
 * data held per variant in Jalvavia_Listing_Variant. Most value types are nullable, so an absent
 * value stays null rather than becoming zero or false, and every row ends with the same four audit
 * fields.
 */
using System;

namespace Jalvavia.Domain.Entity
{
    /// <summary>
    /// listing  表
    /// </summary>
    public class Jalvavia_Listing
    {
        public int ID { get; set; }
        public string SellerID { get; set; }
        public string ItemId { get; set; }
        public string Mart { get; set; }
        public string Sku { get; set; }
        public string ShipNode_Type { get; set; }
        public string Wpid { get; set; }
        public string Upc { get; set; }
        public string Gtin { get; set; }
        public string ProductName { get; set; }
        public string Description { get; set; }
        public string Brand { get; set; }
        /// <summary>
        /// Nullable bools give three states: true, false, or null when no value was set.
        /// </summary>
        public bool? FreeShipping { get; set; }
        public bool? IsMarketPlaceItem { get; set; }
        public string ImageURL { get; set; }
        /// <summary>
        /// Images fill fixed slots, ImageURL then ImageURL1 to ImageURL8, so a listing holds at
        /// most nine URLs.
        /// </summary>
        public string ImageURL1 { get; set; }
        public string ImageURL2 { get; set; }
        public string ImageURL3 { get; set; }
        public string ImageURL4 { get; set; }
        public string ImageURL5 { get; set; }
        public string ImageURL6 { get; set; }
        public string ImageURL7 { get; set; }
        public string ImageURL8 { get; set; }
        /// <summary>
        /// Null here means no count was set, which differs from a count of 0.
        /// </summary>
        public int? InventoryCount { get; set; }
        public string InventoryUnit { get; set; }
        /// <summary>
        /// These WFS columns share their names with Jalvavia_WFSInventory (AvailToSellQty,
        /// OnHandQty, ModifiedDate), and WFSModifiedDate holds the stock time of that data.
        /// </summary>
        public int? WFSAvailToSellQty { get; set; }
        public int? WFSOnHandQty { get; set; }
        public DateTime? WFSModifiedDate { get; set; }
        public string Shelf { get; set; }
        public string ProductType { get; set; }
        /// <summary>
        /// Amount has no currency of its own; read it with Currency.
        /// </summary>
        public decimal? Amount { get; set; }
        public string Currency { get; set; }
        public string PublishedStatus { get; set; }
        public string LifecycleStatus { get; set; }
        public string VariantGroupId { get; set; }
        public bool? VariantGroupInfo_IsPrimary { get; set; }
        public bool? VariantGroupInfo_Primary { get; set; }
        /// <summary>
        /// Only one grouping name and value pair fits per listing row.
        /// </summary>
        public string GroupingAttributes_Name { get; set; }
        public string GroupingAttributes_Value { get; set; }
        /// <summary>
        /// CInputDate and UpdateTime are separate, so a row can carry both its creation and its
        /// last change time.
        /// </summary>
        public DateTime? CInputDate { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string Updater { get; set; }
        public string InputUser { get; set; }
    }
}
