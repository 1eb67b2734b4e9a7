// Stand-in for the Aliyun OSS client (Aliyun.OSS.SDK, not served by any package registry): the
// cloud object store can't be had here, so objects are kept as files under the folder named by the
// appSetting "AliOssFolder", at <folder>/<bucket>/<key>. The endpoint and the access keys are not used.
using System;
using System.Configuration;
using System.IO;
using Aliyun.OSS.Common;

namespace Aliyun.OSS
{
    public class OssClient
    {
        public OssClient(string endpoint, string accessKeyId, string accessKeySecret)
        {
        }

        /// <summary>
        /// Stores the rest of the stream under the key, overwriting an object that has the same key.
        /// </summary>
        public void PutObject(string bucketName, string key, Stream content)
        {
            string folder = ConfigurationManager.AppSettings["AliOssFolder"];
            if (string.IsNullOrEmpty(folder))
            {
                throw new OssException("The appSetting AliOssFolder names no folder.");
            }
            string path = Path.Combine(folder, bucketName, key.Replace('/', Path.DirectorySeparatorChar));
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (FileStream file = File.Create(path))
                {
                    content.CopyTo(file);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                throw new OssException(ex.Message);
            }
        }
    }
}
