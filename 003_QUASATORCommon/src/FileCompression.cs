using System.Collections.Generic;
using System.IO;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;

namespace QUASATOR.Common
{
    /// <summary>
    /// 文件压缩
    /// </summary>
    public static class FileCompression
    {
        /// <summary>
        /// Writes the files into a new zip at zipPath, each under its own name, at the compression
        /// level (0 to 9), pausing sleepTimer milliseconds after each file.
        /// </summary>
        public static void Compress(List<FileInfo> files, string zipPath, int compressionLevel, int sleepTimer)
        {
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipPath)))
            {
                zip.SetLevel(compressionLevel);
                foreach (FileInfo file in files)
                {
                    zip.PutNextEntry(new ZipEntry(file.Name) { DateTime = file.LastWriteTime });
                    using (FileStream input = file.OpenRead())
                    {
                        input.CopyTo(zip);
                    }
                    Thread.Sleep(sleepTimer);
                }
            }
        }
    }
}
