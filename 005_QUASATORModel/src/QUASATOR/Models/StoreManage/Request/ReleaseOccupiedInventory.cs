/*
 * Carries the list of project IDs whose occupied inventory is to be released.
 */
using System.Collections.Generic;

namespace QUASATOR.Models.StoreManage.Request
{
    public class ReleaseOccupiedInventory
    {
        public List<string> ProjectID { get; set; }
    }
}
