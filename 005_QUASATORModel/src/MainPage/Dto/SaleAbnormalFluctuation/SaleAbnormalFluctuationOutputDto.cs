/*
 * Describes per-product sales changes. Each SaleAbnormalFluctuationDto carries seller, ASIN, SKU,
 * image, flag name, background colour, price, current and older sales counts and their difference,
 * and the output class wraps a list of them with two tooltips.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.MainPage.Dto.SaleAbnormalFluctuation
{
    /// <summary>
    /// 销售异常浮动 输出model
    /// </summary>
   public class SaleAbnormalFluctuationDto
    {
        public string SellerID { get; set; }
        public string ASIN { get; set; }
        public string SellerSKU { get; set; }
        public string ImageUrl { get; set; }
       
        public string FlagName{ get; set; }
        public string bgColor { get; set; }
        public string Currency { get; set; }
        public decimal Price { get; set; }
        public int SalesQty { get; set; }
        public int OldSalesQty { get; set; }
        /// <summary>
        /// Stored, not computed, so it need not equal SalesQty minus OldSalesQty.
        /// </summary>
        public int difSales { get; set; }
        public string MarketPlaceName { get; set; }
        /// <summary>
        /// On each read, joins the fixed scheme-and-www prefix, MarketPlaceName, the /gp/product/
        /// path and ASIN. A null part joins as empty text rather than throwing, and the empty
        /// setter ignores assignments.
        /// </summary>
        public string url
        {
            get => "http://www." + this.MarketPlaceName + "/gp/product/" + ASIN;
            set { }
        }

    }

   /// <summary>
   /// 销售异常浮动 web返回值
   /// </summary>
    public class SaleAbnormalFluctuationOutputDto
    {
        public string FirstToolTip { get; set; }

        public string LastToolTip { get; set; }

        public List<SaleAbnormalFluctuationDto> SaleDataList { get; set; }

    }

  
}
