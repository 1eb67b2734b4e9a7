/*
 * Holds a seller ID list and a marketplace name list, both null until assigned.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.Reports.Request
{
    //查询计算关联销售数据
    public  class MaxPurchaseDateRequest
    {
        //卖家列表
        public List<string> SellerIDList { get; set; }

        public List<string> MarketPlaceNameList { get; set; }
    }
}
