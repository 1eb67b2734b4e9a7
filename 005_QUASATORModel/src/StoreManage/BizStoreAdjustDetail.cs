/*
 * One line of a stock adjustment: the product and its parent product code, the adjusted quantity
 * and type, the quantity in store, and a display name and image.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model.StoreManage
{
    public class BizStoreAdjustDetail
    {
        public string RecordID { get; set; }

        public string PRecordID { get; set; }

        public string ProductCode { get; set; }

        public string ParentProductCode { get; set; }

        public int Qty { get; set; }

        public string Type { get; set; }

        public int InStoreQty { get; set; }
        public string CName { get; set; }

        public string ImageUrl { get; set; }
    }
}
