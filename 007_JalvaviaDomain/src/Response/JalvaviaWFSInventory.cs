/*
 * Models a WFS inventory reply: paging headers, then a payload of SKUs, each listing available and
 * on-hand counts per ship node.
 */
using System.Collections.Generic;

namespace Jalvavia.Domain.Response
{
    public class ShipNodesItem
    {
        /// <summary>
        /// Kept as a string; it is not parsed into a date here.
        /// </summary>
        public string modifiedDate { get; set; }
        public int availToSellQty { get; set; }
        public int onHandQty { get; set; }
        public string shipNodeType { get; set; }
    }

    public class InventoryItem
    {
        public string sku { get; set; }

        public List<ShipNodesItem> shipNodes { get; set; }
    }

    public class Payload
    {
        public List<InventoryItem> inventory { get; set; }
    }

    public class WFSInventory
    {
        public Headers headers { get; set; }

        public Payload payload { get; set; }
    }
}
