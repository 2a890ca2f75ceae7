// Stand-in for the Kentico CMS API: data classes (CMS_Class).
using System.Data;
using System.Linq;

namespace CMS.DataEngine
{
    /// <summary>
    /// Provides the data classes.
    /// </summary>
    public static class DataClassInfoProvider
    {
        /// <summary>
        /// Returns the code name of the class of the given ID, or null.
        /// </summary>
        public static string GetClassName(int classId)
        {
            return CMSDatabase.GetTable("CMS_Class").Rows.Cast<DataRow>()
                .Where(dr => classId.Equals(dr["ClassID"]))
                .Select(dr => (string)dr["ClassName"])
                .FirstOrDefault();
        }
    }
}
