/*
 * A request naming the sellers whose top seven-day sellers are wanted.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone
{
    public class Top5SevenDaysSellWellInputDto
    {
        public List<string> SellerIDList { get; set; }
    }
}
