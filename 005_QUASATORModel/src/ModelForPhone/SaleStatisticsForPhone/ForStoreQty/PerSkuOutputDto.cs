/*
 * Stock summary for one SKU: top-level store quantity, purchase in transit and allot quantity,
 * plus a list of detail rows, each keyed by product code and store code.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone.ForStoreQty
{
    public class PerSkuOutputDto
    {
        /// <summary>
        /// 仓储费预估用库存(也是amazon需发货的库存)
        /// </summary>
        public int StoreQty { get; set; }

        /// <summary>
        /// 采购在途
        /// </summary>
        public int PurOnroad { get; set; }

        public int AllotQty { get; set; }
        /// <summary>
        /// 店铺详情List
        /// </summary>
        public List<PerSkuProductDetailDto> DetailList { get; set; }
    }
}
