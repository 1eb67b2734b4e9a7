/*
 * Holds one user's ID and name, as listed in item query results.
 */
namespace QUASATOR.Model.Jalvavia.Items.Response
{
    public class SalesmanInfo
    {        
        public string UserID { get; set; }
        public string UserName { get; set; }
    }
}
