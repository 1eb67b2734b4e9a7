/*
 * Two int counters, Total and UsdTotal, each reading 0 by default.
 */
namespace QUASATOR.Model.ListingMonitor
{
    public class ListingMonitorTotal
    {
        public int Total { get; set; }

        public int UsdTotal { get; set; }
    }
}
