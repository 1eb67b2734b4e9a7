/*
 * Save payloads for purchase checks: the BizOrderCheck header, and detail rows split into newRows
 * and sourceRows.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.PurchaseManage.Request
{    
    public class SavePurchaseCheck : BizOrderCheck
    {
    }

    public class SavePurchaseCheckDetail 
    {
        public List<BizOrderCheckDetail> newRows { get; set; }
        public List<BizOrderCheckDetail> sourceRows { get; set; }
    }

}
