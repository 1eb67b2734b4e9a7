/*
 * Batch delete request with two integer ID lists, listID and listMainID, both documented as IDs to
 * delete.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.ListingMonitor.Request
{
    public class DeleteProductListingRequest
    {
        /// <summary>
        /// 删除ID
        /// </summary>
        public List<int> listID { get; set; }

        /// <summary>
        /// 删除ID
        /// </summary>
        public List<int> listMainID { get; set; }
    }
}
