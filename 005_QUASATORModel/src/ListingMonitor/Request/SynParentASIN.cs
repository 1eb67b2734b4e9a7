/*
 * Carries a list of int ids plus CompanyID; the list stays null until it is set.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.ListingMonitor.Request
{
   public class SynParentASIN
    {
        public List<int> list_ID { get; set; }
        public int CompanyID { get; set; }
    }
}
