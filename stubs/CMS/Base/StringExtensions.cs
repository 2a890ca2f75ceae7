// Stand-in for the Kentico CMS API: culture-safe string extensions.
using System;

namespace CMS.Base
{
    /// <summary>
    /// String extension methods.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Returns true if the string starts with the given value (ordinal comparison).
        /// </summary>
        public static bool StartsWithCSafe(this string value, string start)
        {
            return value.StartsWith(start, StringComparison.Ordinal);
        }


        /// <summary>
        /// Returns true if the string ends with the given value (ordinal comparison).
        /// </summary>
        public static bool EndsWithCSafe(this string value, string end)
        {
            return value.EndsWith(end, StringComparison.Ordinal);
        }
    }
}
