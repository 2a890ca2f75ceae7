// Stand-in for the Kentico CMS API: the CMS database, read from App_Data/CMS.xml of the web application.
using System.Data;
using System.IO;

using CMS.Base;

namespace CMS.DataEngine
{
    /// <summary>
    /// CMS database of the current web application (SystemContext.WebApplicationPhysicalPath).
    /// </summary>
    internal static class CMSDatabase
    {
        private static DataSet mData;
        private static string mDataPath;


        /// <summary>
        /// Returns the table of the given name; an empty table when the database does not hold it.
        /// </summary>
        public static DataTable GetTable(string tableName)
        {
            var path = SystemContext.WebApplicationPhysicalPath;
            if ((mData == null) || (path != mDataPath))
            {
                mData = new DataSet();
                mDataPath = path;

                var file = string.IsNullOrEmpty(path) ? null : Path.Combine(path, "App_Data", "CMS.xml");
                if (File.Exists(file))
                {
                    mData.ReadXml(file, XmlReadMode.ReadSchema);
                }
            }

            return mData.Tables[tableName] ?? new DataTable(tableName);
        }
    }
}
