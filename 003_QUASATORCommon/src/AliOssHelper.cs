/*
 * Uploads a stream to Aliyun OSS under a caller-chosen object key, using a fixed endpoint, bucket
 * and credential pair. It reports the outcome as a ReturnResponse instead of throwing for OSS
 * errors.
 */
using Aliyun.OSS;
using Aliyun.OSS.Common;
using QUASATOR.Model.BaseData;
using System.IO;

namespace QUASATOR.Common
{
    public class AliOssHelper
    {
        const string accessKeyId = "YOUR_ACCESS_KEY_ID";
        const string accessKeySecret = "YOUR_ACCESS_KEY_SECRET";
        const string endpoint = "http://oss-cn-shenzhen.aliyuncs.com";
        const string bucketName = "pridavio";

        public ReturnResponse UploadFile(string key, Stream fileStream)
        {
            ReturnResponse response = new ReturnResponse();
            // A new client is built for each upload, so the class holds no connection state
            // between calls.
            var client = new OssClient(endpoint, accessKeyId, accessKeySecret);
            try
            {
                client.PutObject(bucketName, key, fileStream);
                response.IsSuccess = true;
                return response;
            }
            catch (OssException ex)
            {
                // Only OssException becomes a failed response carrying its message; other
                // exception types propagate to the caller.
                response.IsSuccess = false;
                response.MessageData = ex.Message;
                return response;
            }
        }

    }
}
