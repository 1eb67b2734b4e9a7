/*
 * One line of a combination or split: store, product, quantity and an int IO type. It also carries
 * names, the store quantity and the component products in DetailList.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.StoreManage.Response
{
    public class BizCombinationSplitDetail
    {
        public string RecordID { get; set; }

        public string PRecordID { get; set; }

        public string StoreID { get; set; }

        public string ProductCode { get; set; }

        public int Qty { get; set; }

        public int IOType { get; set; }

        public string Remark { get; set; }

        public string CName { get; set; }

        public string EName { get; set; }

        public int StoreQty { get; set; }

        public List<ComboDetailProduct> DetailList { get; set; }
        /// <summary>
        /// A nullable bool, so it can be true, false or unset.
        /// </summary>
        public bool? isOriginal { get; set; }
    }
}
