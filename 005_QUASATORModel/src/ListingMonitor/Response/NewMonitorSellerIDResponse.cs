/*
 * Response row holding a single SellerID string.
 */
namespace QUASATOR.Model.ListingMonitor.Response
{
   public class NewMonitorSellerIDResponse
    {
        /// <summary>
        /// SellerID
        /// </summary>
        public string SellerID { get; set; }
    }
}
