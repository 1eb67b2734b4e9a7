/*
 * OrderDateAnalysisDto gives order and sales counts for one hour. OrderDateAnalysisOutputDto holds
 * the same data as three separate lists of hours, order counts and sales counts, and nothing here
 * keeps them aligned or equal in length.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.MainPage.Dto.OrderDateAnalysis
{
    public class OrderDateAnalysisDto
    {
        /// <summary>
        /// 小时
        /// </summary>
        public int Hour { get; set; }

        /// <summary>
        /// 订单量
        /// </summary>
        public int OrderQty { get; set; }

        /// <summary>
        /// 销量
        /// </summary>
        public int SaleQty { get; set; }
    }

    public class OrderDateAnalysisOutputDto
    {
        public List<int> HoursList { get; set; }

        public List<int> OrderQtyList { get; set; }

        public List<int> SaleQtyList { get; set; }
    }
}
