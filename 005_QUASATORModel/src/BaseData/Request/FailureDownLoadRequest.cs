/*
 * Wraps a DataTable of failed rows as a download request.
 */
namespace QUASATOR.Model.BaseData.Request
{
    public class FailureDownLoadRequest
    {
        public System.Data.DataTable FailureTable { get; set; }
        public FailureDownLoadRequest()
        {
        }
    }
}
