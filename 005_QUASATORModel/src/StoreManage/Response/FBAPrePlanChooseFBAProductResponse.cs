/*
 * Describes one selectable listing for a pre-plan: seller, ASIN, SKU, FNSKU, names, marketplace
 * and local stock figures, and sales averages. ProductCodeData lists the product codes behind the
 * listing, each with its own quantity and stock counts. All counts are non-nullable ints, so a
 * figure that was never set reads 0.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.StoreManage.Response
{
    public class FBAPrePlanChooseFBAProductResponse
    {
        public string SellerID { get; set; }
        public int ID { get; set; }
        public string SmallImageUrl { get; set; }
        public string ASIN { get; set; }
        public string SellerSKU { get; set; }
        public string ItemName { get; set; }
        public string FNSKU { get; set; }
        public string CName { get; set; }
        public string EName { get; set; }
        public string StoreID { get; set; }
        public int AvailableStock { get; set; }
        public int localStockQty { get; set; }
        public int Unshipped { get; set; }
        public int afnFulfillableQuantity { get; set; }
        public int afnInboundShippedQuantity { get; set; }
        public int afnInboundReceivingQuantity { get; set; }
        public int OrderAmount { get; set; }

        public List<Response.FBAPrePlanChooseFBAProductCode> ProductCodeData { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks { set; get; }
        /// <summary>
        /// Whole numbers here, while ShowFBAPrePlanDetail holds the same-named averages as decimal.
        /// </summary>
        public int avgSoldQty_7Days { set; get; }
        public int avgSoldQty_30Days { set; get; }
        public string ProductCode { set; get; }


    }

    /// <summary>
    /// Also used by SaveFBAPrePlanDetail and ShowFBAPrePlanDetail, so a change to this class
    /// reaches all three.
    /// </summary>
    public class FBAPrePlanChooseFBAProductCode
    {

        public string SellerSKU { get; set; }
        public string ProductCode { get; set; }
        public int Qty { get; set; }
        /// <summary>
        /// 亚马逊
        /// </summary>
        public int AvailableStock { get; set; }
        /// <summary>
        /// 本地库存量
        /// </summary>
        public int localStockQty { get; set; }
        /// <summary>
        /// 待寄数量
        /// </summary>
        public int Unshipped { get; set; }
    }
}
