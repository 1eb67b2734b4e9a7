/*
 * Carries one company's settings as settable properties: its ID and name, two connection strings,
 * four download-type strings for order and order-detail data, a server name, and two flags.
 */
using System;

namespace Jalvavia.Domain.Dto
{
    /// <summary>
    /// [Serializable] lets runtime serializers copy instances, and every property here is an int,
    /// string or bool.
    /// </summary>
    [Serializable]
    public class AmazonCompanyDto
    {
        public int CompanyID { get; set; }
        public string RecordID { get; set; }
        public string CompanyName { get; set; }
        public string DBconnstr { get; set; }
        public string NetWorkDBconnstr { get; set; }
        public string AmzFBAOrderDownloadType { get; set; }
        public string AmzFBAOrderDtlDownloadType { get; set; }
        public string AmzFBMOrderDownloadType { get; set; }
        public string AmzFBMOrderDtlDownloadType { get; set; }
        public string DownloadDataServer { get; set; }
        /// <summary>
        /// Both flags are plain bools, so they read false when nothing sets them.
        /// </summary>
        public bool IsDownloadAmzOrderReport { get; set; }
        public bool IsIgnore { get; set; }
    }
}
