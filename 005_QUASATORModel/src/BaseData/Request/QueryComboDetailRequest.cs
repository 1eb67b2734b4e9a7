/*
 * Paged query for combo details, filtering by ProductCode, CName and ProductRecordID on top of
 * PageBaseModelRequest.
 */
namespace QUASATOR.Model.BaseData.Request
{
    public class QueryComboDetailRequest:PageBaseModelRequest
    {
        public string ProductCode { get; set; }
        public string CName { get; set; }
        public string ProductRecordID { get; set; }
        public QueryComboDetailRequest()
        {
        }

    }
}
