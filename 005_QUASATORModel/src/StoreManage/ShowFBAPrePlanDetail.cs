/*
 * Extends a pre-plan detail line with display data: titles and names, images, stock counts,
 * vendor, packing and weight figures, a background colour and flag name, sales averages, and the
 * product codes behind the line.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.StoreManage
{
    public class ShowFBAPrePlanDetail:FBAPrePlanDetail
    {
        public string Title { set; get; }
        public string ProductName { set; get; }

        public string ProductCName { set; get; } 

        public string SmallImageUrl { set; get; }

        public int afnFulfillableQuantity { set; get; }
        public int afnInboundShippedQuantity { set; get; }
        public int afnInboundReceivingQuantity{ set; get; }

        public int AvailableStock { set; get; }
        public int OrderAmount { set; get; }

        public int localStockQty { set; get; }
        public int Unshipped { set; get; }
        public int id { set; get; }
        public string VendorName { set; get; }
        public string KCapacity { get; set; }

        public string ImageUrl1  { get; set; }
        public int? PackingQty { set; get; }
        public int RatioQty { set; get; }
        public decimal GrossWeight { set; get; }
        public decimal NetWeight { set; get; }

        public string bgColor { set; get; }
        public string FlagName { set; get; }
        /// <summary>
        /// Decimal here but int in FBAPrePlanChooseFBAProductResponse, so copying one into the
        /// other needs an explicit cast, which truncates; for example, 2.7 becomes 2.
        /// </summary>
        public decimal avgSoldQty_7Days { set; get; }
        public decimal avgSoldQty_30Days { set; get; }

        public List<Response.FBAPrePlanChooseFBAProductCode> ProductCodeData { get; set; }


    }
}
