/*
 * A phone sale-statistics request: seller IDs, a number of days and a this-month flag.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone
{
    public class InputDto
    {
        public List<string> SellerIDList { get; set; }
        public int LastDaysNum { get; set; }
        public bool IsThisMonth { get; set; }
    }
}
