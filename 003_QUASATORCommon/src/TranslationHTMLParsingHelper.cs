using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace QUASATOR.Common
{
    /// <summary>
    /// 翻译前的HTML处理
    /// </summary>
    public static class TranslationHTMLParsingHelper
    {
        /// <summary>
        /// The text pieces between the tags, trimmed, one per line, so that each piece is
        /// translated on its own and can be found again in the HTML. A length above 0 cuts the
        /// result to that many characters.
        /// </summary>
        public static string ReplaceHtmlTag(string html, int length)
        {
            string[] pieces = Regex.Replace(html, "<[^>]*>", "\n").Split('\n');
            string text = string.Join("\n", pieces.Select(p => p.Trim()).Where(p => p.Length > 0));
            return length > 0 && text.Length > length ? text.Substring(0, length) : text;
        }
    }
}
