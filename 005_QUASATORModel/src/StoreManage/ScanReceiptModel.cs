/*
 * Receipt-scan data. ScanReceiptModel pairs an FNSKU's goods subject and image with one product
 * code and its relative quantity. ScanReceiptInStoreInfo carries a quantity for an FNSKU, store
 * and seller, plus a list of ScanProduct code and relative-quantity pairs.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.StoreManage
{
    public class ScanReceiptModel
    {
        //查询ASIN
        public string GoodsSubject { set; get; }
        public string GoodsImageUrl { set; get; }
        public string ProductCode { set; get; }
        public string ProductImageUrl { set; get; }
        public int RelativeQty { set; get; }
        public string SellerID { set; get; }
        public string FNSKU { set; get; }
    }

    public class ScanReceiptInStoreInfo
    {
        public string FNSKU { set; get; }
        public string StoreID { set; get; }
        public string SellerID { set; get; }
        public int Qty { set; get; }
        public List<ScanProduct> ProductInfoList { set; get; }
    }
    public class ScanProduct
    {
        public string ProductCode { set; get; }
        public int RelativeQty { set; get; }
    }
}
