// Stand-in for part of FairyGUI: FairyGUI.Utils (XML, UBBParser, ToolSet).
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml.Linq;
using UnityEngine;

namespace FairyGUI.Utils
{
    // An XML element parsed from text.
    public class XML
    {
        private readonly XElement _element;

        public XML(string text)
        {
            _element = XElement.Parse(text);
        }

        private XML(XElement element)
        {
            _element = element;
        }

        internal string text
        {
            get { return _element.Value; }
        }

        // the attribute's value, or null
        internal string GetAttribute(string attrName)
        {
            XAttribute a = _element.Attribute(attrName);
            return a != null ? a.Value : null;
        }

        internal List<XML> Elements(string selector)
        {
            List<XML> list = new List<XML>();
            foreach (XElement e in _element.Elements(selector))
            {
                list.Add(new XML(e));
            }
            return list;
        }

        internal static float ParseFloat(string value)
        {
            return string.IsNullOrEmpty(value) ? 0f : float.Parse(value, CultureInfo.InvariantCulture);
        }
    }

    public static class ToolSet
    {
        public static Color ColorFromRGB(int value)
        {
            return new Color(((value >> 16) & 0xFF) / 255f, ((value >> 8) & 0xFF) / 255f, (value & 0xFF) / 255f, 1f);
        }
    }

    // Turns [tag]...[/tag] and [tag=attr] markup into the output of the tag's handler; tags with no
    // handler are left as they are.
    public class UBBParser
    {
        public static UBBParser inst = new UBBParser();

        protected delegate string TagHandler(string tagName, bool end, string attr);

        protected Dictionary<string, TagHandler> handlers;

        public UBBParser()
        {
            // Only color, size, b, i and u get handlers in this stub. Other tags that FairyGUI's
            // UBBParser converts, such as url, img, font and align, stay in the output exactly as
            // written.
            handlers = new Dictionary<string, TagHandler>();
            handlers["color"] = OnTagFont;
            handlers["size"] = OnTagFont;
            handlers["b"] = OnTagSimple;
            handlers["i"] = OnTagSimple;
            handlers["u"] = OnTagSimple;
        }

        public string Parse(string text)
        {
            StringBuilder sb = new StringBuilder();
            int pos = 0;
            while (pos < text.Length)
            {
                int open = text.IndexOf('[', pos);
                int close = open >= 0 ? text.IndexOf(']', open) : -1;
                if (open < 0 || close < 0)
                {
                    sb.Append(text, pos, text.Length - pos);
                    break;
                }
                sb.Append(text, pos, open - pos);
                string tag = text.Substring(open + 1, close - open - 1);
                bool end = tag.StartsWith("/");
                if (end)
                {
                    tag = tag.Substring(1);
                }
                string attr = null;
                int eq = tag.IndexOf('=');
                if (eq >= 0)
                {
                    attr = tag.Substring(eq + 1);
                    tag = tag.Substring(0, eq);
                }
                TagHandler handler;
                if (handlers.TryGetValue(tag.ToLowerInvariant(), out handler))
                {
                    sb.Append(handler(tag, end, attr));
                }
                else
                {
                    sb.Append(text, open, close - open + 1);
                }
                pos = close + 1;
            }
            return sb.ToString();
        }

        private string OnTagFont(string tagName, bool end, string attr)
        {
            return end ? "</font>" : "<font " + tagName + "=\"" + attr + "\">";
        }

        private string OnTagSimple(string tagName, bool end, string attr)
        {
            return end ? "</" + tagName + ">" : "<" + tagName + ">";
        }
    }
}
