// Replacement for NSoup (an HTML parser which no package registry serves): the members that the
// callers use, handing the parsing and the CSS selectors on to AngleSharp.
using AngleSharp.Html.Parser;
using NSoup.Nodes;

namespace NSoup
{
    public static class NSoupClient
    {
        /// <summary>Parses an HTML text into a document.</summary>
        public static Document Parse(string html)
        {
            return new Document(new HtmlParser().ParseDocument(html ?? string.Empty));
        }
    }
}
