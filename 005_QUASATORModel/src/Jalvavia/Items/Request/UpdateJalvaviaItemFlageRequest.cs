using System.Collections.Generic;

namespace QUASATOR.Model.Jalvavia.Items.Request
{
    /// <summary>
    /// 更新沃尔玛店铺商品标记
    /// </summary>
    public class UpdateJalvaviaItemFlageRequest
    {
        /// <summary>
        /// 是否有标记商品 (0/1) 1有
        /// </summary>
        public int Flagged { get; set; }
        /// <summary>
        /// sku
        /// </summary>
        public List<int> ItemIds { get; set; }
    }

}
