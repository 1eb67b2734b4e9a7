/*
 * Request carrying only a platform name string.
 */
using System;

namespace QUASATOR.Model.SystemManage.Request
{
    public class PlatformSalesManRequest
    {
        public String Platform { get; set; }
    }
}
