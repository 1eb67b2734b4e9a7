/*
 * Groups four ranking lists for one response: by order count and by sales count, each once per
 * ASIN and once per SKU, with every row holding an image URL, the identifier and the count.
 * Nothing here limits a list to ten entries or sorts it; that depends on whoever fills them.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.MainPage.Dto.SaleTop10
{
    public class ASINOrderQtyTop10Dto
    {
        public string	SmallImageUrl { get; set; }
        public string	ASIN { get; set; }
        public int	    OrderQty { get; set; }
    }

    public class ASINSaleQtyTop10Dto
    {
        public string	SmallImageUrl { get; set; }
        public string	ASIN { get; set; }
        public int	    SaleQty { get; set; }
    }

    public class SaleTop10Output
    {
        public List<ASINOrderQtyTop10Dto> ASINOrderQtyTop10List {get; set;}
        public List<SKUOrderQtyTop10Dto>  SKUOrderQtyTop10List {get; set;}
        public List<ASINSaleQtyTop10Dto>  ASINSaleQtyTop10List {get; set;}
        public List<SKUSaleQtyTop10Dto>   SKUSaleQtyTop10List {get; set;}
    }

    public class SKUOrderQtyTop10Dto
    {
        public string	SmallImageUrl { get; set; }
        public string	SKU { get; set; }
        public int	    OrderQty { get; set; }
    }

    public class SKUSaleQtyTop10Dto
    {
        public string	SmallImageUrl { get; set; }
        public string	SKU { get; set; }
        public int	    SaleQty { get; set; }
    }
}
