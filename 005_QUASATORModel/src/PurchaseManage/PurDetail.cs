/*
 * Holds one suggested purchase line per vendor and product, with the quantity kept as a string.
 */
namespace QUASATOR.Model.PurchaseManage
{
    public class PurDetail
    {
        public string VendorID { get; set; }//供应商ID

        public string Productcode { get; set; }//商品编码

        public string Quantity { get; set; }//建议采购数量

        public string Remark { get; set; }//备注

        public string SoNo { get; set; }//销售订单号
    }
}
