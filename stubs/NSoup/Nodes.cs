// Replacement for NSoup's node classes (NSoup.Nodes): the members that the callers use, over
// AngleSharp's DOM.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using AngleSharp;
using AngleSharp.Dom;
using NSoup.Select;

namespace NSoup.Nodes
{
    /// <summary>A node of the document: an element, a text, a comment or the document itself.</summary>
    public class Node
    {
        internal readonly INode Native;

        internal Node(INode native)
        {
            Native = native;
        }

        internal static Node Wrap(INode native)
        {
            if (native is IDocument) return new Document((IDocument)native);
            if (native is IElement) return new Element(native);
            return new Node(native);
        }

        /// <summary>The tag name of an element (lower case), else "#text", "#comment" or "#document".</summary>
        public string NodeName
        {
            get { return Native is IElement ? ((IElement)Native).LocalName : Native.NodeName; }
        }

        /// <summary>The attributes of an element; other nodes have none.</summary>
        public Attributes Attributes
        {
            get { return new Attributes(Native is IElement ? ((IElement)Native).Attributes.Select(a => new KeyValuePair<string, string>(a.Name, a.Value)) : Enumerable.Empty<KeyValuePair<string, string>>()); }
        }

        /// <summary>The node as HTML, itself included.</summary>
        public string OuterHtml()
        {
            return Native.ToHtml();
        }
    }

    public class Element : Node
    {
        internal Element(INode native) : base(native)
        {
        }

        private IElement Self
        {
            get { return Native as IElement; }
        }

        /// <summary>This element, when it matches, and the elements under it that have the class.</summary>
        public Elements GetElementsByClass(string className)
        {
            return Collect(e => e.ClassList.Contains(className));
        }

        /// <summary>This element, when it matches, and the elements under it with the tag name.</summary>
        public Elements GetElementsByTag(string tagName)
        {
            string tag = tagName.Trim();
            return Collect(e => string.Equals(e.LocalName, tag, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>This element, when it matches, and the elements under it that the CSS selector matches.</summary>
        public Elements Select(string cssQuery)
        {
            var result = new Elements();
            if (Self != null && Self.Matches(cssQuery)) result.Add(this);
            foreach (IElement e in ((IParentNode)Native).QuerySelectorAll(cssQuery)) result.Add(new Element(e));
            return result;
        }

        private Elements Collect(Func<IElement, bool> match)
        {
            var result = new Elements();
            if (Self != null && match(Self)) result.Add(this);
            foreach (IElement e in ((IParentNode)Native).QuerySelectorAll("*"))
            {
                if (match(e)) result.Add(new Element(e));
            }
            return result;
        }

        /// <summary>The text of this element and all under it, with each run of white space as one space, trimmed.</summary>
        public string Text()
        {
            INode root = Native is IDocument ? ((IDocument)Native).DocumentElement : Native;
            return root == null ? string.Empty : Regex.Replace(root.TextContent ?? string.Empty, @"\s+", " ").Trim();
        }

        public IList<Node> ChildNodes
        {
            get { return Native.ChildNodes.Select(Wrap).ToList(); }
        }

        /// <summary>The next element at the same level, or null.</summary>
        public Element NextElementSibling
        {
            get { return Self?.NextElementSibling == null ? null : new Element(Self.NextElementSibling); }
        }
    }

    public class Document : Element
    {
        internal Document(IDocument native) : base(native)
        {
        }
    }

    public class Attributes
    {
        private readonly List<KeyValuePair<string, string>> items;

        internal Attributes(IEnumerable<KeyValuePair<string, string>> items)
        {
            this.items = items.ToList();
        }

        /// <summary>The value of the attribute, or "" when the element has none of that name.</summary>
        public string this[string key]
        {
            get { return items.Where(a => string.Equals(a.Key, key, StringComparison.OrdinalIgnoreCase)).Select(a => a.Value).FirstOrDefault() ?? string.Empty; }
        }

        /// <summary>The attributes as HTML: each as name="value" after a space.</summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            foreach (var a in items)
            {
                sb.Append(' ').Append(a.Key).Append("=\"").Append(System.Net.WebUtility.HtmlEncode(a.Value)).Append('"');
            }
            return sb.ToString();
        }
    }
}
