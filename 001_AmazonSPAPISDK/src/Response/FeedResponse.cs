/*
 * Models feed replies: the upload target for a feed document, with its URL and optional encryption
 * and compression details, the id returned when a feed is submitted, and feed status records.
 * Timestamps stay as strings and are never parsed. FeedResponse has no members.
 */
using System.Collections.Generic;

namespace AmazonSPAPISDK.Response
{
    public class FeedResponse
    {

    }

    /// <summary>
    /// 文档信息
    /// </summary>
    public class FeedDocument
    {
        public string feedDocumentId { get; set; }
        /// <summary>
        /// RestSharpHelper.CreateFeedDocument sends the encrypted file to this URL with an HTTP
        /// PUT.
        /// </summary>
        public string url { get; set; }
        public FeedDocumentEncryptionDetails encryptionDetails { get; set; }
        public string compressionAlgorithm { get; set; }
    }

    /// <summary>
    /// 内容加密
    /// </summary>
    public class FeedDocumentEncryptionDetails
    {
        public string standard { get; set; }
        public string initializationVector { get; set; }
        /// <summary>
        /// Both key and initializationVector are Base64 text; RestSharpHelper decodes them with
        /// Convert.FromBase64String, which throws FormatException on malformed input.
        /// </summary>
        public string key { get; set; }
    }

    /// <summary>
    /// 提交Feed结果
    /// </summary>
    public class CreateFeedResultInfo
    {
        public string feedId { get; set; }
    }

    /// <summary>
    /// Feed 信息
    /// </summary>
    public class FeedInfo
    {
        public string feedId { get; set; }
        public string feedType { get; set; }
        public List<string> marketplaceIds { get; set; }
        public string createdTime { get; set; }
        public string processingStatus { get; set; }
        public string processingStartTime { get; set; }
        public string processingEndTime { get; set; }
        public string resultFeedDocumentId { get; set; }
    }
    
}
