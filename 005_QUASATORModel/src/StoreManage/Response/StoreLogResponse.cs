/*
 * One row of a stock log: a product's movement in a store with its document number, accounting
 * date, balances before and after, quantity, types, cost and accounting user. Every value is a
 * string, so numbers must be parsed before sorting or summing.
 */
using System;

namespace QUASATOR.Model.StoreManage.Response
{
    public class StoreLogResponse
    {
        public String RecordID { set; get; }
        public String IORecordID { set; get; }
        public string ProductCode { set; get; }
        public String ProductEName { set; get; }
        public String ProductCName { set; get; }
        public String StoreID { set; get; }
        public String IONumber { set; get; }
        public string AccountDate { set; get; }
        public string BegQty { set; get; }
        public string EndQty { set; get; }
        public string Qty { set; get; }
        public string IOType { set; get; }
        public string DOType { set; get; }
        public string CostRMB { set; get; }
        public string AccountUserID { set; get; }
        public string AccountUserName { set; get; }
        public string Remark { set; get; }
    }
}
