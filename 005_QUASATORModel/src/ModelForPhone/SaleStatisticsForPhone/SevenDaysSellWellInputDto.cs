/*
 * A paged request for seven-day best sellers across a list of seller IDs.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone
{
    public class SevenDaysSellWellInputDto
    {
        public List<string> SellerIDList { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }
}
