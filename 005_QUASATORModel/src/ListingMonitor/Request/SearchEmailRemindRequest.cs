/*
 * A paged search request that adds only an int CompanyID, which reads 0 when unset.
 */
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model.ListingMonitor.Request
{
    public class SearchEmailRemindRequest : PageBaseModelRequest
    {
        public int CompanyID { get; set; }
    }
}
