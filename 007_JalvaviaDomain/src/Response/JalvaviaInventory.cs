/*
 * One SKU's inventory: the seller sku and a quantity given as a unit plus a whole-number amount.
 */
namespace Jalvavia.Domain.Response
{

    public class Quantity
    {
        public string unit { get; set; }
        public int amount { get; set; }
    }

    public class InventoryResponse
    {
        /// <summary>
        /// seller sku
        /// </summary>
        public string sku { get; set; }
        public Quantity quantity { get; set; }
    }
}
