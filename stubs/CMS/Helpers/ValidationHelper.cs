// Stand-in for the Kentico CMS API: value conversion and validation.
using System;
using System.Text.RegularExpressions;

namespace CMS.Helpers
{
    /// <summary>
    /// Value conversion and validation methods.
    /// </summary>
    public static class ValidationHelper
    {
        /// <summary>
        /// Returns the value as string, or the default value for null and DBNull.
        /// </summary>
        public static string GetString(object value, string defaultValue)
        {
            return ((value == null) || (value == DBNull.Value)) ? defaultValue : value.ToString();
        }


        /// <summary>
        /// Returns the value as integer, or the default value when it is not an integer.
        /// </summary>
        public static int GetInteger(object value, int defaultValue)
        {
            int result;
            return int.TryParse(GetString(value, null), out result) ? result : defaultValue;
        }


        /// <summary>
        /// Returns true if the value is an absolute web (http, https or ftp) URL.
        /// </summary>
        public static bool IsURL(string value)
        {
            Uri uri;
            return Uri.TryCreate(value, UriKind.Absolute, out uri) && ((uri.Scheme == Uri.UriSchemeHttp) || (uri.Scheme == Uri.UriSchemeHttps) || (uri.Scheme == Uri.UriSchemeFtp));
        }


        /// <summary>
        /// Returns the code name made of the given name: characters other than letters, digits, '_', '-' and '.' become '_'.
        /// </summary>
        public static string GetCodeName(string name)
        {
            return Regex.Replace(name ?? "", @"[^\w\-.]", "_");
        }
    }
}
