/*
 * Save payloads for purchase plans: the BizPurchasePlan header, and detail rows given as newRows
 * and sourceRows lists.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.PurchaseManage.Request
{    
    public class SavePurchasePlan : BizPurchasePlan
    {
    }

    public class SavePurchasePlanDetail 
    {
        
        public List<BizPurchasePlanDetail> newRows { get; set; }
        public List<BizPurchasePlanDetail> sourceRows { get; set; }

    }
}
