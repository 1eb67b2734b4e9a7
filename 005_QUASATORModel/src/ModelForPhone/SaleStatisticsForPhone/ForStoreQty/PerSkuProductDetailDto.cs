/*
 * One detail row per product code and store code, carrying stock, purchase in-transit, allot and
 * related quantities as non-nullable ints that read 0 when unset.
 */
namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone.ForStoreQty
{
    public class PerSkuProductDetailDto
    {
        public string ProductCode { get; set; }
        public string StoreCode { get; set; }
        public int StoreQty { get; set; }
        public int PurOnroad { get; set; }
        /// <summary>
        /// 调拨
        /// </summary>
        public int AllotQty { get; set; }
        public int RelatedQty { get; set; }
    }
}
