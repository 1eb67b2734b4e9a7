/*
 * One row of the defective-stock log: IO number, accounting user and date, store, vendor, RMB
 * cost, IO type, defective quantity and remark. Every value is carried as a string, including the
 * numbers and the date.
 */
namespace QUASATOR.Model.StoreManage.Response
{
    public class BadStoreLogResponse
    {
        public string RecordID { get; set; }

        public string IONumber { get; set; }

        public string AccountUserID { get; set; }

        public string AccountUserName { get; set; }

        public string AccountDate { get; set; }

        public string StoreID { get; set; }

        public string VendorID { get; set; }

        public string VendorName { get; set; }

        public string CostRMB { get; set; }

        public string IOType { get; set; }

        public string QtyBad { get; set; }

        public string Remark { get; set; }
    }
}
