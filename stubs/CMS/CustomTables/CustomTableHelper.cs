// Stand-in for the Kentico CMS API: custom tables (CMS_Class).
using CMS.DataEngine;

namespace CMS.CustomTables
{
    /// <summary>
    /// Custom table helper methods.
    /// </summary>
    public static class CustomTableHelper
    {
        /// <summary>
        /// Returns the query over all custom table classes.
        /// </summary>
        public static ObjectQuery GetCustomTableClasses()
        {
            return new ObjectQuery("CMS_Class").WhereTrue("ClassIsCustomTable").OrderBy("ClassDisplayName");
        }


        /// <summary>
        /// Returns the query over the custom table classes bound to the given site.
        /// </summary>
        public static ObjectQuery GetCustomTableClasses(int siteId)
        {
            return GetCustomTableClasses().OnSite(siteId, false);
        }
    }
}
