/*
 * Inherits PageBaseModelRequest, filters by word name and adds an IsExport flag.
 */
namespace QUASATOR.Model.Mail.Request
{
    public class QueryAmazonSensitiveWordsListReq: PageBaseModelRequest
    {
        public string WordsName { get; set; }
        public bool IsExport { get; set; }
    }
}
