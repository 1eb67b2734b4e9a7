/*
 * Holds one row of an urgent-purchase listing: product, warehouse, vendor and stock figures. Every
 * member is a string, including prices and quantities such as sales, stock and in-transit counts,
 * so any arithmetic needs parsing first.
 */
namespace QUASATOR.Model.PurchaseManage
{
    public class EmergencyPurchase
    {
        public string StoreID { get; set; }//仓库
        public string ProductCode { get; set; }//商品编码
        public string ImageUrl1 { get; set; }//图片
        public string ProductName { get; set; }//商品名称
        public string Style1 { get; set; }//规格1
        public string Style2 { get; set; }//规格2
        public string Style3 { get; set; }//规格3
        public string PurchasePriceRMB { get; set; }//采购价
        public string SaQty { get; set; }//日均销量
        public string StockQty { get; set; }//仓库当前库存
        public string VendorID { get; set; }//供应商
        public string POQty { get; set; }//采购订单在途量（已下单未入库）
        /// <summary>
        /// Stored as text, so blank and 0 are different values here.
        /// </summary>
        public string OutOfStockQty { get; set; }//可断货数量
        public string Purchaser { get; set; }//采购员（采购部门员工）
        public string VendorName { get; set; }//供应商名称
        public string VendorSKU { get; set; }//供应商货号
    }
}
