using System;
using System.Drawing;
using System.IO;

namespace QUASATOR.Common
{
    /// <summary>
    /// 图片上传
    /// </summary>
    public static class ImageUpLoadHelper
    {
        /// <summary>
        /// Stores the stream in the object store under folder/fileName and returns that key, or ""
        /// when the store refuses it.
        /// </summary>
        public static string Upload(string folder, string fileName, Stream stream)
        {
            string key = folder + "/" + fileName;
            return new AliOssHelper().UploadFile(key, stream).IsSuccess ? key : "";
        }

        /// <summary>
        /// Scales the image down, keeping its proportions, to fit within width x height (a smaller
        /// image stays as it is) and returns it, in its own format, as Base64.
        /// </summary>
        public static string CutImage(byte[] bytes, int width, int height)
        {
            using (MemoryStream input = new MemoryStream(bytes))
            using (Image image = Image.FromStream(input))
            {
                double scale = Math.Min(1, Math.Min((double)width / image.Width, (double)height / image.Height));
                using (Bitmap bitmap = new Bitmap(image, (int)(image.Width * scale), (int)(image.Height * scale)))
                using (MemoryStream output = new MemoryStream())
                {
                    bitmap.Save(output, image.RawFormat);
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }
    }
}
