/*
 * A request for per-seller sale data. It names the sellers to include, a free-text sort condition,
 * and a page index and page size for paging.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone.ForSaleQtyStatistics
{
    public class  SellerSaleDataInputDto 
    {        
        public List<string> SellerIDList { get; set; }        
        /// <summary>
        ///  排序条件
        /// </summary>
        public string DataSort { get; set; }
        /// <summary>
        /// 分页条件
        /// </summary>
        public int PageIndex { get; set; }
        /// <summary>
        /// 分页条件
        /// </summary>
        public int PageSize { get; set; }
    }
}
