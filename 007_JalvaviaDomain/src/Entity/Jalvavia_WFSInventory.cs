/*
 * Maps one row of WFS stock per seller and item, with its item codes, stock counts, a modified
 * date, node type and audit fields.
 */
using System;

namespace Jalvavia.Domain.Entity
{
    /// <summary>
    /// 表 Jalvavia_WFSInventory
    /// </summary>
    public class Jalvavia_WFSInventory
    {
        public int ID { get; set; }
        public string SellerID { get; set; }
        public string Wpid { get; set; }
        public string Upc { get; set; }
        public string Sku { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public int? AvailToSellQty { get; set; }
        public int? OnHandQty { get; set; }
        public string ShipNodeType { get; set; }
        public DateTime? CInputDate { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string Updater { get; set; }
        public string InputUser { get; set; }
    }
}
