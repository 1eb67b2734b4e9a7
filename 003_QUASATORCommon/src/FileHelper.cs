using System.IO;

namespace QUASATOR.Common
{
    /// <summary>
    /// 文件帮助类
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// Reads the stream from its position to the end, then sets a seekable stream back to its
        /// start, so it can be read again.
        /// </summary>
        public static byte[] StreamToBytes(Stream stream)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                if (stream.CanSeek)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                }
                return memory.ToArray();
            }
        }

        public static Stream BytesToStream(byte[] bytes)
        {
            return new MemoryStream(bytes);
        }

        /// <summary>
        /// The file's content in memory, so the file is not held open.
        /// </summary>
        public static Stream FileToStream(string path)
        {
            return new MemoryStream(File.ReadAllBytes(path));
        }
    }
}
