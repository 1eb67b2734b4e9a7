/*
 * Extends K3SalesOrder with one string auto-property, K3CustId, which is null by default.
 */
namespace QUASATOR.Model.K3Cloud.Response
{
    public class K3SalesOrderResponse: K3SalesOrder
    {
        public string K3CustId
        {
            get;set;
        }
    }
}
