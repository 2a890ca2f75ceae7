// Stand-in for the Kentico CMS API: cultures (CMS_Culture).
using CMS.DataEngine;

namespace CMS.Localization
{
    /// <summary>
    /// Provides the cultures.
    /// </summary>
    public static class CultureInfoProvider
    {
        /// <summary>
        /// Returns the cultures of the user interface.
        /// </summary>
        public static ObjectQuery GetUICultures()
        {
            return new ObjectQuery("CMS_Culture").WhereTrue("CultureIsUICulture").OrderBy("CultureName");
        }
    }
}
