using System.Collections.Generic;

namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone
{
    /// <summary>
    /// 7日热销产品 输出
    /// </summary>
    public class AsinSellWellSevenDaysOutputDto
    {
        /// <summary>
        /// Count of all matching rows, not just this page, so paging can be worked out.
        /// </summary>
        public int TotalCount { get; set; }
        public List<AsinSellWellSevenDaysDto> AsinSellWellSevenDaysList { get; set; }
    }
    public class AsinSellWellSevenDaysDto
    {
        /// <summary>
        /// Position of the row in the ranked result, filled from the query.
        /// </summary>
        public int RowNum { get; set; }
        /// <summary>
        /// 亚马逊小图地址
        /// </summary>
        public string SmallImageUrl { get; set; }
        /// <summary>
        /// 亚马逊链接
        /// </summary>
        public string AmazonUrl { get; set; }
        /// <summary>
        /// ASIN
        /// </summary>
        public string ASIN{ get; set; }
        /// <summary>
        /// SKU
        /// </summary>
        public string SKU { get; set; }
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal SaleQty { get; set; }
    }
}
