/*
 * Requests the component relationships for the selected row keys, between an outbound store and an
 * inbound store.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.StoreManage.Request
{
    public class QueryComboProductRelationShip
    {
        public List<string> SelectedRowKeys { get; set; }

        public string OutStoreID { get; set; }

        public string InStoreID { get; set; }
    }
}
