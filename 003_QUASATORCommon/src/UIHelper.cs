using System;
using System.Collections.Generic;
using System.Linq;

namespace QUASATOR.Common
{
    /// <summary>
    /// 界面输入转换
    /// </summary>
    public static class UIHelper
    {
        /// <summary>
        /// The comma-separated items of the text, trimmed, without empty ones.
        /// </summary>
        public static List<string> strToListStr(string text)
        {
            return text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
        }

        public static List<int> strToListInt(string text)
        {
            return strToListStr(text).Select(int.Parse).ToList();
        }
    }
}
