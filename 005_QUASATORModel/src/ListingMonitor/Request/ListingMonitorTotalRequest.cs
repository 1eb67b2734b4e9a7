/*
 * Total request scoped to a company, with FunctionName naming the function concerned.
 */
namespace QUASATOR.Model.ListingMonitor.Request
{
    public class ListingMonitorTotalRequest
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public int CompanyID { get; set; }
        public string FunctionName { get; set; }
    }
}
