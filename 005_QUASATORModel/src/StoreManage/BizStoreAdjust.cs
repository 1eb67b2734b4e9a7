/*
 * Header of a stock adjustment mapped to the BizStoreAdjust table. It holds the adjustment number,
 * store, who entered it and when, a remark, and its list of detail lines.
 */
using SqlSugar;
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.StoreManage
{
    [SugarTable("BizStoreAdjust")]
    public class BizStoreAdjust
    {
        public string RecordID { get; set; }

        public string SANumber { get; set; }

        public string StoreID { get; set; }

        public string InputUserID { get; set; }

        public string InputUserName { get; set; }

        public DateTime InputDate { get; set; }

        public string Remark { get; set; }

        public List<BizStoreAdjustDetail> Details { get; set; }

    }


}
