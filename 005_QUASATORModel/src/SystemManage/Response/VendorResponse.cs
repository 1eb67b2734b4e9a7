/*
 * Pairs a vendor ID with its name.
 */
using System;

namespace QUASATOR.Model.SystemManage.Response
{
    /// <summary>
    /// 供应商
    /// </summary>
    public class VendorResponse
    {
        public String VendorID { get; set; }
        public String Name { get; set; }
    }
}
