/*
 * Paged stock-age query filtered by product code and store ID, both sent as strings.
 */
namespace QUASATOR.Model.StoreManage.Request
{
    public class QueryStoreAgeRequest : PageBaseModelRequest
    {
        /// <summary>
        /// 产品编号
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// 店铺
        /// </summary>
        public string StoreID { get; set; }
    }
}
