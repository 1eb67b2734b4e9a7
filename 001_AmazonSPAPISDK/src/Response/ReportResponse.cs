using System.Diagnostics.CodeAnalysis;

namespace AmazonSPAPISDK.Response
{
    public class ReportResponse
    {

    }

    public class CreateReportInfo
    {
        public string reportId { get; set; }
    }

    public class ReportDocumentEncryptionDetails
    {
        public string standard { get; set; }
        public string initializationVector { get; set; }
        /// <summary>
        /// Holds the key and vector of the report document as given; decryption with the named
        /// standard happens elsewhere.
        /// </summary>
        public string key { get; set; }
    }
}
