/*
 * Which column to match, search term or keyword text, and how to match it. Zero, the default, is
 * SearchTermExact.
 */
using System.ComponentModel;

namespace QUASATOR.Model.Enum.AmazonPPC
{
    public enum ColumnMatchTypeEnum
    {
        [Description("搜索词精确")]
        SearchTermExact = 0,
        [Description("搜索词模糊")]
        SearchTermBroad = 1,
        [Description("关键词精确")]
        KeywordTextExact = 2,
        [Description("关键词模糊")]
        KeywordTextBroad = 3,
    }
}
