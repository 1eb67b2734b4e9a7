/*
 * A MemoryStream whose Close is skipped while AllowClose is false. The constructor sets AllowClose
 * to true, so closing works normally by default.
 */
using System.IO;

namespace QUASATOR.Model.CommonUtils
{
    public class NpoiMemoryStream : MemoryStream
    {
        public NpoiMemoryStream()
        {
            AllowClose = true;
        }

        public bool AllowClose { get; set; }

        public override void Close()
        {
            if (AllowClose)
            {
                base.Close();
            }
        }
    }
}
