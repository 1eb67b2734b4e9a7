/*
 * Paged export request, restricted to the listed store IDs.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.StoreManage.Request
{
    public class ExportStoreListRequest : PageBaseModelRequest
    {
        public List<string> StoreIDList { get; set; }
    }
}
