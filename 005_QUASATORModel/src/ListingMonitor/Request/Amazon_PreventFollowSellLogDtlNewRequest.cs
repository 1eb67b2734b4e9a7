/*
 * Paged request selecting one log's detail entries by LogID and CompanyID.
 */
namespace QUASATOR.Model.ListingMonitor.Request
{
    public class Amazon_PreventFollowSellLogDtlNewRequest:PageBaseModelRequest
    {
        
        public int CompanyID { get; set; }
        public int LogID { get; set; }


    }
}
