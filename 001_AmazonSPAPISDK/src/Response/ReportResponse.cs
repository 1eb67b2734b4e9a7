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

    /// <summary>
    /// Where a report document is downloaded from and how it is encrypted and compressed.
    /// </summary>
    public class ReportDocument
    {
        public string url { get; set; }
        public ReportDocumentEncryptionDetails encryptionDetails { get; set; }
        public string compressionAlgorithm { get; set; }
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
