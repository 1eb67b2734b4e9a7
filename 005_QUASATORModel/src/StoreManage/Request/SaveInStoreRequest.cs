/*
 * Save payloads for stock-in: SaveInStore reuses BizStoreIO unchanged, and SaveInStoreDetail holds
 * new and source detail lists.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.StoreManage.Request
{
    public class SaveInStore : BizStoreIO
    {
       
    }

    public class SaveInStoreDetail
    {
        public List<BizStoreIODetail> newRows { get; set; }
        public List<BizStoreIODetail> sourceRows { get; set; }
        
    }
}
