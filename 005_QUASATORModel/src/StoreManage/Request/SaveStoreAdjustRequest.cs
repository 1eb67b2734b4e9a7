/*
 * Save request for a stock adjustment that reuses the BizStoreAdjust shape unchanged, plus a
 * separate holder for paired lists of new and source detail rows.
 */
using QUASATOR.Model.StoreManage;
using System.Collections.Generic;

namespace QUASATOR.Model.StoreManage.Request
{
    public class SaveStoreAdjustRequest : BizStoreAdjust
    {
        
    }

    public  class SaveStoreAdjustDetail
    {
        public List<BizStoreIODetail> newRows { get; set; }

        public List<BizStoreIODetail> sourceRows { get; set; }
    }

}
