/*
 * Paged filter for receiving notes by a list of store IDs, FNSKU, product code, note number and
 * status.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model.StoreManage.Request
{
    public class QueryReceivingNoteRequest:PageBaseModelRequest
    {
        public List<String> StoreIDList { set; get; }
        public String FNSKU { set; get; }
        public string ProductCode { set; get; }
        public String RNNumber { set; get; }
        public String Status { set; get; }
    }
}
