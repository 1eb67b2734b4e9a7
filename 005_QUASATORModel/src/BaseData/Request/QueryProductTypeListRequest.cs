/*
 * Paged query for product types, filtering by Code, CName and EName on top of
 * PageBaseModelRequest.
 */
namespace QUASATOR.Model.BaseData.Request
{
    public class QueryProductTypeListRequest : PageBaseModelRequest
    {
        public string Code { get; set; }
        public string CName { get; set; }
        public string EName { get; set; }
        public QueryProductTypeListRequest()
        {
        }
    }
}
