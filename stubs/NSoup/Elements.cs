// Replacement for NSoup's element list (NSoup.Select.Elements): the members that the callers use.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IElement = AngleSharp.Dom.IElement;
using NSoup.Nodes;

namespace NSoup.Select
{
    public class Elements : List<Element>
    {
        /// <summary>The texts of the elements, joined by spaces.</summary>
        public string Text
        {
            get
            {
                var sb = new StringBuilder();
                foreach (Element e in this)
                {
                    if (sb.Length != 0) sb.Append(' ');
                    sb.Append(e.Text());
                }
                return sb.ToString();
            }
        }

        /// <summary>The first element, or null when there is none.</summary>
        public Element First()
        {
            return Count > 0 ? this[0] : null;
        }

        /// <summary>The ancestors of the elements, each once, nearest first.</summary>
        public Elements Parents
        {
            get
            {
                var result = new Elements();
                foreach (Element e in this)
                {
                    for (IElement p = (e.Native as IElement)?.ParentElement; p != null; p = p.ParentElement)
                    {
                        if (!result.Any(r => r.Native == p)) result.Add(new Element(p));
                    }
                }
                return result;
            }
        }
    }
}
