/*
 * Carries a new inventory count for the item record picked by Id; neither value is range-checked.
 */
namespace QUASATOR.Model.Jalvavia.Items.Request
{
    /// <summary>
    /// 更新商品库存
    /// </summary>
    public class UpdateItemInventoryRequest
    {
        public int InventoryCount { get; set; }
        public int Id { get; set; }
    }
}
