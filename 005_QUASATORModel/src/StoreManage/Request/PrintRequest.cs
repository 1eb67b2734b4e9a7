/*
 * Paged print request naming a label record and the batch of products, with their names and
 * quantities, to print.
 */
using System.Collections.Generic;
using QUASATOR.Model.StoreManage.Response;

namespace QUASATOR.Model.StoreManage.Request
{
    public class PrintRequest: PageBaseModelRequest
    {

        public string LabelRecordID { get; set; }

        public List<BatchPrintModel> PrintData { get; set; }
    }
}
