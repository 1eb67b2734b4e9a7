/*
 * A combo product with its stock quantity and a list of component products. Each
 * ComboDetailProduct names its combo by code and its parent record, and keeps its own stock
 * quantity separate from RelateQty.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.StoreManage.Response
{
    public class ComboProduct
    {
        public string RecordID { get; set; }

        public string ProductCode { get; set; }

        public string CName { get; set; }

        public string EName { get; set; }

        public int StoreQty { get; set; }

        public List<ComboDetailProduct> DetailList { get; set; }
    }


    public class ComboDetailProduct
    {

        public string ComboProductCode { get; set; }

        public string PRecordID { get; set; }

        public string ProductCode { get; set; }

        public string CName { get; set; }

        public string EName { get; set; }

        public int StoreQty { get; set; }

        public int RelateQty { get; set; }

    }
}
