/*
 * Pairs an item Id with a list of user IDs, which may be null.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.Jalvavia.Items.Request
{
    public class UpdateSalesmanRequest
    {
        public List<string> UserIds { get; set; }
        public int Id  { get; set; }
    }
}
