/*
 * Paged query of storage location records, narrowed by product code and store. Both filters are
 * free-form strings.
 */
namespace QUASATOR.Model.StoreManage.Request
{
    public class QueryStorageLocationRequest : PageBaseModelRequest
    {
        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 仓库
        /// </summary>
        public string StoreID { get; set; }
    }
}
