/*
 * Carries a new price Amount for the item record picked by Id; neither value is checked.
 */
namespace QUASATOR.Model.Jalvavia.Items.Request
{
    /// <summary>
    /// 更新产品价格请求
    /// </summary>
    public class UpdateItemPriceRequest
    {
        public decimal Amount { get; set; }
        public int Id { get; set; }
    }
}
