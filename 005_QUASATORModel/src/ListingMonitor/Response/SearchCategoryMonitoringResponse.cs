/*
 * Adds no members, so the response shape is exactly Amazon_CategoryMonitoring.
 */
namespace QUASATOR.Model.ListingMonitor.Response
{
	public class SearchCategoryMonitoringResponse: Amazon_CategoryMonitoring
	{
	}
}
