/*
 * Paged query of combo products filtered by ProductCode, CName, EName and StoreID.
 */
namespace QUASATOR.Model.StoreManage.Request
{
    public class QueryComboListRequest : PageBaseModelRequest
    {
        public string ProductCode { get; set; }

        public string CName { get; set; }

        public string EName { get; set; }

        public string StoreID { get; set; }
    }
}
