// Stand-in for the outside framework's helpers (see README): XmlUtil and StringUtil.
using System.Security;

namespace Sylelin
{
    public static class XmlUtil
    {
        /// <summary>Escapes text so that it can stand inside an XML element.</summary>
        public static string FormatXmlText(string text)
        {
            return text == null ? "" : SecurityElement.Escape(text);
        }

        /// <summary>Undoes FormatXmlText.</summary>
        public static string UnformatXmlText(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            return text.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
        }
    }

    public static class StringUtil
    {
        /// <summary>Length of the text in bytes as the application server stores it (GBK: two bytes per non-ASCII character).</summary>
        public static int LengthInBytes(string text)
        {
            int length = 0;
            foreach (char c in text ?? "")
                length += c < 128 ? 1 : 2;
            return length;
        }
    }
}
