using System.Collections.Generic;

namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone
{
    /// <summary>
    /// Today-sales query. ASIN, PASIN and SKU are optional filters.
    /// </summary>
    public class TodaySaleDataInputDto
    {
        public List<string> SellerIDList { get; set; }
        /// <summary>
        /// A single seller id, kept apart from SellerIDList.
        /// </summary>
        public string SellerId { get; set; }
        /// <summary>
        /// 可选::一般来源于搜索，通过搜索亚马逊标识来过滤，而不是字母
        /// </summary>
        public string ASIN { get; set; }
        /// <summary>
        /// 可选::一般来源于搜索，通过搜索亚马逊标识来过滤，而不是字母
        /// </summary>
        public string PASIN { get; set; }
        /// <summary>
        /// 可选:: 在已经知道的情况下，可以通过它来过滤
        /// </summary>
        public string SKU { get; set; }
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
