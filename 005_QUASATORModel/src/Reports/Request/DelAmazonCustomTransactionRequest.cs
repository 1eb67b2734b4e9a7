/*
 * Carries a request to delete custom transaction imports: a list of selected key strings, full row
 * objects that hold only RecordID, and the requesting user's ID.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.Reports.Request
{
    public class DelAmazonCustomTransactionRequest:PageBaseModelRequest
    {
        //选中的IDS
        public List<string> SelectedRowKeys { get; set; }
        //全表数据
        public List<AmazonCustomTransactionModel> selectedRows { get; set; }
        public string UserID { get; set; }
    }

    public class AmazonCustomTransactionModel
    {
        public string RecordID { get; set; }

    }

}
