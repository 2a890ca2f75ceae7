// Stand-in for the Kentico CMS API: HTML (markup) helper methods.
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace CMS.Helpers
{
    /// <summary>
    /// HTML helper methods.
    /// </summary>
    public static class HTMLHelper
    {
        /// <summary>
        /// Reformats the markup to one tag or text a line, indented by its nesting level (at most maxLevel).
        /// The markup may be cut off in the middle.
        /// </summary>
        /// <param name="html">Markup</param>
        /// <param name="indent">Indentation of one level</param>
        /// <param name="maxLevel">Maximum indentation level</param>
        public static string ReformatHTML(string html, string indent, int maxLevel)
        {
            var sb = new StringBuilder();
            var level = 0;

            foreach (Match token in Regex.Matches(html, @"<!\[CDATA\[.*?(\]\]>|$)|<!--.*?(-->|$)|<[^>]*>?|[^<]+", RegexOptions.Singleline))
            {
                var text = token.Value.Trim();
                if (text.Length == 0)
                {
                    continue;
                }

                var closing = text.StartsWith("</", StringComparison.Ordinal);
                if (closing && (level > 0))
                {
                    level--;
                }

                for (var i = 0; i < Math.Min(level, maxLevel); i++)
                {
                    sb.Append(indent);
                }
                sb.Append(text).Append(Environment.NewLine);

                // Opening tag of an element that has content
                if (!closing && Regex.IsMatch(text, @"^<[^!?/]") && !text.EndsWith("/>", StringComparison.Ordinal))
                {
                    level++;
                }
            }

            return sb.ToString();
        }
    }
}
