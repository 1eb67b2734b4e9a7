/*
 * Paged filter taking lists of seller SKUs, FNSKUs and status strings.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.StoreManage.Request
{
    public class FBAStoreOutShippingDetailRequest:PageBaseModelRequest
    {
        public List<String> SellerSKU { set; get; }
        public List<String> FnSku { set; get; }
        public List<String> Status { set; get; }

    }
}
